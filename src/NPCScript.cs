/*
 * Drives an interactable character: it sets the sprite and facing at start, shows a timed "[UP]"
 * prompt while the player is in its trigger, and queues dialogue or loads the "sopBootUp" scene
 * when Up is pressed. OnTriggerStay, Update and OnTriggerExit share playerInRange and
 * playerInRangeCounter. OnTriggerStay marks the player in range, Update starts the prompt once,
 * and OnTriggerExit asks Update to stop it and reset. For dialogue ID 27, a per-profile
 * "_HasSunScreen" preference of "True" hides and disables this object and sets talkedToAnna, which
 * blocks both the prompt and the dialogue.
 */
using System;
using System.Collections.Generic;
[System.Serializable]
public class NPCScript : UnityEngine.MonoBehaviour
{
	public int NPCType;
	public int NPCSpriteType;
	public int NPCDirection;
	public int NPCDialogueID;
	public tk2dSprite NPCSpriteTexture;
	public UnityEngine.GameObject ActionText;
	bool playerInRange;
	/// <summary>
	/// 0 means the prompt may start, 1 means it has started for this stay, and -1 is a reset
	/// request from OnTriggerExit that the next Update handles.
	/// </summary>
	int playerInRangeCounter;
	bool inFocus;
	bool talkedToAnna;
	public NPCScript() {}
	public virtual void Start()
	{
		SetupNPCSpriteTexture();
		ActionText.GetComponent<UnityEngine.Renderer>().enabled = false;
		playerInRange = false;
		playerInRangeCounter = 0;
		inFocus = false;
		talkedToAnna = false;
		// The key is the profile index joined to "_HasSunScreen", so profile 2 gives
		// "2_HasSunScreen"; only the exact string "True" matches.
		if (((NPCDialogueID == 27) && ((UnityEngine.PlayerPrefs.GetString(((Boo.Lang.Runtime.RuntimeServices.op_Addition(((object)MainGameScript.CurrentProfileIndex), "_HasSunScreen")))) == "True"))))
		{
			GetComponent<UnityEngine.Renderer>().enabled = false;
			GetComponent<UnityEngine.Collider>().enabled = false;
			talkedToAnna = true;
		}
	}
	public virtual void Update()
	{
		if (playerInRangeCounter == -1)
		{
			// Stopping by name works because ShowActionText is started by the same string below.
			StopCoroutine("ShowActionText");
			playerInRangeCounter = 0;
			playerInRange = false;
		}
		if (((playerInRange) && ((playerInRangeCounter == 0))))
		{
			// The condition reduces to: any dialogue ID other than 27, or ID 27 while talkedToAnna
			// is still false.
			if ((((!(talkedToAnna)) && ((NPCDialogueID == 27))) || ((NPCDialogueID != 27))))
			{
				// Moving the counter to 1 keeps the prompt from restarting every frame while the
				// player stays; it can start again only after an exit sets -1 and the reset above
				// returns it to 0.
				playerInRangeCounter++;
				StartCoroutine("ShowActionText");
			}
		}
		// In either case the prompt's local z becomes -5, and x and y are kept.
		if ((ActionText.transform.rotation.y == 0))
		{
			ActionText.transform.localPosition = new UnityEngine.Vector3(ActionText.transform.localPosition.x, ActionText.transform.localPosition.y, (-5));
		}
		else
		{
			ActionText.transform.localPosition = new UnityEngine.Vector3(ActionText.transform.localPosition.x, ActionText.transform.localPosition.y, (-5));
		}
		if (((DialogueScript.dialogueInProgress)))
		{
			// This runs every frame, so it overrides the coroutine's enabling of the prompt while
			// dialogue is in progress.
			ActionText.GetComponent<UnityEngine.Renderer>().enabled = false;
		}
		// NPC type 20 keeps its start facing; other types write 180 or 0 into the raw quaternion y
		// each frame, depending on which side of the player's x they are on.
		if ((NPCType != 20))
		{
			if ((transform.position.x <= UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x))
			{
				transform.rotation = new UnityEngine.Quaternion(transform.rotation.x, (180), transform.rotation.z, transform.rotation.w);
			}
			else
			{
				transform.rotation = new UnityEngine.Quaternion(transform.rotation.x, (0), transform.rotation.z, transform.rotation.w);
			}
		}
	}
	/// <summary>
	/// Needs a tk2dSprite on the same object; NPCDirection 2 gives y 180, and any other value gives
	/// 0.
	/// </summary>
	public virtual void SetupNPCSpriteTexture()
	{
		NPCSpriteTexture = ((tk2dSprite)GetComponent(typeof(tk2dSprite)));
		NPCSpriteTexture.SetSprite(NPCSpriteType);
		if ((NPCDirection == 2))
		{
			transform.rotation = new UnityEngine.Quaternion(transform.rotation.x, (180), transform.rotation.z, transform.rotation.w);
		}
		else
		{
			transform.rotation = new UnityEngine.Quaternion(transform.rotation.x, (0), transform.rotation.z, transform.rotation.w);
		}
	}
	/// <summary>
	/// After 0.3 s it sets the text, then widens x scale in five steps 0.04 s apart: 0.2119498/5 ≈
	/// 0.042, then /4, /3, /2, /1. It stays visible 2 s and hides, about 2.5 s in all.
	/// </summary>
	public virtual System.Collections.IEnumerator ShowActionText()
	{
		yield return new UnityEngine.WaitForSeconds(0.3f);
		ActionText.GetComponent<UnityEngine.TextMesh>().alignment = UnityEngine.TextAlignment.Center;
		ActionText.GetComponent<UnityEngine.TextMesh>().anchor = UnityEngine.TextAnchor.UpperCenter;
		if ((NPCType == 20))
		{
			ActionText.GetComponent<UnityEngine.TextMesh>().text = "[UP] PLAY GAME";
		}
		else
		{
			ActionText.GetComponent<UnityEngine.TextMesh>().text = "[UP] TALK";
		}
		ActionText.GetComponent<UnityEngine.Renderer>().enabled = true;
		UnityEngine.Vector3 textPosition = ActionText.transform.localPosition;
		textPosition.x = -2.58f;
		ActionText.transform.localPosition = textPosition;
		UnityEngine.Vector3 textScale = ActionText.transform.localScale;
		textScale.x = 0.2119498f;
		ActionText.transform.localScale = textScale;
		for (int i = 5; i >= 1; i--)
		{
			textScale = ActionText.transform.localScale;
			textScale.x = 0.2119498f / ((float)i);
			ActionText.transform.localScale = textScale;
			yield return new UnityEngine.WaitForSeconds(0.04f);
		}
		yield return new UnityEngine.WaitForSeconds(((float)2));
		HideActionText();
	}
	public virtual void HideActionText()
	{
		ActionText.GetComponent<UnityEngine.Renderer>().enabled = false;
	}
	/// <summary>
	/// Unity calls this every physics step while overlapping; playerInRange is set true only here
	/// and is cleared only by Update after an exit.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerStay(UnityEngine.Collider other)
	{
		if ((((((string)other.transform.tag) == "PlayerSprite") || ((((string)other.transform.tag) == "PlayerController")))))
		{
			if (!(DialogueScript.dialogueInProgress))
			{
				playerInRange = true;
				// Up must be pressed in this step, and character controller input must be allowed.
				if (((InControlMapper.GetButtonDown("Up")) && (PlayerScript.AllowChrControllerInput)))
				{
					if ((((NPCDialogueID == 27) && ((!(talkedToAnna))) || (NPCDialogueID != 27))))
					{
						if ((NPCType == 20))
						{
							// The 0.5 s wait comes before the scene load; the dialogue queue below
							// runs only after the later 5 s wait.
							PlayerScript._isPlayingArcade = true;
							yield return new UnityEngine.WaitForSeconds(0.5f);
							UnityEngine.Application.LoadLevel("sopBootUp");
							yield return new UnityEngine.WaitForSeconds(((float)5));
						}
						DialogueScript.QueD(NPCDialogueID);
						ActionText.GetComponent<UnityEngine.Renderer>().enabled = false;
						if (((NPCDialogueID == 27) && (!(talkedToAnna))))
						{
							talkedToAnna = true;
						}
					}
				}
			}
		}
		// Focus is taken only when not already held and no camera move is in progress.
		if (((((string)other.tag) == "FocusPlane") && ((!(inFocus)) && (!(PlayerScript._CameraMoveInProgress)))))
		{
			inFocus = true;
		}
	}
	public virtual void OnTriggerExit(UnityEngine.Collider other)
	{
		if ((((((string)other.transform.tag) == "PlayerSprite") || ((((string)other.transform.tag) == "PlayerController")))))
		{
			HideActionText();
			// -1 is left for Update, which stops the prompt coroutine and resets the counter and
			// range flag.
			playerInRangeCounter = -1;
		}
		if ((((string)other.tag) == "FocusPlane"))
		{
			inFocus = false;
			// Repeats the hide check from Start when leaving the focus plane, guarded by the
			// renderer still being enabled, so it takes effect once.
			if ((((NPCDialogueID == 27) && ((UnityEngine.PlayerPrefs.GetString(((Boo.Lang.Runtime.RuntimeServices.op_Addition(((object)MainGameScript.CurrentProfileIndex), "_HasSunScreen")))) == "True")) && (GetComponent<UnityEngine.Renderer>().enabled))))
			{
				GetComponent<UnityEngine.Renderer>().enabled = false;
				GetComponent<UnityEngine.Collider>().enabled = false;
				talkedToAnna = true;
			}
		}
	}
	public virtual void Main()
	{
	}
}
