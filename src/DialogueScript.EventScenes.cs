/*
 * Runs the scripted scenes that follow a dialogue event, as Boo-style generators that yield
 * WaitForSeconds values to a Unity coroutine. EventEnumerator.MoveNext builds a C# iterator from
 * Steps on its first call and forwards each wait that Steps yields. Steps branches on eventId. Its
 * scenes keep their scale, position and counter values in the enumerator's own fields. They also
 * drive static game scripts (PlayerScript, MainGameScript, BGMManagerScript) to lock and unlock
 * the player, cue music and sound, and save progress. DrawActGenerator stores an event id, an act
 * index and the owning script so that each enumeration starts a new DrawActEnumerator with those
 * same arguments.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

public partial class DialogueScript : MonoBehaviour 
{
	// The body of EventGenerator/EventEnumerator (DialogueScript.StartAndEventGenerators.cs holds its fields, ctor and GetEnumerator).
	internal sealed partial class EventGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
	{
		internal sealed partial class EventEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>
		{
			/// <summary>
			/// Holds the running scene so that each MoveNext resumes Steps where it paused. It is
			/// never reset, so once the scene has finished, further MoveNext calls keep returning
			/// false.
			/// </summary>
			private IEnumerator<WaitForSeconds> steps;
			
			public override bool MoveNext()
			{
				// Steps is only created on the first MoveNext, so none of the scene body runs
				// before the coroutine first advances.
				if (steps == null)
				{
					steps = Steps();
				}
				
				if (steps.MoveNext())
				{
					// Each WaitForSeconds the scene yields becomes the current value, and Unity
					// waits that long before calling MoveNext again.
					return Yield(2, steps.Current);
				}
				
				// The scene has no more steps, so the enumerator is marked finished and reports
				// the end to the coroutine.
				YieldDefault(1);
				
				return false;
			}
			
			/// <summary>
			/// Runs the scripted scene for event id eventId. The checks are independent ifs rather than
			/// an else chain, so an id that matches several blocks would run each of them in turn.
			/// </summary>
			private IEnumerator<WaitForSeconds> Steps()
			{
				// Loading the title screen yields nothing, so every check below is still evaluated
				// within this same MoveNext call.
				if (RuntimeServices.EqualityOperator(eventId, 44))
				{
					Application.LoadLevel("TitleScreen");
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 48))
				{
					// The key is prefixed with the profile index, so profile 2 writes
					// "2_twinTalk". It is deleted and then set to 1.
					PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_twinTalk");
					
					PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_twinTalk", 1);
					
					Debug.Log("CheckForEventAnimationAfterDialogueExit() 48 : saved that player talked to twins.");
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 61))
				{
					// Started on the owning DialogueScript, so it runs on its own and Steps does
					// not wait for it.
					self.StartCoroutine(MainGameScript.EnableHiddenFloorBridge());
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 21))
				{
					// Player control stays off for the whole stone eye scene and is only given
					// back at the end of the block. If the coroutine is stopped partway, it stays
					// off.
					PlayerScript.SetPlayerMovement(false);
					
					PlayerScript.AllowChrControllerInput = false;
					
					yield return new WaitForSeconds(0.2f);
					
					BGMManagerScript.QueSong("StopSong");
					
					yield return new WaitForSeconds(0.1f);
					
					// Puts the eye in view. At the end of the reveal it is moved out to x 999.05.
					GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.position = new Vector3(93.05f, -1.28f, -10f);
					
					// Only the x scale is set to 0, keeping y and z, so the eye appears to grow
					// sideways from a flat line.
					stoneEyeStartScaleX = 0;
					stoneEyeStartScale = GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale;
					stoneEyeStartScale.x = stoneEyeStartScaleX;
					GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale = stoneEyeStartScale;
					
					yield return new WaitForSeconds(1f);
					
					// grow the stone eye.
					for (step = 0; step < 6; step++)
					{
						// Six steps of 0.15, one every 0.05 s, take x from 0 to 0.9 in about 0.3
						// s.
						stoneEyeGrowScaleX = GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale.x + 0.15f;
						stoneEyeGrowScale = GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale;
						stoneEyeGrowScale.x = stoneEyeGrowScaleX;
						GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale = stoneEyeGrowScale;
						
						yield return new WaitForSeconds(0.05f);
					}
					
					// The rumble sound, the screen shake (argument 125) and the lava state change
					// start together. The 6 s wait below spans the rumble.
					MainGameScript.QueSound("Snd_6SecRumble");
					
					self.StartCoroutine(self.ShakeScreen(125));
					
					LavaScript.currState = "lower";
					
					yield return new WaitForSeconds(6f);
					
					MainGameScript.QueSound("SndSecretFound");
					
					GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.position = new Vector3(999.05f, -1.28f, -10f);
					
					yield return new WaitForSeconds(3f);
					
					BGMManagerScript.QueSong("BGM4");
					
					// Set before SavePlayerPrefs is called with the current profile index, so the
					// flag already holds when that save runs.
					PlayerScript.eventLavaLowered = true;
					
					MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
					
					// shrink the stone eye.
					for (step = 0; step < 8; step++)
					{
						// Eight steps of 0.1 take x from about 0.9 down to about 0.1. The eye was
						// already moved out to x 999.05 before this loop.
						stoneEyeShrinkScaleX = GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale.x - 0.1f;
						stoneEyeShrinkScale = GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale;
						stoneEyeShrinkScale.x = stoneEyeShrinkScaleX;
						GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale = stoneEyeShrinkScale;
						
						yield return new WaitForSeconds(0.05f);
					}
					
					PlayerScript.SetPlayerMovement(true);
					
					PlayerScript.AllowChrControllerInput = true;
				}
				
				// Both ids 31 and 82 pass the same value, 31, to the boss flag setter.
				if (RuntimeServices.EqualityOperator(eventId, 31) || RuntimeServices.EqualityOperator(eventId, 82))
				{
					BossFinalBossSmallScript.SetDialogueCompletedFlag(31);
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 42))
				{
					// The tablet menu item's renderer is turned on before the cutscene starts.
					UnityEngine.GameObject.FindGameObjectWithTag("SubMenuItemKaakTablet").GetComponent<UnityEngine.Renderer>().enabled = true;
					
					PlayerScript.SetPlayerMovement(false);
					
					PlayerScript.AllowChrControllerInput = false;
					
					yield return new WaitForSeconds(0.2f);
					
					BGMManagerScript.QueSong("StopSong");
					
					yield return new WaitForSeconds(0.1f);
					
					// This sets localPosition, whereas the stone eye scene sets the world
					// position.
					GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localPosition = new Vector3(69.468f, 11.9f, -11.25f);
					
					tabletStartScaleX = 0;
					tabletStartScale = GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale;
					tabletStartScale.x = tabletStartScaleX;
					GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale = tabletStartScale;
					
					yield return new WaitForSeconds(1f);
					
					// start incrementing the x scale for the tablet.
					for (step = 0; step < 11; step++)
					{
						// Eleven steps of 1.1 take x from 0 to about 12.1.
						tabletGrowScaleX = GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale.x + 1.1f;
						tabletGrowScale = GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale;
						tabletGrowScale.x = tabletGrowScaleX;
						GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale = tabletGrowScale;
						
						yield return new WaitForSeconds(0.05f);
					}
					
					self.StartCoroutine(self.ShakeScreen(12));
					
					yield return new WaitForSeconds(2f);
					
					MainGameScript.QueSound("SndSecretFound");
					
					// Set before SavePlayerPrefs runs for the current profile.
					PlayerScript.eventShowAppearingBlocks = true;
					
					MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
					
					yield return new WaitForSeconds(3f);
					
					BGMManagerScript.QueSong("BGM16");
					
					for (step = 0; step < 10; step++)
					{
						// Ten steps of 1 leave x near 2.1 from about 12.1, and then the tablet is
						// moved out to x 999.05.
						tabletShrinkScaleX = GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale.x - 1f;
						tabletShrinkScale = GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale;
						tabletShrinkScale.x = tabletShrinkScaleX;
						GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale = tabletShrinkScale;
						
						yield return new WaitForSeconds(0.05f);
					}
					
					GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.position = new Vector3(999.05f, -1.28f, -10f);
					
					// Ends by starting the same hidden floor bridge coroutine that event 61
					// starts, and then hands control back to the player.
					self.StartCoroutine(MainGameScript.EnableHiddenFloorBridge());
					
					PlayerScript.SetPlayerMovement(true);
					
					PlayerScript.AllowChrControllerInput = true;
				}
				
				// Event 45 only restores player movement and input.
				if (RuntimeServices.EqualityOperator(eventId, 45))
				{
					PlayerScript.SetPlayerMovement(true);
					
					PlayerScript.AllowChrControllerInput = true;
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 49))
				{
					// After a one second pause, dialogue id 51 is passed to QueD.
					yield return new WaitForSeconds(1f);
					
					DialogueScript.QueD(51);
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 50))
				{
					Debug.Log("OLD MAN ASK BIRD TO GET RELIC - MESSAGE SENT");
					
					// Only x changes: the player is snapped to x 645 and keeps its y and z.
					playerX = 645;
					playerPosition = GameObject.FindGameObjectWithTag("PlayerController").transform.position;
					playerPosition.x = playerX;
					GameObject.FindGameObjectWithTag("PlayerController").transform.position = playerPosition;
					
					birdStartPosition = default(Vector3);
					
					helperBird = null;
					
					helperBird = GameObject.FindGameObjectWithTag("HelperBirdSprite");
					
					// The bird's starting point is stored here, and the return and settle loops
					// below steer by it.
					birdStartPosition = helperBird.transform.position;
					
					helperBird.GetComponent<HelperBirdScript>().StartAction("getRelicFlyRight");
					
					PlayerScript.SetPlayerMovement(false);
					
					PlayerScript.AllowChrControllerInput = false;
					
					yield return new WaitForSeconds(0.2f);
					
					BGMManagerScript.QueSong("StopSong");
					
					yield return new WaitForSeconds(0.5f);
					
					// the bird flies to the mask upgrade.
					while (helperBird.transform.position.x < GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position.x)
					{
						birdOutX = helperBird.transform.position.x + 0.09f;
						birdOutXPosition = helperBird.transform.position;
						birdOutXPosition.x = birdOutX;
						helperBird.transform.position = birdOutXPosition;
						
						if (!(helperBird.transform.position.y >= GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position.y + 1.5f))
						{
							birdOutY = helperBird.transform.position.y + 0.09f;
							birdOutYPosition = helperBird.transform.position;
							birdOutYPosition.y = birdOutY;
							helperBird.transform.position = birdOutYPosition;
						}
						
						yield return new WaitForSeconds(0.01f);
					}
					
					helperBird.GetComponent<HelperBirdScript>().StartAction("getRelicFlyLeft");
					
					// the bird carries the mask upgrade back.
					while (helperBird.transform.position.x > birdStartPosition.x)
					{
						birdBackX = helperBird.transform.position.x - 0.09f;
						birdBackXPosition = helperBird.transform.position;
						birdBackXPosition.x = birdBackX;
						helperBird.transform.position = birdBackXPosition;
						
						if (!(helperBird.transform.position.y <= birdStartPosition.y + 1.5f))
						{
							birdBackY = helperBird.transform.position.y - 0.07f;
							birdBackYPosition = helperBird.transform.position;
							birdBackYPosition.y = birdBackY;
							helperBird.transform.position = birdBackYPosition;
						}
						
						// The mask upgrade is pinned to the bird's x and to 1.5 below it, so it is
						// carried along for the whole trip back.
						maskUpgradeX = helperBird.transform.position.x;
						maskUpgradeXPosition = GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position;
						maskUpgradeXPosition.x = maskUpgradeX;
						GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position = maskUpgradeXPosition;
						
						maskUpgradeY = helperBird.transform.position.y - 1.5f;
						maskUpgradeYPosition = GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position;
						maskUpgradeYPosition.y = maskUpgradeY;
						GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position = maskUpgradeYPosition;
						
						yield return new WaitForSeconds(0.01f);
					}
					
					helperBird.GetComponent<HelperBirdScript>().StartAction("getRelicFlyRight");
					
					// The bird overshoots the start by 2.35 to the right, which is about 27 steps
					// of 0.09, and drops 0.09 per step until it reaches its starting height.
					while (helperBird.transform.position.x < birdStartPosition.x + 2.35f)
					{
						birdSettleX = helperBird.transform.position.x + 0.09f;
						birdSettleXPosition = helperBird.transform.position;
						birdSettleXPosition.x = birdSettleX;
						helperBird.transform.position = birdSettleXPosition;
						
						if (!(helperBird.transform.position.y <= birdStartPosition.y))
						{
							birdSettleY = helperBird.transform.position.y - 0.09f;
							birdSettleYPosition = helperBird.transform.position;
							birdSettleYPosition.y = birdSettleY;
							helperBird.transform.position = birdSettleYPosition;
						}
						
						yield return new WaitForSeconds(0.01f);
					}
					
					yield return new WaitForSeconds(0.1f);
					
					helperBird.GetComponent<HelperBirdScript>().StartAction("idle");
					
					PlayerScript.eventBirdGotRelic = true;
					
					yield return new WaitForSeconds(0.5f);
					
					// replace the bird sprite with the in-game helper bird.
					PlayerScript.SetPlayerMovement(true);
					
					PlayerScript.AllowChrControllerInput = true;
					
					// The bird ownership flag is set in memory and also written as the string
					// "True" under the profile-prefixed key.
					PlayerScript.hasBird = true;
					
					PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_hasHelperBird");
					
					PlayerPrefs.SetString(MainGameScript.CurrentProfileIndex + "_hasHelperBird", "True");
					
					birdSpritePosition = default(Vector3);
					
					// The sprite's position is captured before it is destroyed, so the in-game
					// bird created next can be placed where the sprite was.
					birdSpritePosition = GameObject.FindWithTag("HelperBirdSprite").transform.position;
					
					Object.Destroy(GameObject.FindWithTag("HelperBirdSprite"));
					
					PlayerScript.CreateHelperBird();
					
					// The new bird is found by tag right after CreateHelperBird, so that call has
					// to have created it by this point.
					GameObject.FindWithTag("HelperBirdInGamePrefab").transform.position = birdSpritePosition;
					
					MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 27))
				{
					yield return new WaitForSeconds(1.25f);
					
					// move the sun screen to its new position.
					sunScreenX = 96.15f;
					// The three axes are set by three separate lookups. The sun screen ends up at
					// (96.15, 36.72, -2.53).
					sunScreenXPosition = GameObject.FindWithTag("SunScreenPrefab").transform.position;
					sunScreenXPosition.x = sunScreenX;
					GameObject.FindWithTag("SunScreenPrefab").transform.position = sunScreenXPosition;
					
					sunScreenY = 36.72f;
					sunScreenYPosition = GameObject.FindWithTag("SunScreenPrefab").transform.position;
					sunScreenYPosition.y = sunScreenY;
					GameObject.FindWithTag("SunScreenPrefab").transform.position = sunScreenYPosition;
					
					sunScreenZ = -2.53f;
					sunScreenZPosition = GameObject.FindWithTag("SunScreenPrefab").transform.position;
					sunScreenZPosition.z = sunScreenZ;
					GameObject.FindWithTag("SunScreenPrefab").transform.position = sunScreenZPosition;
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 73))
				{
					yield return new WaitForSeconds(1.25f);
					
					MainGameScript.QueSound("SndBossDoorOpen");
					
					// raise the trap barrier.
					for (barrierStep = 0; barrierStep <= 6; barrierStep++)
					{
						// barrierStep runs from 0 to 6 inclusive, which is seven steps of 1, so
						// the barrier rises 7 units over about 0.35 s.
						barrierY = GameObject.FindWithTag("SunGodTrapBarrier").transform.position.y + 1f;
						barrierPosition = GameObject.FindWithTag("SunGodTrapBarrier").transform.position;
						barrierPosition.y = barrierY;
						GameObject.FindWithTag("SunGodTrapBarrier").transform.position = barrierPosition;
						
						yield return new WaitForSeconds(0.05f);
					}
					
					BGMManagerScript.QueSong("BGM5");
				}
				
				// Every id from 74 to 80 resumes the small final boss. The boss coroutine is
				// started on this DialogueScript, and Steps does not wait for it.
				if (RuntimeServices.EqualityOperator(eventId, 74) || RuntimeServices.EqualityOperator(eventId, 75) || RuntimeServices.EqualityOperator(eventId, 76) || RuntimeServices.EqualityOperator(eventId, 77) || RuntimeServices.EqualityOperator(eventId, 78) || RuntimeServices.EqualityOperator(eventId, 79) || RuntimeServices.EqualityOperator(eventId, 80))
				{
					finalBossSmall = null;
					
					// This is looked up by object name, not by tag, so renaming the object in the
					// scene breaks this branch.
					finalBossSmall = GameObject.Find("FinalBossSmallPrefab");
					
					self.StartCoroutine(finalBossSmall.GetComponent<BossFinalBossSmallScript>().ResumeAfterDialogueEventDone());
					
					// The boss script version depends on the id. 74, 75 and 77 use BossScript, 76
					// and 78 use BossVersion2Script, and 79 uses BossVersion3Script. Id 80 resumes
					// the small boss only.
					if (RuntimeServices.EqualityOperator(eventId, 74) || RuntimeServices.EqualityOperator(eventId, 75) || RuntimeServices.EqualityOperator(eventId, 77))
					{
						GameObject.FindWithTag("BossSprite").GetComponent<BossScript>().SetInProgress();
					}
					
					if (RuntimeServices.EqualityOperator(eventId, 76) || RuntimeServices.EqualityOperator(eventId, 78))
					{
						GameObject.FindWithTag("BossSprite").GetComponent<BossVersion2Script>().SetInProgress();
					}
					
					if (RuntimeServices.EqualityOperator(eventId, 79))
					{
						GameObject.FindWithTag("BossSprite").GetComponent<BossVersion3Script>().SetInProgress();
					}
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 81))
				{
					yield return new WaitForSeconds(1.25f);
					
					MainGameScript.QueSound("SndBossDoorOpen");
					
					// The floor collapse runs as its own coroutine, started with true. The 4.5 s
					// wait below passes before the music changes.
					self.StartCoroutine(GameObject.FindWithTag("CollapsibleFloorTilesPrefab").GetComponent<CollapsibleFloorScript>().StartFalling(true));
					
					MainGameScript.QueSound("SndSecretFound");
					
					yield return new WaitForSeconds(4.5f);
					
					BGMManagerScript.QueSong("BGM5");
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 83))
				{
					yield return new WaitForSeconds(1.25f);
					
					// Events 83 and 84 each start one battle trigger sequence after a short delay.
					self.StartCoroutine(GameObject.FindWithTag("KulkulkanBattleTrigger").GetComponent<KulkulkanBattleTriggerScript>().SunGodEntersSeq());
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 84))
				{
					yield return new WaitForSeconds(0.75f);
					
					self.StartCoroutine(GameObject.FindWithTag("KulkulkanBattleTrigger").GetComponent<KulkulkanBattleTriggerScript>().SunGodEnlarge());
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 85))
				{
					yield return new WaitForSeconds(0.75f);
					
					// Events 85 to 87 each start one LargeKScript sequence after 0.75 s.
					self.StartCoroutine(GameObject.FindWithTag("LargeKulkulkan").GetComponent<LargeKScript>().AfterKBattleLoseSunGodBlastsK());
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 86))
				{
					yield return new WaitForSeconds(0.75f);
					
					self.StartCoroutine(GameObject.FindWithTag("LargeKulkulkan").GetComponent<LargeKScript>().SunGodBlastSydney());
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 87))
				{
					yield return new WaitForSeconds(0.75f);
					
					self.StartCoroutine(GameObject.FindWithTag("LargeKulkulkan").GetComponent<LargeKScript>().SydneyGetsBlasted());
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 88))
				{
					yield return new WaitForSeconds(0.75f);
					
					Debug.Log("88: Start....");
					
					// Events 88 to 92 each log a start message and then launch one ending-scene
					// step on the EndingMainObj object.
					self.StartCoroutine(GameObject.FindWithTag("EndingMainObj").GetComponent<GoodEndingScene1Script>().BlastSmallkAwaken());
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 89))
				{
					yield return new WaitForSeconds(0.75f);
					
					Debug.Log("89: Start....");
					
					self.StartCoroutine(GameObject.FindWithTag("EndingMainObj").GetComponent<GoodEndingScene1Script>().BirdAlertSmallK());
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 90))
				{
					yield return new WaitForSeconds(0.75f);
					
					Debug.Log("90: Start....");
					
					self.StartCoroutine(GameObject.FindWithTag("EndingMainObj").GetComponent<GoodEndingScene1Script>().TeleportSydneyHide());
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 91))
				{
					yield return new WaitForSeconds(0.75f);
					
					Debug.Log("91: Start....");
					
					self.StartCoroutine(GameObject.FindWithTag("EndingMainObj").GetComponent<GoodEndingScene1Script>().SunGodFlyAway());
				}
				
				if (RuntimeServices.EqualityOperator(eventId, 92))
				{
					yield return new WaitForSeconds(0.75f);
					
					Debug.Log("92: Start....");
					
					self.StartCoroutine(GameObject.FindWithTag("EndingMainObj").GetComponent<GoodEndingScene1Script>().SmallKTurnAround());
				}
			}
		}
	}
	
	[System.Serializable]
	internal sealed partial class DrawActGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
	{
		/// <summary>
		/// These values are kept so that every GetEnumerator call can pass them to a new
		/// enumerator.
		/// </summary>
		internal int eventId;
		
		internal int actIndex;
		
		internal DialogueScript self;
		
		/// <summary>
		/// Stores the event id, the act index and the owning script so that each enumeration starts
		/// a fresh DrawActEnumerator with the same arguments.
		/// </summary>
		public DrawActGenerator(int _eventID, int _actIndex, DialogueScript self_)
		{
			eventId = _eventID;
			actIndex = _actIndex;
			self = self_;
		}
		
		public override IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
		{
			// A new enumerator is built on each call, so separate enumerations never share
			// progress.
			return new DrawActEnumerator(eventId, actIndex, self);
		}
		
		[System.Serializable]
		internal sealed partial class DrawActEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>
		{
			/// <summary>
			/// Apart from the three fields the constructor sets, these fields begin at their
			/// defaults: 0, false, null and the zero vector.
			/// </summary>
			internal int charIndex;
			
			internal bool lineBreak1Added;
			
			internal bool lineBreak2Added;
			
			internal string tmpTxt;
			
			internal int faceFramesY;
			
			internal Vector3 faceFramesPosition;
			
			internal int eventId;
			
			internal int actIndex;
			
			internal DialogueScript self;
			
			/// <summary>
			/// Copies the generator's arguments, so later changes to the generator's fields do not
			/// reach an enumerator that already exists.
			/// </summary>
			public DrawActEnumerator(int _eventID, int _actIndex, DialogueScript self_)
			{
				eventId = _eventID;
				actIndex = _actIndex;
				self = self_;
			}
		}
	}
}
