/*
 * A skippable boot screen styled as a machine self-test that ends by loading sopTitleScene. Start
 * clears the three labels and launches RandomChars, which hands off to RamCheck, which hands off
 * to RomCheck. The stages therefore run strictly in that order, and each one resets the shared
 * checkCounter. Update polls for A or B every frame and loads the title scene immediately, cutting
 * the chain short.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class sopBootUpScript : MonoBehaviour
{
	public DummyWiiUGameController ControllerInput;

	public DummyWiiUGamePadButton WiiUGamePadButton;

	[NonSerialized]
	public static InControlMapper inControlMapper;

	public GameObject txt1;

	public GameObject txt2;

	public GameObject txt3;

	public int checkCounter;

	public Vector3 txt1origPos;

	public Vector3 txt2origPos;

	public int tmpX;

	public int tmpY;

	public virtual void Awake()
	{
		// The mapper instance is kept in a static field, created in Awake before Start calls
		// InControlMapper.Init.
		inControlMapper = new InControlMapper();
	}

	public virtual void Start()
	{
		InControlMapper.Init();
		((TextMesh)txt1.GetComponent(typeof(TextMesh))).text = string.Empty;
		((TextMesh)txt2.GetComponent(typeof(TextMesh))).text = string.Empty;
		((TextMesh)txt3.GetComponent(typeof(TextMesh))).text = string.Empty;
		txt1origPos = txt1.transform.position;
		txt2origPos = txt2.transform.position;
		StartCoroutine(RandomChars());
	}

	public virtual void Update()
	{
		CheckForPlayerInput();
	}

	public virtual void CheckForPlayerInput()
	{
		if (InControlMapper.GetButtonDown("A") || InControlMapper.GetButtonDown("B"))
		{
			Debug.Log("Player Skipped sop Boot Animation.");
			Application.LoadLevel("sopTitleScene");
		}
	}

	public virtual IEnumerator RandomChars()
	{
		checkCounter = 32;
		// Character codes 32 through 120 give 89 rounds of scattered glyphs. Both labels show the
		// same character at integer positions, with x from -200 to 199 and y from 50 to 339.
		while (checkCounter <= 120)
		{
			tmpX = UnityEngine.Random.Range(-200, 200);
			tmpY = UnityEngine.Random.Range(50, 340);
			((TextMesh)txt1.GetComponent(typeof(TextMesh))).text = Convert.ToChar(checkCounter).ToString();
			txt1.transform.position = new Vector3(tmpX, tmpY, txt1origPos.z);
			tmpX = UnityEngine.Random.Range(-200, 200);
			tmpY = UnityEngine.Random.Range(50, 340);
			((TextMesh)txt2.GetComponent(typeof(TextMesh))).text = Convert.ToChar(checkCounter).ToString();
			txt2.transform.position = new Vector3(tmpX, tmpY, txt1origPos.z);
			yield return new WaitForSeconds(0.03f);
			checkCounter++;
		}
		StartCoroutine(RamCheck());
	}

	public virtual IEnumerator RamCheck()
	{
		checkCounter = 0;
		((TextMesh)txt1.GetComponent(typeof(TextMesh))).text = string.Empty;
		((TextMesh)txt2.GetComponent(typeof(TextMesh))).text = string.Empty;
		txt1.transform.position = txt1origPos;
		txt2.transform.position = txt2origPos;
		checkCounter = 0;
		// Counts from 0 to 4064 in steps of 32, 128 updates, then leaves the loop at 4096, which
		// is the number shown with OK.
		while (checkCounter < 4096)
		{
			((TextMesh)txt1.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("RAM CHECK : ", checkCounter.ToString());
			yield return new WaitForSeconds(0.01f);
			checkCounter += 32;
		}
		yield return new WaitForSeconds(0.25f);
		((TextMesh)txt1.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("RAM CHECK : ", checkCounter.ToString()), " OK");
		StartCoroutine(RomCheck());
	}

	public virtual IEnumerator RomCheck()
	{
		checkCounter = 0;
		// Counts from 0 to 8128 in steps of 64, also 128 updates, and ends at 8192 for the OK
		// line. Each update waits at least 0.01 s, so the pace depends on frame rate.
		while (checkCounter < 8192)
		{
			((TextMesh)txt2.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("ROM CHECK : ", checkCounter.ToString());
			yield return new WaitForSeconds(0.01f);
			checkCounter += 64;
		}
		yield return new WaitForSeconds(0.25f);
		((TextMesh)txt2.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("ROM CHECK : ", checkCounter.ToString()), " OK");
		yield return new WaitForSeconds(0.25f);
		((TextMesh)txt3.GetComponent(typeof(TextMesh))).text = "SYSTEM VALIDATION\nIN PROGRESS";
		yield return new WaitForSeconds(2f);
		((TextMesh)txt3.GetComponent(typeof(TextMesh))).text = "SYSTEM VALIDATION\nOK";
		yield return new WaitForSeconds(2f);
		((TextMesh)txt3.GetComponent(typeof(TextMesh))).text = "STARTING GAME";
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("sopTitleScene");
	}

	public virtual void Main()
	{
	}
}
