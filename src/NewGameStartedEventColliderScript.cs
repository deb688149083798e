/*
 * Runs a one-shot new-game event. A polling coroutine destroys the trigger if the per-profile
 * "_EventNewGameStartedHaadEvent" flag is 1 or a cutscene is running. Otherwise, on player
 * contact, it freezes input, closes any submenu, queues dialogue 45, saves the flag and destroys
 * itself.
 */
using System;
using System.Collections.Generic;
[System.Serializable]
public class NewGameStartedEventColliderScript : UnityEngine.MonoBehaviour
{
	public bool triggerState;
	public NewGameStartedEventColliderScript() {}
	public virtual void Start()
	{
		StartCoroutine(CheckForState());
	}
	public virtual System.Collections.IEnumerator CheckForState()
	{
		// i runs 0 to 25, so there are 26 checks 0.5 s apart, about 13 s.
		for (int i = 0; i <= 25; i++)
		{
			yield return new UnityEngine.WaitForSeconds(0.5f);
			// The nested conditionals reduce to the stored int being 1.
			triggerState = ((UnityEngine.PlayerPrefs.GetInt(((Boo.Lang.Runtime.RuntimeServices.op_Addition(((object)MainGameScript.CurrentProfileIndex), "_EventNewGameStartedHaadEvent")))) != 1 ? false : true) ? true : false);
			if (triggerState || (PlayerScript._cutSceneInProgress))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
	{
		if ((other.tag == "PlayerSprite"))
		{
			// Disabled first so that re-entry during the waits below cannot start a second run.
			GetComponent<UnityEngine.Collider>().enabled = false;
			if (((PlayerScript.subMenuAnimInProgress) || (PlayerScript.subMenuVisible)))
			{
				PlayerScript.SetForceClosedSubMenu();
			}
			yield return new UnityEngine.WaitForSeconds(0.1f);
			PlayerScript.SetPlayerMovement(false);
			PlayerScript.AllowChrControllerInput = false;
			// The submenu check is repeated around each wait to catch a menu opened or animating
			// during the delays.
			if (((PlayerScript.subMenuAnimInProgress) || (PlayerScript.subMenuVisible)))
			{
				PlayerScript.SetForceClosedSubMenu();
			}
			yield return new UnityEngine.WaitForSeconds(0.6f);
			if (((PlayerScript.subMenuAnimInProgress) || (PlayerScript.subMenuVisible)))
			{
				PlayerScript.SetForceClosedSubMenu();
			}
			DialogueScript.QueD(45);
			GetComponent<UnityEngine.Collider>().enabled = false;
			PlayerScript.eventNewGameHaabEvent = true;
			UnityEngine.PlayerPrefs.DeleteKey(((Boo.Lang.Runtime.RuntimeServices.op_Addition(((object)MainGameScript.CurrentProfileIndex), "_EventNewGameStartedHaadEvent"))));
			UnityEngine.PlayerPrefs.SetInt(((Boo.Lang.Runtime.RuntimeServices.op_Addition(((object)MainGameScript.CurrentProfileIndex), "_EventNewGameStartedHaadEvent"))), (1));
			// Saving right away persists the flag, so CheckForState removes this trigger on later
			// loads of the profile.
			UnityEngine.PlayerPrefs.Save();
			yield return new UnityEngine.WaitForSeconds(0.1f);
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			yield break;
		}
	}
	public virtual void Main()
	{
	}
}
