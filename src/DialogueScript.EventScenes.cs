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
			private IEnumerator<WaitForSeconds> steps;
			
			public override bool MoveNext()
			{
				// The step sequence is created lazily on the first MoveNext and then reused, so
				// each event runs only once per enumerator.
				if (steps == null)
				{
					steps = Steps();
				}
				
				if (steps.MoveNext())
				{
					// Each pending pause is handed out as the yielded value, so the Unity
					// coroutine runner waits that long before calling MoveNext again.
					return Yield(2, steps.Current);
				}
				
				// Once the sequence runs out, the default value is set and false is returned,
				// which ends the coroutine.
				YieldDefault(1);
				
				return false;
			}
			
			/// <summary>
			/// Runs the scripted scene for event id bzy. The checks are independent ifs rather than
			/// an else chain, so an id that matches several blocks would run each of them in turn.
			/// </summary>
			private IEnumerator<WaitForSeconds> Steps()
			{
				if (RuntimeServices.EqualityOperator(bzy, 44))
				{
					Application.LoadLevel("TitleScreen");
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 48))
				{
					// The key is deleted before being set, so an existing value is replaced with
					// 1.
					PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_twinTalk");
					
					PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_twinTalk", 1);
					
					Debug.Log("CheckForEventAnimationAfterDialogueExit() 48 : saved that player talked to twins.");
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 61))
				{
					bzz.StartCoroutine(MainGameScript.EnableHiddenFloorBridge());
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 21))
				{
					// Movement and controller input stay locked for the whole scene and are only
					// given back at the end of the block, so any early exit here would leave the
					// player frozen.
					PlayerScript.SetPlayerMovement(false);
					
					PlayerScript.AllowChrControllerInput = false;
					
					yield return new WaitForSeconds(0.2f);
					
					BGMManagerScript.QueSong("StopSong");
					
					yield return new WaitForSeconds(0.1f);
					
					GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.position = new Vector3(93.05f, -1.28f, -10f);
					
					// The x scale is set to zero first so the growth loop that follows starts from
					// nothing. Six steps of 0.15 leave the eye at an x scale of 0.9.
					bym = 0;
					byn = GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale;
					byn.x = bym;
					GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale = byn;
					
					yield return new WaitForSeconds(1f);
					
					// grow the stone eye.
					for (byg = 0; byg < 6; byg++)
					{
						byo = GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale.x + 0.15f;
						byp = GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale;
						byp.x = byo;
						GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale = byp;
						
						yield return new WaitForSeconds(0.05f);
					}
					
					MainGameScript.QueSound("Snd_6SecRumble");
					
					bzz.StartCoroutine(bzz.ShakeScreen(125));
					
					// The lava is put into its lowering state while the six-second rumble sound
					// and screen shake play.
					LavaScript.currState = "lower";
					
					yield return new WaitForSeconds(6f);
					
					MainGameScript.QueSound("SndSecretFound");
					
					GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.position = new Vector3(999.05f, -1.28f, -10f);
					
					yield return new WaitForSeconds(3f);
					
					BGMManagerScript.QueSong("BGM4");
					
					// The flag is set before SavePlayerPrefs so that the lowered lava is written
					// to the saved profile.
					PlayerScript.eventLavaLowered = true;
					
					MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
					
					// shrink the stone eye.
					for (byg = 0; byg < 8; byg++)
					{
						byq = GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale.x - 0.1f;
						byr = GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale;
						byr.x = byq;
						GameObject.FindGameObjectWithTag("StoneEyeEventPrefab").transform.localScale = byr;
						
						yield return new WaitForSeconds(0.05f);
					}
					
					PlayerScript.SetPlayerMovement(true);
					
					PlayerScript.AllowChrControllerInput = true;
				}
				
				// Both 31 and 82 set the same completed flag, 31.
				if (RuntimeServices.EqualityOperator(bzy, 31) || RuntimeServices.EqualityOperator(bzy, 82))
				{
					BossFinalBossSmallScript.SetDialogueCompletedFlag(31);
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 42))
				{
					UnityEngine.GameObject.FindGameObjectWithTag("SubMenuItemKaakTablet").GetComponent<UnityEngine.Renderer>().enabled = true;
					
					PlayerScript.SetPlayerMovement(false);
					
					PlayerScript.AllowChrControllerInput = false;
					
					yield return new WaitForSeconds(0.2f);
					
					BGMManagerScript.QueSong("StopSong");
					
					yield return new WaitForSeconds(0.1f);
					
					GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localPosition = new Vector3(69.468f, 11.9f, -11.25f);
					
					// Eleven steps of 1.1 grow the tablet's x scale from 0 to 12.1. The ten shrink
					// steps of 1 below take it back down to about 2.1 before it is moved away.
					bys = 0;
					byt = GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale;
					byt.x = bys;
					GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale = byt;
					
					yield return new WaitForSeconds(1f);
					
					// start incrementing the x scale for the tablet.
					for (byg = 0; byg < 11; byg++)
					{
						byu = GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale.x + 1.1f;
						byv = GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale;
						byv.x = byu;
						GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale = byv;
						
						yield return new WaitForSeconds(0.05f);
					}
					
					bzz.StartCoroutine(bzz.ShakeScreen(12));
					
					yield return new WaitForSeconds(2f);
					
					MainGameScript.QueSound("SndSecretFound");
					
					// The save runs straight after the flag is set, so the appearing blocks are
					// kept even if the rest of the scene is interrupted.
					PlayerScript.eventShowAppearingBlocks = true;
					
					MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
					
					yield return new WaitForSeconds(3f);
					
					BGMManagerScript.QueSong("BGM16");
					
					for (byg = 0; byg < 10; byg++)
					{
						byw = GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale.x - 1f;
						byx = GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale;
						byx.x = byw;
						GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.localScale = byx;
						
						yield return new WaitForSeconds(0.05f);
					}
					
					GameObject.FindGameObjectWithTag("KaakTabletPrefab").transform.position = new Vector3(999.05f, -1.28f, -10f);
					
					bzz.StartCoroutine(MainGameScript.EnableHiddenFloorBridge());
					
					PlayerScript.SetPlayerMovement(true);
					
					PlayerScript.AllowChrControllerInput = true;
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 45))
				{
					PlayerScript.SetPlayerMovement(true);
					
					PlayerScript.AllowChrControllerInput = true;
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 49))
				{
					yield return new WaitForSeconds(1f);
					
					DialogueScript.QueD(51);
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 50))
				{
					Debug.Log("OLD MAN ASK BIRD TO GET RELIC - MESSAGE SENT");
					
					// The player is placed at x 645 before the bird takes off.
					byy = 645;
					byz = GameObject.FindGameObjectWithTag("PlayerController").transform.position;
					byz.x = byy;
					GameObject.FindGameObjectWithTag("PlayerController").transform.position = byz;
					
					byh = default(Vector3);
					
					byi = null;
					
					byi = GameObject.FindGameObjectWithTag("HelperBirdSprite");
					
					// The bird's starting position is recorded so the return trip can fly back to
					// it.
					byh = byi.transform.position;
					
					byi.GetComponent<HelperBirdScript>().StartAction("getRelicFlyRight");
					
					PlayerScript.SetPlayerMovement(false);
					
					PlayerScript.AllowChrControllerInput = false;
					
					yield return new WaitForSeconds(0.2f);
					
					BGMManagerScript.QueSong("StopSong");
					
					yield return new WaitForSeconds(0.5f);
					
					// the bird flies to the mask upgrade.
					while (byi.transform.position.x < GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position.x)
					{
						bza = byi.transform.position.x + 0.09f;
						bzb = byi.transform.position;
						bzb.x = bza;
						byi.transform.position = bzb;
						
						// The y climb is capped here and the loop is ended by x alone, so a relic
						// that lies left of the bird means this loop never runs.
						if (!(byi.transform.position.y >= GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position.y + 1.5f))
						{
							bzc = byi.transform.position.y + 0.09f;
							bzd = byi.transform.position;
							bzd.y = bzc;
							byi.transform.position = bzd;
						}
						
						yield return new WaitForSeconds(0.01f);
					}
					
					byi.GetComponent<HelperBirdScript>().StartAction("getRelicFlyLeft");
					
					// the bird carries the mask upgrade back.
					while (byi.transform.position.x > byh.x)
					{
						bze = byi.transform.position.x - 0.09f;
						bzf = byi.transform.position;
						bzf.x = bze;
						byi.transform.position = bzf;
						
						// The bird only drops until it is 1.5 above its start height, which keeps
						// the carried relic at the original level.
						if (!(byi.transform.position.y <= byh.y + 1.5f))
						{
							bzg = byi.transform.position.y - 0.07f;
							bzh = byi.transform.position;
							bzh.y = bzg;
							byi.transform.position = bzh;
						}
						
						bzi = byi.transform.position.x;
						bzj = GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position;
						bzj.x = bzi;
						GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position = bzj;
						
						bzk = byi.transform.position.y - 1.5f;
						bzl = GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position;
						bzl.y = bzk;
						GameObject.FindGameObjectWithTag("MaskUpgradePrefab").transform.position = bzl;
						
						yield return new WaitForSeconds(0.01f);
					}
					
					byi.GetComponent<HelperBirdScript>().StartAction("getRelicFlyRight");
					
					// The bird then moves 2.35 past its starting x and settles to its start
					// height.
					while (byi.transform.position.x < byh.x + 2.35f)
					{
						bzm = byi.transform.position.x + 0.09f;
						bzn = byi.transform.position;
						bzn.x = bzm;
						byi.transform.position = bzn;
						
						if (!(byi.transform.position.y <= byh.y))
						{
							bzo = byi.transform.position.y - 0.09f;
							bzp = byi.transform.position;
							bzp.y = bzo;
							byi.transform.position = bzp;
						}
						
						yield return new WaitForSeconds(0.01f);
					}
					
					yield return new WaitForSeconds(0.1f);
					
					byi.GetComponent<HelperBirdScript>().StartAction("idle");
					
					PlayerScript.eventBirdGotRelic = true;
					
					yield return new WaitForSeconds(0.5f);
					
					// replace the bird sprite with the in-game helper bird.
					PlayerScript.SetPlayerMovement(true);
					
					PlayerScript.AllowChrControllerInput = true;
					
					PlayerScript.hasBird = true;
					
					PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_hasHelperBird");
					
					PlayerPrefs.SetString(MainGameScript.CurrentProfileIndex + "_hasHelperBird", "True");
					
					// The sprite's position is read before the sprite is destroyed, and it is
					// applied to the in-game bird that CreateHelperBird makes, so the handover
					// happens in place.
					byj = default(Vector3);
					
					byj = GameObject.FindWithTag("HelperBirdSprite").transform.position;
					
					Object.Destroy(GameObject.FindWithTag("HelperBirdSprite"));
					
					PlayerScript.CreateHelperBird();
					
					GameObject.FindWithTag("HelperBirdInGamePrefab").transform.position = byj;
					
					// This save comes after hasBird and the PlayerPrefs key are set, so both are
					// written to the profile.
					MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 27))
				{
					yield return new WaitForSeconds(1.25f);
					
					// move the sun screen to its new position.
					bzq = 96.15f;
					bzr = GameObject.FindWithTag("SunScreenPrefab").transform.position;
					bzr.x = bzq;
					GameObject.FindWithTag("SunScreenPrefab").transform.position = bzr;
					
					bzs = 36.72f;
					bzt = GameObject.FindWithTag("SunScreenPrefab").transform.position;
					bzt.y = bzs;
					GameObject.FindWithTag("SunScreenPrefab").transform.position = bzt;
					
					bzu = -2.53f;
					bzv = GameObject.FindWithTag("SunScreenPrefab").transform.position;
					bzv.z = bzu;
					GameObject.FindWithTag("SunScreenPrefab").transform.position = bzv;
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 73))
				{
					yield return new WaitForSeconds(1.25f);
					
					MainGameScript.QueSound("SndBossDoorOpen");
					
					// raise the trap barrier.
					for (byk = 0; byk <= 6; byk++)
					{
						bzw = GameObject.FindWithTag("SunGodTrapBarrier").transform.position.y + 1f;
						bzx = GameObject.FindWithTag("SunGodTrapBarrier").transform.position;
						bzx.y = bzw;
						GameObject.FindWithTag("SunGodTrapBarrier").transform.position = bzx;
						
						yield return new WaitForSeconds(0.05f);
					}
					
					BGMManagerScript.QueSong("BGM5");
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 74) || RuntimeServices.EqualityOperator(bzy, 75) || RuntimeServices.EqualityOperator(bzy, 76) || RuntimeServices.EqualityOperator(bzy, 77) || RuntimeServices.EqualityOperator(bzy, 78) || RuntimeServices.EqualityOperator(bzy, 79) || RuntimeServices.EqualityOperator(bzy, 80))
				{
					byl = null;
					
					byl = GameObject.Find("FinalBossSmallPrefab");
					
					// Events 74 to 80 all resume the small final boss. The boss script that is set
					// in progress depends on the id: 74, 75 and 77 use BossScript, 76 and 78 use
					// BossVersion2Script, 79 uses BossVersion3Script, and 80 uses none of them.
					bzz.StartCoroutine(byl.GetComponent<BossFinalBossSmallScript>().ResumeAfterDialogueEventDone());
					
					if (RuntimeServices.EqualityOperator(bzy, 74) || RuntimeServices.EqualityOperator(bzy, 75) || RuntimeServices.EqualityOperator(bzy, 77))
					{
						GameObject.FindWithTag("BossSprite").GetComponent<BossScript>().SetInProgress();
					}
					
					if (RuntimeServices.EqualityOperator(bzy, 76) || RuntimeServices.EqualityOperator(bzy, 78))
					{
						GameObject.FindWithTag("BossSprite").GetComponent<BossVersion2Script>().SetInProgress();
					}
					
					if (RuntimeServices.EqualityOperator(bzy, 79))
					{
						GameObject.FindWithTag("BossSprite").GetComponent<BossVersion3Script>().SetInProgress();
					}
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 81))
				{
					yield return new WaitForSeconds(1.25f);
					
					MainGameScript.QueSound("SndBossDoorOpen");
					
					// The floor collapse coroutine is started and not awaited, so the sound that
					// follows plays right away, and the 4.5 second wait covers the fall before the
					// music changes.
					bzz.StartCoroutine(GameObject.FindWithTag("CollapsibleFloorTilesPrefab").GetComponent<CollapsibleFloorScript>().StartFalling(true));
					
					MainGameScript.QueSound("SndSecretFound");
					
					yield return new WaitForSeconds(4.5f);
					
					BGMManagerScript.QueSong("BGM5");
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 83))
				{
					yield return new WaitForSeconds(1.25f);
					
					bzz.StartCoroutine(GameObject.FindWithTag("KulkulkanBattleTrigger").GetComponent<KulkulkanBattleTriggerScript>().SunGodEntersSeq());
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 84))
				{
					yield return new WaitForSeconds(0.75f);
					
					bzz.StartCoroutine(GameObject.FindWithTag("KulkulkanBattleTrigger").GetComponent<KulkulkanBattleTriggerScript>().SunGodEnlarge());
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 85))
				{
					yield return new WaitForSeconds(0.75f);
					
					bzz.StartCoroutine(GameObject.FindWithTag("LargeKulkulkan").GetComponent<LargeKScript>().AfterKBattleLoseSunGodBlastsK());
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 86))
				{
					yield return new WaitForSeconds(0.75f);
					
					bzz.StartCoroutine(GameObject.FindWithTag("LargeKulkulkan").GetComponent<LargeKScript>().SunGodBlastSydney());
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 87))
				{
					yield return new WaitForSeconds(0.75f);
					
					bzz.StartCoroutine(GameObject.FindWithTag("LargeKulkulkan").GetComponent<LargeKScript>().SydneyGetsBlasted());
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 88))
				{
					yield return new WaitForSeconds(0.75f);
					
					Debug.Log("88: Start....");
					
					bzz.StartCoroutine(GameObject.FindWithTag("EndingMainObj").GetComponent<GoodEndingScene1Script>().BlastSmallkAwaken());
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 89))
				{
					yield return new WaitForSeconds(0.75f);
					
					Debug.Log("89: Start....");
					
					bzz.StartCoroutine(GameObject.FindWithTag("EndingMainObj").GetComponent<GoodEndingScene1Script>().BirdAlertSmallK());
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 90))
				{
					yield return new WaitForSeconds(0.75f);
					
					Debug.Log("90: Start....");
					
					bzz.StartCoroutine(GameObject.FindWithTag("EndingMainObj").GetComponent<GoodEndingScene1Script>().TeleportSydneyHide());
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 91))
				{
					yield return new WaitForSeconds(0.75f);
					
					Debug.Log("91: Start....");
					
					bzz.StartCoroutine(GameObject.FindWithTag("EndingMainObj").GetComponent<GoodEndingScene1Script>().SunGodFlyAway());
				}
				
				if (RuntimeServices.EqualityOperator(bzy, 92))
				{
					yield return new WaitForSeconds(0.75f);
					
					Debug.Log("92: Start....");
					
					bzz.StartCoroutine(GameObject.FindWithTag("EndingMainObj").GetComponent<GoodEndingScene1Script>().SmallKTurnAround());
				}
			}
		}
	}
	
	[System.Serializable]
	internal sealed partial class DrawActGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
	{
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
			return new DrawActEnumerator(eventId, actIndex, self);
		}
		
		[System.Serializable]
		internal sealed partial class DrawActEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>
		{
			internal int charIndex;
			
			internal bool lineBreak1Added;
			
			internal bool lineBreak2Added;
			
			internal string tmpTxt;
			
			internal int faceFramesY;
			
			internal Vector3 faceFramesPosition;
			
			internal int eventId;
			
			internal int actIndex;
			
			internal DialogueScript self;
			
			public DrawActEnumerator(int _eventID, int _actIndex, DialogueScript self_)
			{
				eventId = _eventID;
				actIndex = _actIndex;
				self = self_;
			}
		}
	}
}
