/*
 * Plays a statue's cutscenes and records their outcome in PlayerPrefs. SetStatueId picks the
 * sprite frame and clears the sequence flag. StartAnim is run as a coroutine: it blinks, lifts,
 * flashes, flattens and hides the statue, spawns particles, writes a per-profile cleared flag and
 * ends through EnablePlayer. StartReturnIdolAnim runs a second sequence: it lays the sprite out
 * wide and flat, and its coroutine grows, narrows and flickers the statue, then writes an event
 * flag and hands control back. FixedUpdate watches AnimSeqInProgress to lock player movement while
 * a sequence runs, and to release it once when the sequence ends.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class HaabStatueScript : MonoBehaviour
{

	/// <summary>
	/// Picks the sprite frame (61 + id, so id 2 shows frame 62) and which PlayerPrefs key is
	/// written; only ids 1 to 4 write a key.
	/// </summary>
	public int statueId;

	/// <summary>
	/// Static, so every statue shares it; the instance that last called SetStatueId or
	/// StartReturnIdolAnim decides which sprite both coroutines recolor and swap.
	/// </summary>
	[NonSerialized]
	public static tk2dSprite statueSprite;

	public GameObject partcileObj;

	public bool AnimSeqInProgress;

	/// <summary>
	/// Value of AnimSeqInProgress at the previous physics step, kept so FixedUpdate can tell when
	/// the flag drops from true to false.
	/// </summary>
	public bool prevAnimSeqInProgress;

	public virtual void SetStatueId(int tmp)
	{
		statueId = tmp;
		statueSprite = ((tk2dSprite)GetComponent(typeof(tk2dSprite)));
		statueSprite.SetSprite((61 + statueId));
		AnimSeqInProgress = false;
	}

	public virtual void FixedUpdate()
	{

		// Movement is locked again on every physics step while the flag is set, so the lock holds
		// even if something else re-enables the player.
		if (AnimSeqInProgress == true)
		{
			PlayerScript.SetPlayerMovement(false);
		}

		// On the step where the flag drops to false, movement is restored exactly once.
		if (prevAnimSeqInProgress == true && AnimSeqInProgress == false)
		{
			PlayerScript.SetPlayerMovement(true);
		}

		prevAnimSeqInProgress = AnimSeqInProgress;
	}

	public virtual IEnumerator StartAnim(bool tmp)
	{
		AnimSeqInProgress = true;
		PlayerScript.SetPlayerMovement(false);
		yield return new WaitForSeconds(1);
		PlayerScript.SetPlayerMovement(false);
		MainGameScript.QueSound("SndSignificantItemFound");
		// Runs 17 passes (i = 0 to 16) of 0.05 s hidden and 0.05 s shown, about 1.7 s of blinking.
		for (int i = 0; i <= 16; i++)
		{
			gameObject.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.05f);
			gameObject.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.05f);
			PlayerScript.SetPlayerMovement(false);
		}
		PlayerScript.SetPlayerMovement(false);
		// Takes 71 steps of 0.05 units, lifting the statue about 3.55 units over roughly 2.1 s.
		for (int i = 0; i <= 70; i++)
		{
			Vector3 position = transform.position;
			position.y = transform.position.y + 0.05f;
			transform.position = position;
			yield return new WaitForSeconds(0.03f);
			PlayerScript.SetPlayerMovement(false);
		}
		PlayerScript.SetPlayerMovement(false);
		yield return new WaitForSeconds(1);
		PlayerScript.SetPlayerMovement(false);
		// Flips the red channel between 0 and 1 for 21 cycles and always ends at full red.
		for (int i = 0; i <= 20; i++)
		{
			Color darkColor = statueSprite.color;
			darkColor.r = 0;
			statueSprite.color = darkColor;
			yield return new WaitForSeconds(0.05f);
			PlayerScript.SetPlayerMovement(false);
			Color lightColor = statueSprite.color;
			lightColor.r = 1f;
			statueSprite.color = lightColor;
			yield return new WaitForSeconds(0.05f);
			PlayerScript.SetPlayerMovement(false);
		}
		PlayerScript.SetPlayerMovement(false);
		statueSprite.SetSprite(66);
		MainGameScript.QueSound("SndIdolBossFistSmash");
		// Thirteen steps of +40 widen the x scale by 520 in total.
		for (int i = 0; i <= 12; i++)
		{
			Vector3 scale = transform.localScale;
			scale.x = transform.localScale.x + 40;
			transform.localScale = scale;
			yield return new WaitForSeconds(0.02f);
			PlayerScript.SetPlayerMovement(false);
		}
		PlayerScript.SetPlayerMovement(false);
		yield return new WaitForSeconds(1);
		PlayerScript.SetPlayerMovement(false);
		// Flattens y in steps of 0.1 until it is no longer above zero; the renderer is then
		// hidden.
		while (transform.localScale.y > 0)
		{
			Vector3 scale = transform.localScale;
			scale.y = transform.localScale.y - 0.1f;
			transform.localScale = scale;
			yield return new WaitForSeconds(0.03f);
			PlayerScript.SetPlayerMovement(false);
		}
		gameObject.GetComponent< Renderer>().enabled = false;
		PlayerScript.SetPlayerMovement(false);
		for (int i = 0; i <= 12; i++)
		{
			PlayerScript.SetPlayerMovement(false);
			// Each of the 13 particles gets a random whole-number x offset of at most 20 units
			// either way.
			Instantiate(partcileObj, new Vector3((transform.position.x + -UnityEngine.Random.RandomRange(-20, 20)), transform.position.y, transform.position.z), Quaternion.identity);
		}
		PlayerScript.SetPlayerMovement(false);
		Debug.Log("Done....");
		PlayerScript.SetPlayerMovement(false);
		if (statueId == 1)
		{
			// The key is the current profile index joined with a suffix, so each profile keeps its
			// own flag.
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ClearedOutsideTemple1"));
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ClearedOutsideTemple1"), 1);
		}
		if (statueId == 2)
		{
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ClearedOutsideTemple2"));
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ClearedOutsideTemple2"), 1);
		}
		if (statueId == 3)
		{
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ClearedChallenge1"));
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ClearedChallenge1"), 1);
		}
		if (statueId == 4)
		{
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ClearedUnderGroundCave1"));
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ClearedUnderGroundCave1"), 1);
		}
		PlayerScript.SetPlayerMovement(false);
		PlayerPrefs.Save();
		Debug.Log("Before EnablePlayer()");
		// Clearing the flag here lets the next FixedUpdate hand movement back to the player.
		EnablePlayer();
	}

	public virtual void EnablePlayer()
	{
		Debug.Log("EnablePlayer()");
		AnimSeqInProgress = false;
	}

	/// <summary>
	/// Sets up the opening pose with frame 66, x scale 120 and y scale 0, so the statue is drawn
	/// but has no height. It is moved to z -1.1 and the coroutine runs from there.
	/// </summary>
	public virtual void StartReturnIdolAnim(int tmpId)
	{
		PlayerScript._cutSceneInProgress = true;
		statueSprite = ((tk2dSprite)GetComponent(typeof(tk2dSprite)));
		statueSprite.SetSprite(66);
		Vector3 wideScale = transform.localScale;
		wideScale.x = 120;
		transform.localScale = wideScale;
		Vector3 position = transform.localPosition;
		position.z = -1.1f;
		transform.localPosition = position;
		Vector3 flatScale = transform.localScale;
		flatScale.y = 0;
		transform.localScale = flatScale;
		gameObject.GetComponent<Renderer>().enabled = true;
		StartCoroutine(ReturnIdolAnimSection2(tmpId));
	}

	public virtual IEnumerator ReturnIdolAnimSection2(int tmpId)
	{
		float i = 0;
		PlayerScript._cutSceneInProgress = true;
		MainGameScript.ShakeScreen(35);
		// Seven bursts (i = 0 to 6), each jittered by up to 0.25 units, 0.1 s apart; the sound
		// plays on bursts 1, 3 and 6.
		for (i = 0; i <= 6; i += 1)
		{
			Instantiate(partcileObj, new Vector3(((transform.position.x + -UnityEngine.Random.RandomRange(-0.25f, 0.25f))), ((transform.position.y + -UnityEngine.Random.RandomRange(-0.25f, 0.25f))), transform.position.z), Quaternion.identity);

			if (i == 1 || i == 3 || i == 6)
			{
				MainGameScript.QueSound("SndSunBeam");
			}

			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.5f);

		yield return new WaitForSeconds(1);

		MainGameScript.QueSound("SndIdolBossFistSmash");

		// Sets the y scale directly to 0, 0.2, 0.4, 0.6 and 0.8.
		for (i = 0; i <= 4; i += 1)
		{
			Vector3 scale = transform.localScale;
			scale.y = i * 0.2f;
			transform.localScale = scale;

			yield return new WaitForSeconds(0.02f);
		}

		yield return new WaitForSeconds(1.5f);

		// Starting from 120, each step subtracts 3 (117, 114 … 3, 0), so the loop stops at 0.
		while (transform.localScale.x > 0.8f)
		{
			Vector3 scale = transform.localScale;
			scale.x = transform.localScale.x - 3f;
			transform.localScale = scale;
			yield return new WaitForSeconds(0.01f);
		}
		// Clamps the width back to 0.8 to match the height reached above.
		Vector3 finalScale = transform.localScale;
		finalScale.x = 0.8f;
		transform.localScale = finalScale;
		Instantiate(partcileObj, new Vector3(transform.position.x, transform.position.y, (transform.position.z - 1)), Quaternion.identity);

		MainGameScript.ShakeScreen(2);
		MainGameScript.QueSound("SndSecretFound");

		yield return new WaitForSeconds(1);

		
		// Alternates frame 66 with the statue's own frame 13 times and finishes on 61 + tmpId.
		for (i = 0; i <= 12; i += 1)
		{
			statueSprite.SetSprite(66);
			yield return new WaitForSeconds(0.02f);
			statueSprite.SetSprite((61 + tmpId));
			yield return new WaitForSeconds(0.02f);
		}
		if (tmpId == 1)
		{
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_EventClearedOutsideTemple1"));
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_EventClearedOutsideTemple1"), 1);
		}

		if (tmpId == 2)
		{
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_EventClearedOutsideTemple2"));
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_EventClearedOutsideTemple2"), 1);
		}
		if (tmpId == 3)
		{
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_EventClearedChallenge1"));
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_EventClearedChallenge1"), 1);
		}
		if (tmpId == 4)
		{
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_EventClearedUnderGroundCave1"));
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_EventClearedUnderGroundCave1"), 1);
		}
		PlayerPrefs.Save();
		yield return new WaitForSeconds(2.5f);
		AnimSeqInProgress = false;
		Debug.Log("---- StartReturnIdolAnim() : DONE");
		((MeshRenderer)GameObject.FindGameObjectWithTag("PlayerSprite").GetComponent(typeof(MeshRenderer))).enabled = true;
		PlayerScript._cutSceneInProgress = false;
		PlayerScript.SetPlayerMovement(true);
		yield return new WaitForSeconds(1f);
		// Flag and movement are set a second time after a further second.
		AnimSeqInProgress = false;
		PlayerScript.SetPlayerMovement(true);
		StatueGameMainScript.EnableFadeOutCinemaBars = true;
		BGMManagerScript.QueSong("BGM4");
	}

	public virtual void Main()
	{
	}
}
