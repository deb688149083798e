using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

public partial class GoodEndingScene1Script : MonoBehaviour
{
	// The body of the FlickerBlackEffectGenerator/FlickerBlackEffectEnumerator generator (GoodEndingScene1Script.Boss5BackdropAndLargeWall.cs holds its fields, ctor and GetEnumerator).
	internal sealed partial class FlickerBlackEffectGenerator : GenericGenerator<WaitForSeconds>
	{
		internal sealed partial class FlickerBlackEffectEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			/// <summary>
			/// The first call takes the default branch, which starts the shake and enters the first
			/// strobe phase. States 2 to 7 are the dark and light halves of each phase. State 1
			/// means finished.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					AudioListener.volume = 1f;
					SetBlackPlaneAlpha(1f);
					return Yield(3, new WaitForSeconds(0.02f));
				case 3:
					flashIndex++;
					return ContinueFirstStrobe();
				case 4:
					AudioListener.volume = 1f;
					SetBlackPlaneAlpha(1f);
					return Yield(5, new WaitForSeconds(0.03f));
				case 5:
					flashIndex++;
					return ContinueSecondStrobe();
				case 6:
					AudioListener.volume = 1f;
					SetBlackPlaneAlpha(1f);
					return Yield(7, new WaitForSeconds(0.05f));
				case 7:
					flashIndex++;
					return ContinueThirdStrobe();
				default:
					// The shake runs as its own coroutine, so it keeps going alongside the strobe
					// rather than delaying it. The counter must be reset here because the phase
					// checks below count up from 0.
					owner.StartCoroutine(owner.ShakeScreenTask(30));
					flashIndex = 0;
					return ContinueFirstStrobe();
				}
			}

			private bool ContinueFirstStrobe()
			{
				// Limits are inclusive, so this phase flashes 9 times (0 to 8). Each flash lasts
				// 0.02 s dark plus 0.02 s black, about 0.36 s in all.
				if (flashIndex <= 8)
				{
					// The strobe toggles the global listener volume, so every audio source mutes
					// together with the black plane.
					AudioListener.volume = 0f;
					SetBlackPlaneAlpha(0f);
					return Yield(2, new WaitForSeconds(0.02f));
				}
				flashIndex = 0;
				return ContinueSecondStrobe();
			}

			private bool ContinueSecondStrobe()
			{
				// 7 flashes (0 to 6) at 0.03 s per half, about 0.42 s. Each phase is slower than
				// the one before.
				if (flashIndex <= 6)
				{
					AudioListener.volume = 0f;
					SetBlackPlaneAlpha(0f);
					return Yield(4, new WaitForSeconds(0.03f));
				}
				flashIndex = 0;
				return ContinueThirdStrobe();
			}

			private bool ContinueThirdStrobe()
			{
				// 4 flashes (0 to 3) at 0.05 s per half, about 0.4 s. After that, sound is left at
				// full volume and the plane fully transparent, so the scene carries on visible and
				// audible.
				if (flashIndex <= 3)
				{
					AudioListener.volume = 0f;
					SetBlackPlaneAlpha(0f);
					return Yield(6, new WaitForSeconds(0.05f));
				}
				owner.GetComponent<AudioSource>().Stop();
				AudioListener.volume = 1f;
				SetBlackPlaneAlpha(0f);
				YieldDefault(1);
				return false;
			}

			private static void SetBlackPlaneAlpha(float alpha)
			{
				// The material colour is a struct copy. The change only takes effect once it is
				// assigned back below.
				Color color = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
				color.a = alpha;
				GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = color;
			}
		}
	}

	[Serializable]
	internal sealed class StartCutSceneTaskGenerator : GenericGenerator<WaitForSeconds>
	{
		internal GoodEndingScene1Script owner;

		public StartCutSceneTaskGenerator(GoodEndingScene1Script self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			// Each call builds a new enumerator, so the sequence can be started again from the
			// beginning.
			return new StartCutSceneTaskEnumerator(owner);
		}

		[Serializable]
		internal sealed class StartCutSceneTaskEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal int index;

			internal float positionX;

			internal GameObject farBird;

			internal GameObject nearBird;

			internal GoodEndingScene1Script owner;

			public StartCutSceneTaskEnumerator(GoodEndingScene1Script self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					index++;
					return ContinueFarBirds();
				case 3:
					index = 0;
					return ContinueNearBirds();
				case 4:
					index++;
					return ContinueNearBirds();
				default:
					index = 0;
					positionX = 0f;
					return ContinueFarBirds();
				}
			}

			private bool ContinueFarBirds()
			{
				// 32 far birds (index 0 to 31), one every 0.05 s. They are tinted grey so they
				// read as distant.
				if (index <= 31)
				{
					// With int arguments, Random.Range excludes the maximum, so X falls between
					// -205 and -191.
					positionX = UnityEngine.Random.Range(-205, -190);
					farBird = UnityEngine.Object.Instantiate<GameObject>(owner.endingBirdObj, new Vector3(positionX, 6f, 41f), Quaternion.identity);
					farBird.GetComponentInChildren<EndingLittleBirdScript>().SetBirdType(1);
					farBird.GetComponentInChildren<EndingLittleBirdScript>().StartBird();
					FlipBird(farBird);
					Color color = farBird.GetComponentInChildren<tk2dSprite>().color;
					color.r = 0.4f;
					color.g = 0.4f;
					color.b = 0.4f;
					farBird.GetComponentInChildren<tk2dSprite>().color = color;
					return Yield(2, new WaitForSeconds(0.05f));
				}
				// A 7 s pause between the far flock and the near flock. State 3 resets the index
				// before the near flock starts.
				return Yield(3, new WaitForSeconds(7f));
			}

			private bool ContinueNearBirds()
			{
				// 21 near birds (0 to 20), one every 0.07 s. They are spawned at a different
				// height and depth from the far flock and are not tinted.
				if (index <= 20)
				{
					positionX = UnityEngine.Random.Range(-205, -190);
					nearBird = UnityEngine.Object.Instantiate<GameObject>(owner.endingBirdObj, new Vector3(positionX, -12f, -5f), Quaternion.identity);
					nearBird.GetComponentInChildren<EndingLittleBirdScript>().SetBirdType(0);
					nearBird.GetComponentInChildren<EndingLittleBirdScript>().StartBird();
					FlipBird(nearBird);
					return Yield(4, new WaitForSeconds(0.07f));
				}
				YieldDefault(1);
				return false;
			}

			private static void FlipBird(GameObject bird)
			{
				// These are raw quaternion components, not Euler angles. The rotation is read back
				// between the two writes, so the Y edit starts from whatever the transform stored
				// after the X write.
				Quaternion rotation = bird.transform.rotation;
				rotation.x = 180f;
				bird.transform.rotation = rotation;
				rotation = bird.transform.rotation;
				rotation.y = 180f;
				bird.transform.rotation = rotation;
			}
		}
	}

	[Serializable]
	internal sealed class SmallKTurnAroundGenerator : GenericGenerator<WaitForSeconds>
	{
		internal GoodEndingScene1Script owner;

		public SmallKTurnAroundGenerator(GoodEndingScene1Script self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new SmallKTurnAroundEnumerator(owner);
		}

		[Serializable]
		internal sealed class SmallKTurnAroundEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal GoodEndingScene1Script owner;

			public SmallKTurnAroundEnumerator(GoodEndingScene1Script self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
				{
					Vector3 position = owner.Bird.transform.position;
					position.x = owner.Bird.transform.position.x - 0.9f;
					owner.Bird.transform.position = position;
					return Yield(3, new WaitForSeconds(2.5f));
				}
				case 3:
					owner.StartCoroutine(owner.BirdFlyAwayFromSmallK());
					return Yield(4, new WaitForSeconds(0.75f));
				case 4:
					owner.smallKanim.Play("SmallKTurnRaiseArm");
					return Yield(5, new WaitForSeconds(2f));
				case 5:
					owner.StartCoroutine(owner.FadeVolume());
					return Yield(6, new WaitForSeconds(3f));
				case 6:
					owner.StartCoroutine(owner.TeleportSmallKHide());
					return Yield(7, new WaitForSeconds(6f));
				case 7:
					owner.StartCoroutine(owner.StartEndStoryTextScroll());
					YieldDefault(1);
					return false;
				default:
					// The timeline from start: turn 0.2 s, bird shift then 2.5 s, fly-away then
					// 0.75 s, raise arm then 2 s, volume fade then 3 s, hide then 6 s. The story
					// scroll begins about 14.45 s in.
					Debug.Log("SmallKTurnAround() started.");
					owner.smallKanim.Play("SmallKTurnAroundEnding");
					return Yield(2, new WaitForSeconds(0.2f));
				}
			}
		}
	}

	[Serializable]
	internal sealed class StartEndStoryTextScrollGenerator : GenericGenerator<WaitForSeconds>
	{
		internal GoodEndingScene1Script owner;

		public StartEndStoryTextScrollGenerator(GoodEndingScene1Script self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new StartEndStoryTextScrollEnumerator(owner);
		}

		[Serializable]
		internal sealed class StartEndStoryTextScrollEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal GoodEndingScene1Script owner;

			public StartEndStoryTextScrollEnumerator(GoodEndingScene1Script self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					AudioListener.volume = 1f;
					BGMManagerScript.QueSong("GoodEndingSong");
					((StarEmitterScript)owner.starEmitter.GetComponent(typeof(StarEmitterScript))).StartEmitter();
					return Yield(3, new WaitForSeconds(0.5f));
				case 3:
					// The loop counter lives on the owner, so anything else that changes owner.i
					// while this runs will shorten or lengthen the rise.
					owner.i = 0;
					return ContinueCameraRise();
				case 4:
					owner.i++;
					return ContinueCameraRise();
				default:
					// The current song is stopped and the new one queued 0.5 s later, so the
					// ending song starts fresh instead of being queued behind whatever was
					// playing.
					BGMManagerScript.QueSong("StopSong");
					return Yield(2, new WaitForSeconds(0.5f));
				}
			}

			private bool ContinueCameraRise()
			{
				// 76 steps, each 0.03 s apart. Step i raises the camera by 0.05 × i, so the rise
				// speeds up. The total climb is 0.05 × (0+…+75) = 142.5 units.
				if (owner.i <= 75)
				{
					Vector3 position = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
					position.y = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 0.1f * owner.i / 2;
					GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = position;
					return Yield(4, new WaitForSeconds(0.03f));
				}
				// The text is only made visible and filled in once the camera has finished rising.
				owner.scrollingText.GetComponent<Renderer>().enabled = true;
				string spacer = "\n\n\n";
				string storyText = "The Curse of the Maya has been broken, the  ";
				storyText += "\nHaab Calendar is now restored thanks to Sydney.  ";
				storyText += spacer;
				storyText += "\nKukulkan has been set free to continue his centuries ";
				storyText += "\nold search for his long lost daughter Zuc-Kuk.  ";
				storyText += spacer;
				storyText += "\nMeanwhile, Kinich Ahau may finally rest  ";
				storyText += "\nafter centuries of a most unfortunate distress. ";
				storyText += "\nReunited with the Haab Calendar, Kinich Ahau  ";
				storyText += "\nmay resume his duties of watching over the gods  ";
				storyText += "\nand governing the passage of time. ";
				storyText += spacer;
				storyText += "\nAfter a long quest, Sydney reclaimed his freedom  ";
				storyText += "\nhoping to rendezvous with Anna so they can  ";
				storyText += "\nset out on their next adventure. ";
				storyText += spacer;
				((TextMesh)owner.scrollingText.GetComponent(typeof(TextMesh))).text = storyText;
				// Lerping is set up before the flag is raised, so whatever reads shouldLerp sees
				// the prepared start state.
				owner.StartLerping();
				owner.shouldLerp = true;
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class EndStoryTextScrollEndedGenerator : GenericGenerator<WaitForSeconds>
	{
		internal GoodEndingScene1Script owner;

		public EndStoryTextScrollEndedGenerator(GoodEndingScene1Script self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new EndStoryTextScrollEndedEnumerator(owner);
		}

		[Serializable]
		internal sealed class EndStoryTextScrollEndedEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal GoodEndingScene1Script owner;

			public EndStoryTextScrollEndedEnumerator(GoodEndingScene1Script self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					owner.StartCoroutine(owner.StartPlaneEscapeSeq());
					YieldDefault(1);
					return false;
				default:
					Debug.Log("StartEndStoryTextScroll() Text scroll ended.");
					// A 1.2 s wait gives the fade-out time to cover the screen before the camera
					// jumps for the plane sequence.
					owner.StartCoroutine(owner.FadeOut());
					return Yield(2, new WaitForSeconds(1.2f));
				}
			}
		}
	}

	[Serializable]
	internal sealed class StartPlaneEscapeSeqGenerator : GenericGenerator<WaitForSeconds>
	{
		internal GoodEndingScene1Script owner;

		public StartPlaneEscapeSeqGenerator(GoodEndingScene1Script self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new StartPlaneEscapeSeqEnumerator(owner);
		}

		[Serializable]
		internal sealed class StartPlaneEscapeSeqEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal GoodEndingScene1Script owner;

			public StartPlaneEscapeSeqEnumerator(GoodEndingScene1Script self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// Sydney is hidden and moved while the screen fades in, then revealed by the
					// teleport coroutine. A 4 s wait follows before the plane appears.
					owner.SydneySprite.GetComponent<Renderer>().enabled = false;
					owner.SydneySprite.transform.position = new Vector3(-56.91f, 4.85f, -6.4f);
					owner.StartCoroutine(owner.TeleportSydneyShow());
					return Yield(3, new WaitForSeconds(4f));
				case 3:
				// States 3 and 4 both resume the arrival loop. State 3 is its first check after
				// the wait.
				case 4:
					return ContinuePlaneArrival();
				case 5:
					return ContinueWalkToPlane();
				case 6:
					return ContinuePlaneTakeOff();
				case 7:
					owner.StartCoroutine(owner.SmallPlaneFlyingSeq());
					YieldDefault(1);
					return false;
				default:
					// The camera is moved before the fade-in so the jump happens while the screen
					// is dark.
					GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = new Vector3(-53.12f, 11.4f, -30.87f);
					owner.StartCoroutine(owner.FadeIn());
					return Yield(2, new WaitForSeconds(0.5f));
				}
			}

			private bool ContinuePlaneArrival()
			{
				// The plane advances 0.2 per 0.03 s until it is 1.5 units past Sydney's X. If it
				// already is, the walk starts immediately.
				if (owner.EscapePlane.transform.position.x < owner.SydneySprite.transform.position.x + 1.5f)
				{
					MoveX(owner.EscapePlane, 0.2f);
					return Yield(4, new WaitForSeconds(0.03f));
				}
				owner.sydneyanim.Play("Walk");
				return ContinueWalkToPlane();
			}

			private bool ContinueWalkToPlane()
			{
				// The plane moves 0.3 and Sydney 0.28 per step, so the plane pulls ahead by 0.02
				// each step until it reaches X = -40.
				if (owner.EscapePlane.transform.position.x < -40f)
				{
					MoveX(owner.EscapePlane, 0.3f);
					MoveX(owner.SydneySprite, 0.28f);
					return Yield(5, new WaitForSeconds(0.03f));
				}
				owner.sydneyanim.Play("Jump");
				owner.StartCoroutine(owner.SydneyJumpIntoPlane());
				return ContinuePlaneTakeOff();
			}

			private bool ContinuePlaneTakeOff()
			{
				// Both objects move 0.4 per step together until the plane passes X = -10. The Idle
				// animation is played again on every step.
				if (owner.EscapePlane.transform.position.x < -10f)
				{
					owner.sydneyanim.Play("Idle");
					MoveX(owner.EscapePlane, 0.4f);
					MoveX(owner.SydneySprite, 0.4f);
					return Yield(6, new WaitForSeconds(0.03f));
				}
				// A 1.5 s wait lets the fade-out finish before the flying sequence starts.
				owner.StartCoroutine(owner.FadeOut());
				return Yield(7, new WaitForSeconds(1.5f));
			}

			private static void MoveX(GameObject target, float delta)
			{
				Vector3 position = target.transform.position;
				position.x = target.transform.position.x + delta;
				target.transform.position = position;
			}
		}
	}

	[Serializable]
	internal sealed class StartCreditSceneGenerator : GenericGenerator<WaitForSeconds>
	{
		internal GoodEndingScene1Script owner;

		public StartCreditSceneGenerator(GoodEndingScene1Script self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new StartCreditSceneEnumerator(owner);
		}

		[Serializable]
		internal sealed class StartCreditSceneEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal GoodEndingScene1Script owner;

			public StartCreditSceneEnumerator(GoodEndingScene1Script self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					owner.StartCoroutine(owner.ShowBirdsFlying());
					// 2 s of fade-in, then 25.5 s of birds, then a 1.5 s fade-out. The credits
					// start about 29 s after this coroutine begins.
					return Yield(3, new WaitForSeconds(25.5f));
				case 3:
					owner.StartCoroutine(owner.FadeOut());
					return Yield(4, new WaitForSeconds(1.5f));
				case 4:
					// The plane is destroyed only after the fade-out has finished, so its removal
					// is never seen.
					UnityEngine.Object.Destroy(owner.SmallPlane);
					owner.StartCoroutine(owner.SetCreditRollText());
					YieldDefault(1);
					return false;
				default:
					// The camera is placed and the plane sequence started before the fade-in, so
					// both are already in place when the screen clears.
					GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = new Vector3(-159f, 19.9f, -30.87f);
					owner.StartCoroutine(owner.SmallPlane.GetComponent<SmallPlaneScript>().StartSeq());
					owner.StartCoroutine(owner.FadeIn());
					return Yield(2, new WaitForSeconds(2f));
				}
			}
		}
	}

	[Serializable]
	internal sealed class SecondViewFadeInGenerator : GenericGenerator<WaitForSeconds>
	{
		internal GoodEndingScene1Script owner;

		public SecondViewFadeInGenerator(GoodEndingScene1Script self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new SecondViewFadeInEnumerator(owner);
		}

		[Serializable]
		internal sealed class SecondViewFadeInEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal GoodEndingScene1Script owner;

			public SecondViewFadeInEnumerator(GoodEndingScene1Script self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				default:
					// After the 3 s wait, state 2 ends the coroutine without doing anything more.
					// This view keeps no further timeline of its own.
					GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = new Vector3(-109f, 11.4f, -30.87f);
					owner.StartCoroutine(owner.FadeIn());
					return Yield(2, new WaitForSeconds(3f));
				}
			}
		}
	}

	// A field shell of SetCreditRollText (GoodEndingScene1Script.CreditRoll.cs) with no MoveNext anywhere; nothing uses it.
#if ORIGINAL_DUPLICATE
	[Serializable]
	internal sealed partial class CreditSequenceGenerator : GenericGenerator<WaitForSeconds>
	{
		internal GoodEndingScene1Script owner;

		public CreditSequenceGenerator(GoodEndingScene1Script self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new CreditSequenceEnumerator(owner);
		}

		[Serializable]
		internal sealed partial class CreditSequenceEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal string text;

			internal int firstValue;

			internal Vector3 firstPosition;

			internal int secondValue;

			internal Vector3 secondPosition;

			internal float thirdValue;

			internal Vector3 thirdPosition;

			internal float fourthValue;

			internal Vector3 fourthPosition;

			internal float fifthValue;

			internal Vector3 fifthPosition;

			internal float sixthValue;

			internal Vector3 sixthPosition;

			internal GoodEndingScene1Script owner;

			public CreditSequenceEnumerator(GoodEndingScene1Script self_)
			{
				owner = self_;
			}
		}
	}
#endif
}
