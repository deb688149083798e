/*
 * Drives the on-screen dialogue box of DialogueScript. ShowDialogueScreen lays out tagged scene
 * objects relative to the tk2dCamera, DrawAct fills in one act of an event, and HideDialogueScreen
 * takes it all down again. Every object is found by tag lookup on each use rather than kept in a
 * field. The static dialogueInProgress flag is set on show, cleared on hide, and read through
 * GetDialogueInProgress. When an act ends the dialogue, DrawAct starts HideDialogueScreen, which
 * after 0.2 seconds may return control to the player and then calls QuickDoubleCheck to hide again
 * if the box is still visible.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
public partial class DialogueScript : MonoBehaviour
{
	/// <summary>
	/// Coroutine run once per act. It either closes the dialogue on an end act, or sets the
	/// portrait, frame and speaker name, waits 0.1 seconds, and then breaks the act text into up to
	/// three lines. It leaves the typing state in txtString, txtStringLength, txtCurrentCharPos and
	/// TxtTypingInProgress for the rest of the class.
	/// </summary>
	public virtual IEnumerator DrawAct(int _eventID, int _actIndex)
	{
		// For events 91 and 92 the face frame is moved to y 999 with its x and z kept, far from
		// where ShowDialogueScreen places it.
		if (_eventID == 91 || _eventID == 92)
		{
			GameObject.FindWithTag("SubMenuFaceFrames").transform.position = new Vector3(GameObject.FindWithTag("SubMenuFaceFrames").transform.position.x, 999, GameObject.FindWithTag("SubMenuFaceFrames").transform.position.z);
		}
		if (TargetDialogueText == "DialogueTextMayan")
			ClearMayanText();
		// && binds tighter than ||. The dialogue ends on the end marker text at any index, or at
		// act index 3 only while the Mayan target is active.
		if (dialogueEvents[_eventID].acts[_actIndex].ActText == "!!!EVENT END" || _actIndex == 3 && TargetDialogueText == "DialogueTextMayan")
		{
			GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent<Renderer>().enabled = false;
			GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = false;
			((TextMesh)GameObject.FindWithTag("DialogueText").GetComponent(typeof(TextMesh))).text = string.Empty;
			// Started, not awaited. Its part before the first yield hides the box at once, and the
			// event animation check then starts alongside it.
			StartCoroutine(HideDialogueScreen(_eventID));
			allowTextSnd = false;
			StartCoroutine(CheckForEventAnimationAfterDialogueExit(_eventID));
		}
		else
		{
			GameObject.FindGameObjectWithTag("DialogueButtonText").GetComponent<Renderer>().enabled = false;
			// Sydney's portrait indices are remapped in place on the stored act, e.g. 2 becomes 7
			// and 0 becomes 1. No target index is also a source index, so calling again on the
			// same act changes nothing.
			if (dialogueEvents[_eventID].acts[_actIndex].SpeakerImage == 2 && dialogueEvents[_eventID].acts[_actIndex].SpeakerName == "Sydney")
				dialogueEvents[_eventID].acts[_actIndex].SpeakerImage = 7;
			if (dialogueEvents[_eventID].acts[_actIndex].SpeakerImage == 5 && dialogueEvents[_eventID].acts[_actIndex].SpeakerName == "Sydney")
				dialogueEvents[_eventID].acts[_actIndex].SpeakerImage = 11;
			if (dialogueEvents[_eventID].acts[_actIndex].SpeakerImage == 17 && dialogueEvents[_eventID].acts[_actIndex].SpeakerName == "Sydney")
				dialogueEvents[_eventID].acts[_actIndex].SpeakerImage = 23;
			if (dialogueEvents[_eventID].acts[_actIndex].SpeakerImage == 16 && dialogueEvents[_eventID].acts[_actIndex].SpeakerName == "Sydney")
				dialogueEvents[_eventID].acts[_actIndex].SpeakerImage = 22;
			if (dialogueEvents[_eventID].acts[_actIndex].SpeakerImage == 3 && dialogueEvents[_eventID].acts[_actIndex].SpeakerName == "Sydney")
				dialogueEvents[_eventID].acts[_actIndex].SpeakerImage = 8;
			if (dialogueEvents[_eventID].acts[_actIndex].SpeakerImage == 0 && dialogueEvents[_eventID].acts[_actIndex].SpeakerName == "Sydney")
				dialogueEvents[_eventID].acts[_actIndex].SpeakerImage = 1;
			if (dialogueEvents[_eventID].acts[_actIndex].SpeakerImage == 4 && dialogueEvents[_eventID].acts[_actIndex].SpeakerName == "Sydney")
				dialogueEvents[_eventID].acts[_actIndex].SpeakerImage = 9;
			if (dialogueEvents[_eventID].acts[_actIndex].SpeakerImage == 5 && dialogueEvents[_eventID].acts[_actIndex].SpeakerName == "Sydney")
				dialogueEvents[_eventID].acts[_actIndex].SpeakerImage = 11;
			DialogueNPCFaceSpriteTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent(typeof(tk2dSprite));
			DialogueNPCFaceSpriteTexture.SetSprite(dialogueEvents[_eventID].acts[_actIndex].SpeakerImage);
			// Index 99 means no portrait: the sprite is set to it but its renderer is turned off.
			if (dialogueEvents[_eventID].acts[_actIndex].SpeakerImage == 99)
				GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent<Renderer>().enabled = false;
			else
				GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent<Renderer>().enabled = true;

			// The face frame shows frame 0 for Sydney and frame 3 for every other speaker.
			if (dialogueEvents[_eventID].acts[_actIndex].SpeakerName == "Sydney")
			{
				SubMenuFaceSpriteTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("SubMenuFaceFrames").GetComponent(typeof(tk2dSprite));
				SubMenuFaceSpriteTexture.SetSprite(0);
			}
			else
			{
				SubMenuFaceSpriteTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("SubMenuFaceFrames").GetComponent(typeof(tk2dSprite));
				SubMenuFaceSpriteTexture.SetSprite(3);
			}

			((TextMesh)GameObject.FindWithTag("DialogueSpeakerText").GetComponent(typeof(TextMesh))).text = dialogueEvents[_eventID].acts[_actIndex].SpeakerName;
			// The new speaker name shows for 0.1 seconds before the old text is cleared and the
			// new text prepared.
			yield return new WaitForSeconds(0.1f);
			((TextMesh)GameObject.FindWithTag("DialogueText").GetComponent(typeof(TextMesh))).text = string.Empty;
			txtString = dialogueEvents[_eventID].acts[_actIndex].ActText;
			// Taken before line breaks are added. Each break replaces a space with a newline, so
			// the length stays the same.
			txtStringLength = dialogueEvents[_eventID].acts[_actIndex].ActText.Length;
			txtCurrentCharPos = 0;
			TxtTypingInProgress = true;
			int i = default(int);
			bool lineBreak1Added = default(bool);
			bool lineBreak2Added = default(bool);
			string tmpTxt = null;
			lineBreak1Added = false;
			lineBreak2Added = false;
			if (txtString != "!!!EVENT END")
			{
				// The loop also runs at i equal to Length, and the Length > i checks keep that
				// pass from reading past the end. Nothing is yielded, so all breaks are placed in
				// the same frame.
				for (i = 0; i <= txtString.Length; i++)
				{
					GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = false;
					// The first space after index 28 becomes a newline. For example, a space at
					// index 30 gives a first line of characters 0 to 29, and the second line
					// starts at the old index 31.
					if (i > 28 && !lineBreak1Added && txtString.Length > i && txtString.Substring(i, 1) == " ")
					{
						tmpTxt = txtString.Substring(0, i);
						tmpTxt = tmpTxt + "\n";
						tmpTxt = tmpTxt + txtString.Substring(i + 1, txtString.Length - 1 - i);
						lineBreak1Added = true;
						txtString = tmpTxt;
					}
					// The first space after index 67 is handled the same way, giving at most three
					// lines. If no space follows an index, the text is not broken there.
					if (i > 67 && !lineBreak2Added && txtString.Length > i)
						if (txtString.Substring(i, 1) == " ")
					{
						tmpTxt = txtString.Substring(0, i);
						tmpTxt = tmpTxt + "\n";
						tmpTxt = tmpTxt + txtString.Substring(i + 1, txtString.Length - 1 - i);
						lineBreak2Added = true;
						txtString = tmpTxt;
					}
				}
			}
			// The button text, hidden at the start of this branch, is shown again once the text is
			// prepared.
			GameObject.FindGameObjectWithTag("DialogueButtonText").GetComponent<Renderer>().enabled = true;
		}
	}
	
	/// <summary>
	/// Static, so other scripts can ask whether a dialogue is open without a DialogueScript
	/// reference.
	/// </summary>
	public static bool GetDialogueInProgress()
	{
		return dialogueInProgress;
	}
	
	/// <summary>
	/// Each element is first placed at the camera position, then moved by a fixed offset with its z
	/// set outright. The layout therefore follows the camera in x and y but not in depth.
	/// </summary>
	public virtual void ShowDialogueScreen()
	{
		dialogueInProgress = true;
		MainGameScript.EnableDialogueScreenItems(true);
		((TextMesh)GameObject.FindWithTag("DialogueText").GetComponent(typeof(TextMesh))).text = string.Empty;
		GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").transform.position = 
		GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
		GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").transform.position = new Vector3(GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").transform.position.x + 18.5f, GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").transform.position.y + 9, -16);

		// A negative x scale mirrors the portrait horizontally. The face frame below gets the same
		// treatment.
		GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").transform.localScale = new Vector3(-9, 10, GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").transform.localScale.z);

		GameObject.FindGameObjectWithTag("DialogueMainBox").transform.position = 
		GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
		GameObject.FindGameObjectWithTag("DialogueMainBox").transform.position = new Vector3(GameObject.FindGameObjectWithTag("DialogueMainBox").transform.position.x, GameObject.FindGameObjectWithTag("DialogueMainBox").transform.position.y + 9, -16);

		GameObject.FindGameObjectWithTag("DialogueMainBox").transform.localScale = new Vector3(2.9f, GameObject.FindGameObjectWithTag("DialogueMainBox").transform.localScale.y, 0.55f);

		GameObject.FindGameObjectWithTag("DialogueMainBoxBLKPlane").GetComponent<Renderer>().enabled = true;
		// Set as a local position, so the black plane is placed relative to its parent, not the
		// camera.
		GameObject.FindGameObjectWithTag("DialogueMainBoxBLKPlane").transform.localPosition = new Vector3(0, -4.25f, 6.15f);

		GameObject.FindGameObjectWithTag("DialogueSpeakerText").transform.position = 
		GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
		// The speaker name and the text share the x offset -13.5 and z -27. The text sits 1.75
		// units below the name.
		GameObject.FindGameObjectWithTag("DialogueSpeakerText").transform.position = new Vector3(GameObject.FindGameObjectWithTag("DialogueSpeakerText").transform.position.x - 13.5f, GameObject.FindGameObjectWithTag("DialogueSpeakerText").transform.position.y + 12.5f, -27);

		GameObject.FindGameObjectWithTag("DialogueSpeakerText").transform.localScale = new Vector3(0.15f, 0.15f, GameObject.FindGameObjectWithTag("DialogueSpeakerText").transform.localScale.z);

		GameObject.FindGameObjectWithTag("DialogueText").transform.position = 
		GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
		GameObject.FindGameObjectWithTag("DialogueText").transform.position = new Vector3(GameObject.FindGameObjectWithTag("DialogueText").transform.position.x - 13.5f, GameObject.FindGameObjectWithTag("DialogueText").transform.position.y + 10.75f, -27);

		// The text is scaled slightly larger than the name (0.18 against 0.15). It also gets 1.3
		// line spacing for the up to three lines DrawAct produces.
		GameObject.FindGameObjectWithTag("DialogueText").transform.localScale = new Vector3(0.18f, 0.18f, GameObject.FindGameObjectWithTag("DialogueText").transform.localScale.z);

		((TextMesh)GameObject.FindWithTag("DialogueText").GetComponent(typeof(TextMesh))).lineSpacing = 1.3f;
		
		//Position face sprite frame
		GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.position = 
		GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
		GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.position = new Vector3(GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.position.x - 18.75f, GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.position.y + 9.5f, -27);

		GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.localScale = new Vector3(-9, 11, GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.localScale.z);

		GameObject.FindGameObjectWithTag("SubMenuFaceFrames").GetComponent<Renderer>().enabled = true;
	}
	
	/// <summary>
	/// Coroutine that turns off every dialogue renderer. It restores the face frame's position and
	/// scale from PlayerFaceOriginalTransform and the black plane's scale from
	/// bkgBlackPlaneOriginalTransform.
	/// </summary>
	public virtual IEnumerator HideDialogueScreen(int EventID)
	{
		dialogueInProgress = false;
		GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = false;
		GameObject.FindGameObjectWithTag("DialogueNPCFaceSprite").GetComponent<Renderer>().enabled = false;
		GameObject.FindGameObjectWithTag("DialogueMainBox").GetComponent<Renderer>().enabled = false;
		GameObject.FindGameObjectWithTag("DialogueSpeakerText").GetComponent<Renderer>().enabled = false;
		GameObject.FindGameObjectWithTag("DialogueText").GetComponent<Renderer>().enabled = false;
		GameObject.FindGameObjectWithTag("DialogueMainBoxBLKPlane").GetComponent<Renderer>().enabled = false;
		GameObject.FindGameObjectWithTag("SubMenuFaceFrames").GetComponent<Renderer>().enabled = false;
		GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.localScale = PlayerFaceOriginalTransform.localScale;
		GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.position = PlayerFaceOriginalTransform.position;
		GameObject.FindGameObjectWithTag("DialogueMainBoxBLKPlane").transform.localScale = bkgBlackPlaneOriginalTransform.localScale;
		MainGameScript.EnableDialogueScreenItems(false);
		yield return new WaitForSeconds(0.2f);
		// After the 0.2 second wait, the listed event IDs leave player control off. For all other
		// events, control and the character motor are turned back on, except in EndingScene1.
		if (EventID == 74 || EventID == 75 || EventID == 76 || EventID == 77 || EventID == 78 || EventID == 79 || EventID == 82 || EventID == 31 || EventID == 83 || EventID == 84 || EventID == 85 || EventID == 86 || EventID == 87)
		{
		}
		else if (SceneIDScript.GetSceneFileName() != ("EndingScene1"))
		{
			PlayerScript.AllowPlayerControl = true;
			PlayerScript._chrMotor.enabled = true;
		}
		allowTextSnd = false;
		Debug.Log("HIDE SCREEN...");
		// The flag and the blinker are cleared again after the wait, so anything that turned them
		// on during those 0.2 seconds is undone.
		dialogueInProgress = false;
		GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = false;
		// QuickDoubleCheck may start this coroutine again.
		QuickDoubleCheck(EventID);
	}
	
	/// <summary>
	/// If the main box renderer is on again, the screen is hidden once more. Because every hide
	/// ends here, this repeats every 0.2 seconds while the box keeps being shown, and player
	/// control is restored each time.
	/// </summary>
	public virtual void QuickDoubleCheck(int EventID)
	{
		Debug.Log("QuickDoubleCheck() started");
		if (GameObject.FindGameObjectWithTag("DialogueMainBox").GetComponent<Renderer>().enabled)
			StartCoroutine(HideDialogueScreen(EventID));
	}
}
