/*
 * Runs the dialogue box as two coroutine state machines that advance one step per MoveNext call
 * and keep their progress in _state. DrawActEnumerator shows one act of a dialogue event. Its
 * first step sets the speaker portrait, face frame and name, or hides the box on the end marker,
 * and then waits 0.1 s. Its next step loads the act text into the typing fields of DialogueScript,
 * adds up to two line breaks, and stops. HideDialogueScreenEnumerator first hides the dialogue
 * renderers and restores saved transforms, waits 0.2 s, and then may return control to the player.
 * Both find scene objects by tag on every step.
 */
using UnityEngine;
using System.Collections;

public partial class DialogueScript : MonoBehaviour {
	internal sealed partial class DrawActGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		internal sealed partial class DrawActEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			/// <summary>
			/// A state other than 1 or 2 runs the first step, which ends with Yield(2, ...), so the
			/// call after the wait takes the state 2 branch; state 1 makes every later call return
			/// false.
			/// </summary>
			public override bool MoveNext() {
				if (_state == 1) return false;
				if (_state == 2) {
					((TextMesh)GameObject.FindWithTag("DialogueText").GetComponent(typeof(TextMesh))).text = string.Empty;
					// The act text goes into self.txtString with position 0 and
					// TxtTypingInProgress set; the TextMesh itself is only cleared here.
					self.txtString = self.dialogueEvents[eventId].acts[actIndex].ActText;
					self.txtStringLength = self.dialogueEvents[eventId].acts[actIndex].ActText.Length;
					self.txtCurrentCharPos = 0;
					self.TxtTypingInProgress = true;
					charIndex = 0;
					lineBreak1Added = false;
					lineBreak2Added = false;
					tmpTxt = null;
					// The end marker is left without line breaks.
					if (self.txtString != "!!!EVENT END") {
						charIndex = 0;
						// Wraps at most twice, at the first space after index 28 and the first
						// space after index 67. Swapping a space for a newline keeps the length
						// unchanged, so later indices stay valid. Example: with a space at 30,
						// Substring(0,30) + "\n" + Substring(31, Length-31) puts the newline at
						// 30. The loop runs to Length inclusive, so the Length > charIndex checks
						// keep Substring in range.
						while (charIndex <= self.txtString.Length) {
							GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = false;
							if (charIndex > 28 && !lineBreak1Added && self.txtString.Length > charIndex && self.txtString.Substring(charIndex, 1) == " ") {
								tmpTxt = self.txtString.Substring(0, charIndex);
								tmpTxt = Boo.Lang.Runtime.RuntimeServices.op_Addition(tmpTxt, "\n");
								// The space at charIndex is dropped and replaced by the newline.
								tmpTxt = Boo.Lang.Runtime.RuntimeServices.op_Addition(tmpTxt, self.txtString.Substring(charIndex + 1, self.txtString.Length - 1 - charIndex));
								lineBreak1Added = true;
								self.txtString = tmpTxt;
							}
							// If the first break was just placed at this same index, that
							// character is now a newline, so the second break waits for a later
							// space.
							if (charIndex > 67 && !lineBreak2Added && self.txtString.Length > charIndex && self.txtString.Substring(charIndex, 1) == " ") {
								tmpTxt = self.txtString.Substring(0, charIndex);
								tmpTxt = Boo.Lang.Runtime.RuntimeServices.op_Addition(tmpTxt, "\n");
								tmpTxt = Boo.Lang.Runtime.RuntimeServices.op_Addition(tmpTxt, self.txtString.Substring(charIndex + 1, self.txtString.Length - 1 - charIndex));
								lineBreak2Added = true;
								self.txtString = tmpTxt;
							}
							charIndex++;
						}
					}
					// The button text is shown once the text is ready and is hidden again at the
					// start of the next act.
					GameObject.FindGameObjectWithTag("DialogueButtonText").GetComponent<Renderer>().enabled = true;
					YieldDefault(1);
					return false;
				}
				// For events 91 and 92 the face frames object is moved to y = 999 before the act
				// is drawn.
				if (eventId == 91 || eventId == 92) {
					faceFramesY = 999;
					faceFramesPosition = GameObject.FindWithTag("SubMenuFaceFrames").transform.position;
					faceFramesPosition.y = faceFramesY;
					GameObject.FindWithTag("SubMenuFaceFrames").transform.position = faceFramesPosition;
				}
				if (self.TargetDialogueText == "DialogueTextMayan") self.ClearMayanText();
				// && binds tighter than ||, so this ends the dialogue on the end marker, or at act
				// 3 only when the target is the Mayan text.
				if (self.dialogueEvents[eventId].acts[actIndex].ActText == "!!!EVENT END" || actIndex == 3 && self.TargetDialogueText == "DialogueTextMayan") {
					GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent<Renderer>().enabled = false;
					GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = false;
					((TextMesh)GameObject.FindWithTag("DialogueText").GetComponent(typeof(TextMesh))).text = string.Empty;
					// The box is hidden and the post-dialogue check is started together, and the
					// enumerator finishes without the 0.1 s wait.
					self.StartCoroutine(self.HideDialogueScreen(eventId));
					self.allowTextSnd = false;
					self.StartCoroutine(self.CheckForEventAnimationAfterDialogueExit(eventId));
					YieldDefault(1);
					return false;
				}
				GameObject.FindGameObjectWithTag("DialogueButtonText").GetComponent<Renderer>().enabled = false;
				// For the speaker "Sydney", some SpeakerImage indices are swapped for others in
				// the stored act data, so the change persists. Example: 2 becomes 7. No target
				// index is also a source, so each index changes at most once and drawing the act
				// again leaves it as is.
				if (self.dialogueEvents[eventId].acts[actIndex].SpeakerImage == 2 && self.dialogueEvents[eventId].acts[actIndex].SpeakerName == "Sydney") self.dialogueEvents[eventId].acts[actIndex].SpeakerImage = 7;
				if (self.dialogueEvents[eventId].acts[actIndex].SpeakerImage == 5 && self.dialogueEvents[eventId].acts[actIndex].SpeakerName == "Sydney") self.dialogueEvents[eventId].acts[actIndex].SpeakerImage = 11;
				if (self.dialogueEvents[eventId].acts[actIndex].SpeakerImage == 17 && self.dialogueEvents[eventId].acts[actIndex].SpeakerName == "Sydney") self.dialogueEvents[eventId].acts[actIndex].SpeakerImage = 23;
				if (self.dialogueEvents[eventId].acts[actIndex].SpeakerImage == 16 && self.dialogueEvents[eventId].acts[actIndex].SpeakerName == "Sydney") self.dialogueEvents[eventId].acts[actIndex].SpeakerImage = 22;
				if (self.dialogueEvents[eventId].acts[actIndex].SpeakerImage == 3 && self.dialogueEvents[eventId].acts[actIndex].SpeakerName == "Sydney") self.dialogueEvents[eventId].acts[actIndex].SpeakerImage = 8;
				if (self.dialogueEvents[eventId].acts[actIndex].SpeakerImage == 0 && self.dialogueEvents[eventId].acts[actIndex].SpeakerName == "Sydney") self.dialogueEvents[eventId].acts[actIndex].SpeakerImage = 1;
				if (self.dialogueEvents[eventId].acts[actIndex].SpeakerImage == 4 && self.dialogueEvents[eventId].acts[actIndex].SpeakerName == "Sydney") self.dialogueEvents[eventId].acts[actIndex].SpeakerImage = 9;
				if (self.dialogueEvents[eventId].acts[actIndex].SpeakerImage == 5 && self.dialogueEvents[eventId].acts[actIndex].SpeakerName == "Sydney") self.dialogueEvents[eventId].acts[actIndex].SpeakerImage = 11;
				DialogueNPCFaceSpriteTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent(typeof(tk2dSprite));
				DialogueNPCFaceSpriteTexture.SetSprite(self.dialogueEvents[eventId].acts[actIndex].SpeakerImage);
				// Image 99 hides the portrait, though SetSprite is still called with it.
				if (self.dialogueEvents[eventId].acts[actIndex].SpeakerImage == 99) GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent<Renderer>().enabled = false; else GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent<Renderer>().enabled = true;
				// The face frame sprite is 0 for Sydney and 3 for every other speaker.
				if (self.dialogueEvents[eventId].acts[actIndex].SpeakerName == "Sydney") {
					SubMenuFaceSpriteTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("SubMenuFaceFrames").GetComponent(typeof(tk2dSprite));
					SubMenuFaceSpriteTexture.SetSprite(0);
				} else {
					SubMenuFaceSpriteTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("SubMenuFaceFrames").GetComponent(typeof(tk2dSprite));
					SubMenuFaceSpriteTexture.SetSprite(3);
				}
				((TextMesh)GameObject.FindWithTag("DialogueSpeakerText").GetComponent(typeof(TextMesh))).text = self.dialogueEvents[eventId].acts[actIndex].SpeakerName;
				// Waits 0.1 s and resumes in the state 2 branch.
				return Yield(2, new WaitForSeconds(0.1f));
			}
		}
	}
	/// <summary>
	/// Keeps the event id and the owner so GetEnumerator can build a new
	/// HideDialogueScreenEnumerator, which starts from its first step.
	/// </summary>
	[System.Serializable]
	internal sealed class HideDialogueScreenGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		internal int EventID;
		internal DialogueScript self_;
		public HideDialogueScreenGenerator(int EventID, DialogueScript self_) {
			this.EventID = EventID;
			this.self_ = self_;
		}
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() => new HideDialogueScreenEnumerator(EventID, self_);
		[System.Serializable]
		internal sealed class HideDialogueScreenEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			internal int EventID;
			internal DialogueScript self_;
			public HideDialogueScreenEnumerator(int EventID, DialogueScript self_) {
				this.EventID = EventID;
				this.self_ = self_;
			}
			/// <summary>
			/// The first call hides the dialogue and waits 0.2 s. The next call, in state 2, clears
			/// the flags, may hand back control, and finishes.
			/// </summary>
			public override bool MoveNext() {
				if (_state == 1) return false;
				if (_state == 2) {
					// For the listed event ids, and in the scene EndingScene1, player control and
					// the character motor are left as they are.
					if (EventID == 74 || EventID == 75 || EventID == 76 || EventID == 77 || EventID == 78 || EventID == 79 || EventID == 82 || EventID == 31 || EventID == 83 || EventID == 84 || EventID == 85 || EventID == 86 || EventID == 87) {
					} else if (SceneIDScript.GetSceneFileName() != "EndingScene1") {
						PlayerScript.AllowPlayerControl = true;
						PlayerScript._chrMotor.enabled = true;
					}
					self_.allowTextSnd = false;
					Debug.Log("HIDE SCREEN...");
					// dialogueInProgress is cleared in both steps.
					dialogueInProgress = false;
					GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = false;
					// QuickDoubleCheck runs last, after the sound and progress flags are cleared.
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
				// Restores the scale and position saved in PlayerFaceOriginalTransform, which also
				// undoes the y = 999 move that DrawActEnumerator makes for events 91 and 92.
				GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.localScale = self_.PlayerFaceOriginalTransform.localScale;
				GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.position = self_.PlayerFaceOriginalTransform.position;
				GameObject.FindGameObjectWithTag("DialogueMainBoxBLKPlane").transform.localScale = self_.bkgBlackPlaneOriginalTransform.localScale;
				MainGameScript.EnableDialogueScreenItems(false);
				return Yield(2, new WaitForSeconds(0.2f));
			}
		}
	}
}
