/*
 * Runs a debug menu that moves a cursor over 17 tagged entries and loads the scene tied to the
 * chosen entry. Start nearly stops game time and, outside the sopNewRound1 scene, pauses the
 * music. Each frame, Update starts a ScanForInput coroutine. In it, Up and Down wrap the index
 * between 1 and 17 and move the cursor through selectNameChrByIndex, and B loads a scene after
 * restoring time. Select, or B on entry 17, closes the menu. ShrinkWindow restores time and music
 * and shrinks the object, then DestroyWindow clears the pause flag and destroys it.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DebugMenuScript : MonoBehaviour
{
	public InControlMapper inControlMapper;

	public GameObject nameSelectorCursorLeftObj;

	/// <summary>
	/// Cursor index from 1 to 17. It matches the chrOrder of a tagged entry and picks what B does.
	/// </summary>
	public int currentNameChrIndex;

	public bool wasKey_A_UpDetected;

	public bool wasKey_B_UpDetected;

	/// <summary>
	/// Input is handled only while this is "Main". ShrinkWindow changes it, so later ScanForInput
	/// calls do nothing.
	/// </summary>
	public string mode;

	public AudioClip Snd_Menu_Move;

	public AudioClip Snd_Menu_Decision;

	public AudioClip Snd_Cancel;

	/// <summary>
	/// True in the sopNewRound1 scene. The music is then left alone, and sopPlayerScript's pause
	/// flag is cleared instead of PlayerScript's.
	/// </summary>
	public bool isSOPArcade;

	public virtual void Start()
	{
		mode = "Main";
		isSOPArcade = false;
		if (SceneIDScript._thisSceneFileName == "sopNewRound1")
		{
			isSOPArcade = true;
		}
		inControlMapper = new InControlMapper();
		currentNameChrIndex = 1;
		wasKey_A_UpDetected = true;
		wasKey_B_UpDetected = true;
		// Scaled WaitForSeconds would barely advance at this scale, so every path out of the menu
		// sets timeScale back to 1 before it waits or loads.
		Time.timeScale = 0.00001f;
		if (!isSOPArcade)
		{
			BGMManagerScript.PauseSong();
		}
	}

	public virtual void Update()
	{
		CheckForKeyUpRelease();
		// A new coroutine starts every frame. Most of them check input once and end at once; only
		// the close paths reach a wait.
		StartCoroutine(ScanForInput());
	}

	public virtual void CheckForKeyUpRelease()
	{
		// Releasing B sets the A flag and releasing A sets the B flag; neither flag is read in
		// this class.
		if (InControlMapper.GetButtonUp("B"))
		{
			wasKey_A_UpDetected = true;
		}
		if (InControlMapper.GetButtonUp("A"))
		{
			wasKey_B_UpDetected = true;
		}
	}

	public virtual IEnumerator ScanForInput()
	{
		if (mode == "Main")
		{
			if (InControlMapper.GetButtonDown("Up"))
			{
				// Up wraps, so 5 goes to 4 and 1 goes to 17. The move sound plays whether or not a
				// branch ran.
				if (currentNameChrIndex > 1)
				{
					currentNameChrIndex--;
					selectNameChrByIndex(currentNameChrIndex);
				}
				else if (currentNameChrIndex == 1)
				{
					currentNameChrIndex = 17;
					selectNameChrByIndex(currentNameChrIndex);
				}
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
			}
			if (InControlMapper.GetButtonDown("Down"))
			{
				// Down wraps, so 16 goes to 17 and 17 goes to 1.
				if (currentNameChrIndex < 17)
				{
					currentNameChrIndex++;
					selectNameChrByIndex(currentNameChrIndex);
				}
				else if (currentNameChrIndex == 17)
				{
					currentNameChrIndex = 1;
					selectNameChrByIndex(currentNameChrIndex);
				}
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
			}
			if (InControlMapper.GetButtonDown("Select"))
			{
				// ShrinkWindow runs up to its first yield at once and sets timeScale to 1. The 0.3
				// s wait therefore runs in normal time and covers the three 0.03 s shrink steps
				// before DestroyWindow.
				StartCoroutine(ShrinkWindow());
				yield return new WaitForSeconds(0.3f);
				StartCoroutine(DestroyWindow());
			}
			// B confirms the current entry. Entries 1 to 15 restore normal time and load their
			// named scene.
			if (InControlMapper.GetButtonDown("B"))
			{
				if (currentNameChrIndex == 1)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("Temple1-1");
				}
				if (currentNameChrIndex == 2)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("Temple1-2");
				}
				if (currentNameChrIndex == 3)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("Temple2");
				}
				if (currentNameChrIndex == 4)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("Temple3");
				}
				if (currentNameChrIndex == 5)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("Temple4");
				}
				if (currentNameChrIndex == 6)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("Temple5");
				}
				if (currentNameChrIndex == 7)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("Temple6");
				}
				if (currentNameChrIndex == 8)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("OutsideTemple1");
				}
				if (currentNameChrIndex == 9)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("OutsideTemple2");
				}
				if (currentNameChrIndex == 10)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("UnderGroundCave1");
				}
				if (currentNameChrIndex == 11)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("IdolCave");
				}
				if (currentNameChrIndex == 12)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("Challenge1");
				}
				if (currentNameChrIndex == 13)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("SkyPortal");
				}
				if (currentNameChrIndex == 14)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("sopBootUp");
				}
				if (currentNameChrIndex == 15)
				{
					Time.timeScale = 1f;
					Application.LoadLevel("EndingScene1");
				}
				if (currentNameChrIndex == 16)
				{
					// Entry 16 also sets the all-calendars cheat and stops player movement before
					// loading StatueRoom.
					MainGameScript.ForceAllCalendarFoundCheat();
					PlayerScript.SetPlayerMovement(false);
					Time.timeScale = 1f;
					Application.LoadLevel("StatueRoom");
				}
				if (currentNameChrIndex == 17)
				{
					// Entry 17 closes the menu the same way Select does.
					StartCoroutine(ShrinkWindow());
					yield return new WaitForSeconds(0.3f);
					StartCoroutine(DestroyWindow());
				}
			}
		}
	}

	/// <summary>
	/// In demo builds, greys the entries with chrOrder 2 and 3 by setting red, green and blue to
	/// 0.5 one at a time. Alpha is kept.
	/// </summary>
	public virtual void SetPauseMenuTextColors()
	{
		if (MainGameScript.isDemoBuild)
		{
			int num = 0;
			GameObject[] array = GameObject.FindGameObjectsWithTag("NameEntryChr");
			int length = array.Length;
			while (num < length)
			{
				if (array[num].GetComponent<NameEntryChrScript>().chrOrder == 2)
				{
					Color color = ((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color;
					color.r = 0.5f;
					((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color = color;
					Color color2 = ((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color;
					color2.g = 0.5f;
					((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color = color2;
					Color color3 = ((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color;
					color3.b = 0.5f;
					((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color = color3;
				}
				if (array[num].GetComponent<NameEntryChrScript>().chrOrder == 3)
				{
					Color color4 = ((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color;
					color4.r = 0.5f;
					((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color = color4;
					Color color5 = ((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color;
					color5.g = 0.5f;
					((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color = color5;
					Color color6 = ((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color;
					color6.b = 0.5f;
					((TextMesh)array[num].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color = color6;
				}
				num++;
			}
		}
	}

	/// <summary>
	/// Scans every NameEntryChr object and places the cursor 0.3 left of and 0.3 below the entry
	/// whose chrOrder equals tmpIndex. An entry at (2, 1) puts the cursor at (1.7, 0.7). With no
	/// match the cursor stays put; with duplicates the last one found wins.
	/// </summary>
	public virtual void selectNameChrByIndex(int tmpIndex)
	{
		int num = 0;
		GameObject[] array = GameObject.FindGameObjectsWithTag("NameEntryChr");
		int length = array.Length;
		while (num < length)
		{
			if (array[num].GetComponent<NameEntryChrScript>().chrOrder == tmpIndex)
			{
				float num2 = array[num].GetComponent<NameEntryChrScript>().ChrPosX + -0.3f;
				Vector3 position = nameSelectorCursorLeftObj.transform.position;
				float num3 = position.x = num2;
				Vector3 vector = nameSelectorCursorLeftObj.transform.position = position;
				float num4 = array[num].GetComponent<NameEntryChrScript>().ChrPosY - 0.3f;
				Vector3 position2 = nameSelectorCursorLeftObj.transform.position;
				float num5 = position2.y = num4;
				Vector3 vector2 = nameSelectorCursorLeftObj.transform.position = position2;
			}
			num++;
		}
	}

	/// <summary>
	/// Leaves "Main" mode so input stops, and restores time and, outside sopNewRound1, the music.
	/// Over three 0.03 s steps it cuts the x scale by 0.5 and the z scale by 0.2 each time, 1.5 and
	/// 0.6 in total. Finally it sets the z position to 9999.
	/// </summary>
	public virtual IEnumerator ShrinkWindow()
	{
		int num = 0;
		mode = "Shink";
		Time.timeScale = 1f;
		if (!isSOPArcade)
		{
			BGMManagerScript.UnpauseSong();
		}
		num = 0;
		while (num < 3)
		{
			float x = base.transform.localScale.x - 0.5f;
			Vector3 localScale = base.transform.localScale;
			float num2 = localScale.x = x;
			Vector3 vector = base.transform.localScale = localScale;
			float z = base.transform.localScale.z - 0.2f;
			Vector3 localScale2 = base.transform.localScale;
			float num3 = localScale2.z = z;
			Vector3 vector2 = base.transform.localScale = localScale2;
			yield return new WaitForSeconds(0.03f);
			num++;
		}
		float z2 = 9999f;
		Vector3 position = base.transform.position;
		float num4 = position.z = z2;
		Vector3 vector3 = base.transform.position = position;
	}

	/// <summary>
	/// Clears the pause flag of the player script that fits the scene, waits 0.1 s of scaled time,
	/// then destroys the menu object, which also ends its running coroutines.
	/// </summary>
	public virtual IEnumerator DestroyWindow()
	{
		if (!isSOPArcade)
		{
			PlayerScript.gamePaused = false;
		}
		else
		{
			sopPlayerScript.gamePaused = false;
		}
		yield return new WaitForSeconds(0.1f);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public virtual void Main()
	{
	}
}
