using UnityEngine;
using System.Collections;

public partial class DialogueScript : MonoBehaviour {
	internal sealed partial class ly : Boo.Lang.GenericGenerator<WaitForSeconds> {
		internal sealed partial class lz : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			public override bool MoveNext() {
				// Every path through this method ends in state 1, so a resumed enumerator stops at
				// once.
				if (_state == 1) return false;
				// State 2 is the resume after the 0.1 second wait below, once the face and speaker
				// name have been set.
				if (_state == 2) {
					((TextMesh)GameObject.FindWithTag("DialogueText").GetComponent(typeof(TextMesh))).text = string.Empty;
					cal.txtString = cal.dialogueEvents[caj].acts[cak].ActText;
					cal.txtStringLength = cal.dialogueEvents[caj].acts[cak].ActText.Length;
					cal.txtCurrentCharPos = 0;
					cal.TxtTypingInProgress = true;
					cad = 0;
					cae = false;
					caf = false;
					cag = null;
					// The end marker is never wrapped, because it closes the event rather than
					// being shown as text.
					if (cal.txtString != "!!!EVENT END") {
						cad = 0;
						// This loop only inserts line breaks and keeps the same length: one space
						// becomes one newline.
						while (cad <= cal.txtString.Length) {
							GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = false;
							// The first break goes at the first space past index 28, and the
							// second at the first space past 67. For example, in a 40 character
							// line with a space at index 30, text 0 to 29 stays on line one and
							// the rest moves to line two.
							if (cad > 28 && !cae && cal.txtString.Length > cad && cal.txtString.Substring(cad, 1) == " ") {
								cag = cal.txtString.Substring(0, cad);
								cag = Boo.Lang.Runtime.RuntimeServices.op_Addition(cag, "\n");
								// The space at cad is dropped and replaced by the newline.
								cag = Boo.Lang.Runtime.RuntimeServices.op_Addition(cag, cal.txtString.Substring(cad + 1, cal.txtString.Length - 1 - cad));
								cae = true;
								cal.txtString = cag;
							}
							// This uses the string already rewritten above. Since that rewrite
							// keeps the length, indexes past 28 still point to the same
							// characters.
							if (cad > 67 && !caf && cal.txtString.Length > cad && cal.txtString.Substring(cad, 1) == " ") {
								cag = cal.txtString.Substring(0, cad);
								cag = Boo.Lang.Runtime.RuntimeServices.op_Addition(cag, "\n");
								cag = Boo.Lang.Runtime.RuntimeServices.op_Addition(cag, cal.txtString.Substring(cad + 1, cal.txtString.Length - 1 - cad));
								caf = true;
								cal.txtString = cag;
							}
							cad++;
						}
					}
					GameObject.FindGameObjectWithTag("DialogueButtonText").GetComponent<Renderer>().enabled = true;
					YieldDefault(1);
					return false;
				}
				// For events 91 and 92, the face frame is moved to y 999 so it is off screen.
				if (caj == 91 || caj == 92) {
					cah = 999;
					cai = GameObject.FindWithTag("SubMenuFaceFrames").transform.position;
					cai.y = cah;
					GameObject.FindWithTag("SubMenuFaceFrames").transform.position = cai;
				}
				if (cal.TargetDialogueText == "DialogueTextMayan") cal.ClearMayanText();
				// An event ends on the end marker, or on act 3 while the target is
				// DialogueTextMayan.
				if (cal.dialogueEvents[caj].acts[cak].ActText == "!!!EVENT END" || cak == 3 && cal.TargetDialogueText == "DialogueTextMayan") {
					GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent<Renderer>().enabled = false;
					GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = false;
					((TextMesh)GameObject.FindWithTag("DialogueText").GetComponent(typeof(TextMesh))).text = string.Empty;
					cal.StartCoroutine(cal.HideDialogueScreen(caj));
					cal.allowTextSnd = false;
					cal.StartCoroutine(cal.CheckForEventAnimationAfterDialogueExit(caj));
					YieldDefault(1);
					return false;
				}
				GameObject.FindGameObjectWithTag("DialogueButtonText").GetComponent<Renderer>().enabled = false;
				// This remaps face index to face index only when the speaker is Sydney. It changes
				// the stored act data, so later reads see the new index. The 5 to 11 rule also
				// appears again further down, and running it a second time does nothing new.
				if (cal.dialogueEvents[caj].acts[cak].SpeakerImage == 2 && cal.dialogueEvents[caj].acts[cak].SpeakerName == "Sydney") cal.dialogueEvents[caj].acts[cak].SpeakerImage = 7;
				if (cal.dialogueEvents[caj].acts[cak].SpeakerImage == 5 && cal.dialogueEvents[caj].acts[cak].SpeakerName == "Sydney") cal.dialogueEvents[caj].acts[cak].SpeakerImage = 11;
				if (cal.dialogueEvents[caj].acts[cak].SpeakerImage == 17 && cal.dialogueEvents[caj].acts[cak].SpeakerName == "Sydney") cal.dialogueEvents[caj].acts[cak].SpeakerImage = 23;
				if (cal.dialogueEvents[caj].acts[cak].SpeakerImage == 16 && cal.dialogueEvents[caj].acts[cak].SpeakerName == "Sydney") cal.dialogueEvents[caj].acts[cak].SpeakerImage = 22;
				if (cal.dialogueEvents[caj].acts[cak].SpeakerImage == 3 && cal.dialogueEvents[caj].acts[cak].SpeakerName == "Sydney") cal.dialogueEvents[caj].acts[cak].SpeakerImage = 8;
				if (cal.dialogueEvents[caj].acts[cak].SpeakerImage == 0 && cal.dialogueEvents[caj].acts[cak].SpeakerName == "Sydney") cal.dialogueEvents[caj].acts[cak].SpeakerImage = 1;
				if (cal.dialogueEvents[caj].acts[cak].SpeakerImage == 4 && cal.dialogueEvents[caj].acts[cak].SpeakerName == "Sydney") cal.dialogueEvents[caj].acts[cak].SpeakerImage = 9;
				if (cal.dialogueEvents[caj].acts[cak].SpeakerImage == 5 && cal.dialogueEvents[caj].acts[cak].SpeakerName == "Sydney") cal.dialogueEvents[caj].acts[cak].SpeakerImage = 11;
				DialogueNPCFaceSpriteTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent(typeof(tk2dSprite));
				DialogueNPCFaceSpriteTexture.SetSprite(cal.dialogueEvents[caj].acts[cak].SpeakerImage);
				// Face index 99 hides the face sprite once SetSprite has been called.
				if (cal.dialogueEvents[caj].acts[cak].SpeakerImage == 99) GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent<Renderer>().enabled = false; else GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent<Renderer>().enabled = true;
				if (cal.dialogueEvents[caj].acts[cak].SpeakerName == "Sydney") {
					SubMenuFaceSpriteTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("SubMenuFaceFrames").GetComponent(typeof(tk2dSprite));
					SubMenuFaceSpriteTexture.SetSprite(0);
				} else {
					SubMenuFaceSpriteTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("SubMenuFaceFrames").GetComponent(typeof(tk2dSprite));
					SubMenuFaceSpriteTexture.SetSprite(3);
				}
				((TextMesh)GameObject.FindWithTag("DialogueSpeakerText").GetComponent(typeof(TextMesh))).text = cal.dialogueEvents[caj].acts[cak].SpeakerName;
				return Yield(2, new WaitForSeconds(0.1f));
			}
		}
	}
	[System.Serializable]
	internal sealed class ma : Boo.Lang.GenericGenerator<WaitForSeconds> {
		internal int EventID;
		internal DialogueScript self_;
		public ma(int EventID, DialogueScript self_) {
			this.EventID = EventID;
			this.self_ = self_;
		}
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() => new mb(EventID, self_);
		[System.Serializable]
		internal sealed class mb : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			internal int EventID;
			internal DialogueScript self_;
			public mb(int EventID, DialogueScript self_) {
				this.EventID = EventID;
				this.self_ = self_;
			}
			public override bool MoveNext() {
				if (_state == 1) return false;
				// State 2 runs after the 0.2 second pause. The box has already been hidden by
				// then, and now control is handed back to the player.
				if (_state == 2) {
					// These event IDs leave player control off, which lets whatever runs after the
					// event keep it. The ending scene also leaves control off.
					if (EventID == 74 || EventID == 75 || EventID == 76 || EventID == 77 || EventID == 78 || EventID == 79 || EventID == 82 || EventID == 31 || EventID == 83 || EventID == 84 || EventID == 85 || EventID == 86 || EventID == 87) {
					} else if (SceneIDScript.GetSceneFileName() != "EndingScene1") {
						PlayerScript.AllowPlayerControl = true;
						PlayerScript._chrMotor.enabled = true;
					}
					self_.allowTextSnd = false;
					Debug.Log("HIDE SCREEN...");
					dialogueInProgress = false;
					GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = false;
					self_.QuickDoubleCheck(EventID);
					YieldDefault(1);
					return false;
				}
				dialogueInProgress = false;
				GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = false;
				GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent<Renderer>().enabled = false;
				GameObject.FindGameObjectWithTag("DialogueMainBox").GetComponent<Renderer>().enabled = false;
				GameObject.FindGameObjectWithTag("DialogueSpeakerText").GetComponent<Renderer>().enabled = false;
				GameObject.FindGameObjectWithTag("DialogueText").GetComponent<Renderer>().enabled = false;
				GameObject.FindGameObjectWithTag("DialogueMainBoxBLKPlane").GetComponent<Renderer>().enabled = false;
				GameObject.FindGameObjectWithTag("SubMenuFaceFrames").GetComponent<Renderer>().enabled = false;
				// The face frame and black plane get back the scale and position stored on self_.
				// This undoes the move to y 999 made for events 91 and 92.
				GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.localScale = self_.PlayerFaceOriginalTransform.localScale;
				GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.position = self_.PlayerFaceOriginalTransform.position;
				GameObject.FindGameObjectWithTag("DialogueMainBoxBLKPlane").transform.localScale = self_.bkgBlackPlaneOriginalTransform.localScale;
				MainGameScript.EnableDialogueScreenItems(false);
				return Yield(2, new WaitForSeconds(0.2f));
			}
		}
	}
}
