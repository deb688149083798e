/*
 * Plays a timed, scripted ending scene, then waits for a button press to return to the title
 * screen. Start is a coroutine that launches other coroutines after fixed delays: the campfire
 * fade-in, the screen fade, the eye-opening timer, the campfire flicker-out and the credit roll.
 * These then run side by side. The eye timer leads into a fade-out, star emission and a background
 * scroll, which stops every tagged star and starts the tear and the thank-you text. When the text
 * arrives, theEnd fades in. Only after that chain sets didControllerMapperStartComplete does
 * Update poll input through InControlMapper, which Start initialised much earlier.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BadEndingScript : MonoBehaviour
{
	public InControlMapper inControlMapper;

	/// <summary>
	/// Gates Update: no input is read until ThankYouText sets this, about ten seconds after theEnd
	/// starts fading in.
	/// </summary>
	public bool didControllerMapperStartComplete;

	/// <summary>
	/// Rebuilt from scratch each time SetCreditRollText runs, because its first step assigns rather
	/// than appends.
	/// </summary>
	public string creditText;

	public GameObject creditRollTextObj;

	public tk2dSpriteAnimator anim;

	public GameObject campFireObj;

	public GameObject blackScreenMask;

	public GameObject starEmitter;

	public GameObject kStatueBkg;

	public GameObject tearSprite;

	public GameObject thankYouTextObj;

	/// <summary>
	/// Set once all tagged stars have been told to stop; exposed through GetStarMovementStatus.
	/// </summary>
	public bool starMovementStopped;

	public GameObject theEnd;

	/// <summary>
	/// Timeline in seconds from scene start: 0 sleeping pose, 2 flame fade-in, 4 screen fade-in
	/// plus eye timer, 7 input mapper init plus flicker timer, 11 credits and Steam_Events
	/// start-up.
	/// </summary>
	public virtual IEnumerator Start()
	{
		starMovementStopped = false;
		// Hides theEnd from the first frame so that FadeInTheEnd can later raise it from zero
		// alpha.
		Color theEndColor = theEnd.GetComponent<Renderer>().material.color;
		theEndColor.a = 0;
		theEnd.GetComponent<Renderer>().material.color = theEndColor;
		// The mask must be rendered for FadeIn and FadeOut to have any visible effect, since they
		// only change its alpha.
		blackScreenMask.GetComponent<Renderer>().enabled = true;
		campFireObj.GetComponent<Renderer>().enabled = false;
		anim.Play("Sleeping");
		yield return new WaitForSeconds(2f);
		StartCoroutine(FadeInFlame());
		yield return new WaitForSeconds(2f);
		StartCoroutine(FadeIn());
		StartCoroutine(OpenEyeAnimTimer());
		// The key is built from the stored profile index, so index 2 gives "2_BossRushComplete".
		// The value is then rewritten as the string "false". PlayerPrefs.GetInt returns 0 when the
		// index key is absent.
		PlayerPrefs.DeleteKey(PlayerPrefs.GetInt("currentProfileIndex") + "_BossRushComplete");
		PlayerPrefs.SetString(PlayerPrefs.GetInt("currentProfileIndex") + "_BossRushComplete", "false");
		didControllerMapperStartComplete = false;
		yield return new WaitForSeconds(3f);
		// The mapper is initialised here, well before the flag that lets Update call
		// InControlMapper.GetButtonDown. Input reads therefore never come before Init.
		inControlMapper = new InControlMapper();
		InControlMapper.Init();
		// FlickerOutCampfire waits 50 s itself, so the flame goes out at about 57 s.
		StartCoroutine(FlickerOutCampfire());
		yield return new WaitForSeconds(4f);
		StartCoroutine(SetCreditRollText());
		Steam_Events.StartUp();
	}

	public virtual void Update()
	{
		if (didControllerMapperStartComplete)
		{
			ScanForUserInput();
		}
	}

	public virtual IEnumerator SetCreditRollText()
	{
		// Inserted between sections to leave blank rows in the scrolling TextMesh.
		string lineBreak = "\n\n\n\n";
		creditText = "Sydney Hunter & the Curse";
		creditText += "\nof the Mayan Staff";
		creditText += lineBreak;
		creditText += "\nPRODUCER\n";
		creditText += "\nPierre Lanvin";
		creditText += lineBreak;
		creditText += "\nASSISTANT PRODUCER\n";
		creditText += "\nNed Carver";
		creditText += lineBreak;
		creditText += "\nSTORY\n";
		creditText += "\nPaul Whitby";
		creditText += "\nNed Carver";
		creditText += "\nPierre Lanvin";
		creditText += lineBreak;
		creditText += "\nPROGRAMMER\n";
		creditText += "\nNed Carver";
		creditText += lineBreak;
		creditText += "\nMUSIC & SFX\n";
		creditText += "\nSimon Hale";
		creditText += lineBreak;
		creditText += "\nART & ANIMATION\n";
		creditText += "\nDean Morrow";
		creditText += lineBreak;
		creditText += "\nADDITIONAL ART & ANIMATION\n";
		creditText += "\nNed Carver";
		creditText += "\nPierre Lanvin";
		creditText += "\nKazemori";
		creditText += "\nLou Bennett Jr.";
		creditText += lineBreak;
		creditText += "\nCHARACTER & ENEMY DESIGN\n";
		creditText += "\nPierre Lanvin";
		creditText += "\nNed Carver";
		creditText += "\nPaul Whitby";
		creditText += "\nTheo Lanvin";
		creditText += "\nOwen Carver";
		creditText += lineBreak;
		creditText += "\nLEVEL DESIGN\n";
		creditText += "\nPierre Lanvin";
		creditText += "\nNed Carver";
		creditText += lineBreak;
		creditText += "\nSHRINES OF PERIL STAFF\n";
		creditText += "\nPRODUCER\n";
		creditText += "\nPierre Lanvin";
		creditText += lineBreak;
		creditText += "\nIntellivision Coding & Music\n";
		creditText += "\nHector Ruiz";
		creditText += lineBreak;
		creditText += "\nCoin-op Mini Game Coding\n";
		creditText += "\nNed Carver";
		creditText += lineBreak;
		creditText += "\nGraphics\n";
		creditText += "\nDean Morrow";
		creditText += lineBreak;
		creditText += "CURSE OF THE MAYAN";
		creditText += "\nPLAY TESTERS\n";
		creditText += "\nPaul Whitby";
		creditText += "\nPierre Lanvin";
		creditText += "\nNed Carver";
		creditText += "\nLuc Beaumont";
		creditText += "\nTheo Lanvin";
		creditText += "\nOwen Carver";
		creditText += "\nRay Fulton";
		creditText += "\nTony Ferrante";
		creditText += "\nRuth Carver";
		creditText += "\nGlen Carver";
		creditText += "\nIvan Sorel";
		creditText += "\nRemi Gagne";
		creditText += "\nEric Lachance";
		creditText += "\nNina R.";
		creditText += "\nCraig Hollis";
		creditText += "\nWade Brennan";
		creditText += "\nDana Prescott";
		creditText += "\nTroy Lindell";
		creditText += lineBreak;
		creditText += "\nBOX ART\n";
		creditText += "\nAdam Kessler";
		creditText += "\nFelix Moreno";
		creditText += lineBreak;
		creditText += "\nMARKETING\n";
		creditText += "\nPaul Whitby";
		creditText += lineBreak;
		creditText += "\nTOOLS USED\n";
		creditText += "\nUnity";
		creditText += "\nTiled";
		creditText += "\nInControl";
		creditText += "\nPixel Studio";
		creditText += "\nGraphics Gale";
		creditText += lineBreak;
		creditText += "\nSPECIAL THANKS:\n";
		creditText += "\nAll Our Family & Friends";
		creditText += "\nVictor Amsel";
		creditText += "\nNintendo";
		creditText += "\nKenji Arakawa";
		creditText += "\nKyle Benton & Yacht Club";
		creditText += "\nGordon Pike";
		creditText += "\nRick Dalton";
		creditText += "\nPixel Nostalgia Show";
		creditText += "\nCurtis Fenn";
		creditText += "\nRIT Magic Center";
		creditText += "\nROC Game Dev Group";
		creditText += "\nGame On Expo";
		creditText += lineBreak;
		creditText += "\n(C) 2019\nPRIDALIA GAMES INC.\n(Montreal, Canada)";
		creditText += "\n\nBRIGHTFIELD STUDIO LLC.\n(Phoenix, AZ USA)";
		creditText += lineBreak;
		creditText += lineBreak;
		// The three extra breaks leave blank space below the final line as the roll moves up.
		creditText += lineBreak;
		((TextMesh)creditRollTextObj.GetComponent(typeof(TextMesh))).text = creditText;
		// Moves up 0.184 units every 0.035 s, about 5.3 units per second. Starting from y = 0, it
		// needs 1109 steps (204 / 0.184 rounded up), roughly 39 s plus frame overhead. The loop
		// stops once y passes 204.
		while (creditRollTextObj.transform.position.y <= 204f)
		{
			Vector3 position = creditRollTextObj.transform.position;
			position.y = position.y + 0.184f;
			creditRollTextObj.transform.position = position;
			yield return new WaitForSeconds(0.035f);
		}
	}

	public virtual void ScanForUserInput()
	{
		// Either mapped A/B button or the space key ends the scene.
		if (InControlMapper.GetButtonDown("A") || InControlMapper.GetButtonDown("B") || Input.GetKeyDown(KeyCode.Space))
		{
			Application.LoadLevel("TitleScreen");
		}
	}

	/// <summary>
	/// Started at 4 s, so the eyes open at about 58 s and close at 63 s. The screen fades to black
	/// from 64 s, the stars start at 67 s and the statue scroll at 77 s.
	/// </summary>
	public virtual IEnumerator OpenEyeAnimTimer()
	{
		yield return new WaitForSeconds(54f);
		anim.Play("SleepingAwake");
		yield return new WaitForSeconds(5f);
		anim.Play("Sleeping");
		yield return new WaitForSeconds(1f);
		StartCoroutine(FadeOut());
		yield return new WaitForSeconds(3f);
		((StarEmitterScript)starEmitter.GetComponent(typeof(StarEmitterScript))).StartEmitter();
		yield return new WaitForSeconds(10f);
		StartCoroutine(ScrollInKStatueBKG());
	}

	public virtual IEnumerator FlickerOutCampfire()
	{
		yield return new WaitForSeconds(50f);
		// i runs from 0 to 20, giving 21 on/off cycles of 0.08 s each, about 1.7 s of flicker that
		// ends with the renderer off.
		int i = 0;
		while (i <= 20)
		{
			campFireObj.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.04f);
			campFireObj.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.04f);
			i++;
		}
		campFireObj.GetComponent<Renderer>().enabled = false;
	}

	/// <summary>
	/// Alpha drops from 1 in steps of 0.05 every 0.075 s, about 20 steps or 1.5 s. The assignment
	/// after the loop pins alpha at exactly 0, whatever float drift leaves in i.
	/// </summary>
	public virtual IEnumerator FadeIn()
	{
		float i = 1;
		while (i > 0f)
		{
			Color color = blackScreenMask.GetComponent<Renderer>().material.color;
			color.a = i;
			blackScreenMask.GetComponent<Renderer>().material.color = color;
			yield return new WaitForSeconds(0.075f);
			i -= 0.05f;
		}
		Color finalColor = blackScreenMask.GetComponent<Renderer>().material.color;
		finalColor.a = 0;
		blackScreenMask.GetComponent<Renderer>().material.color = finalColor;
	}

	/// <summary>
	/// Mirror of FadeIn: alpha climbs toward 1 in the same steps and is then set to exactly 1.
	/// </summary>
	public virtual IEnumerator FadeOut()
	{
		float i = 0;
		while (i < 1f)
		{
			Color color = blackScreenMask.GetComponent<Renderer>().material.color;
			color.a = i;
			blackScreenMask.GetComponent<Renderer>().material.color = color;
			yield return new WaitForSeconds(0.075f);
			i += 0.05f;
		}
		Color finalColor = blackScreenMask.GetComponent<Renderer>().material.color;
		finalColor.a = 1;
		blackScreenMask.GetComponent<Renderer>().material.color = finalColor;
	}

	/// <summary>
	/// The first five passes (i from 0 to 4) flicker at 0.1 s per cycle and the remaining seven at
	/// 0.05 s, about 0.85 s in total, ending with the renderer on.
	/// </summary>
	public virtual IEnumerator FadeInFlame()
	{
		int i = 0;
		while (i < 12)
		{
			if (i <= 4)
			{
				campFireObj.GetComponent<Renderer>().enabled = false;
				yield return new WaitForSeconds(0.05f);
				campFireObj.GetComponent<Renderer>().enabled = true;
				yield return new WaitForSeconds(0.05f);
			}
			if (i > 4)
			{
				campFireObj.GetComponent<Renderer>().enabled = false;
				yield return new WaitForSeconds(0.025f);
				campFireObj.GetComponent<Renderer>().enabled = true;
				yield return new WaitForSeconds(0.025f);
			}
			Color color = campFireObj.GetComponent<Renderer>().material.color;
			color.a = i / 10;
			campFireObj.GetComponent<Renderer>().material.color = color;
			i++;
		}
	}

	public virtual bool GetStarMovementStatus()
	{
		return starMovementStopped;
	}

	public virtual IEnumerator ScrollInKStatueBKG()
	{
		// Rises 0.075 units every 0.025 s until y reaches 5.8.
		while (kStatueBkg.transform.position.y < 5.8f)
		{
			Vector3 position = kStatueBkg.transform.position;
			position.y = position.y + 0.075f;
			kStatueBkg.transform.position = position;
			yield return new WaitForSeconds(0.025f);
		}
		((StarEmitterScript)starEmitter.GetComponent(typeof(StarEmitterScript))).SetAllowEmitStatus(false);
		// WaitForSeconds always yields at least one frame, so stars spawned just before the
		// switch-off are present when the tag search runs.
		yield return new WaitForSeconds(0.01f);
		GameObject[] tmpStar = GameObject.FindGameObjectsWithTag("EndingCreditStarPrefab");
		for (int index = 0; index < tmpStar.Length; index++)
		{
			// Each object tagged EndingCreditStarPrefab must carry an EndingCreditStarScript, or
			// GetComponent returns null here.
			tmpStar[index].GetComponent<EndingCreditStarScript>().StopMoving();
		}
		starMovementStopped = true;
		yield return new WaitForSeconds(4f);
		StartCoroutine(StartCrying());
		StartCoroutine(ThankYouText());
	}

	public virtual IEnumerator StartCrying()
	{
		((tk2dSpriteAnimator)tearSprite.GetComponent(typeof(tk2dSpriteAnimator))).Play("TearStart");
		yield return new WaitForSeconds(3f);
		float i = 0;
		// i only counts the steps: about 30 decrements of 0.1 move the tear roughly 3 units down
		// over about 0.9 s. Then the splash animation plays.
		while (i >= -2.9f)
		{
			Vector3 position = tearSprite.transform.position;
			position.y = position.y - 0.1f;
			tearSprite.transform.position = position;
			yield return new WaitForSeconds(0.03f);
			i -= 0.1f;
		}
		((tk2dSpriteAnimator)tearSprite.GetComponent(typeof(tk2dSpriteAnimator))).Play("TearSplash");
	}

	public virtual IEnumerator ThankYouText()
	{
		// Climbs 0.095 units every 0.035 s until y passes 49. Only then do theEnd fade and the
		// input wait begin.
		while (thankYouTextObj.transform.position.y <= 49f)
		{
			Vector3 position = thankYouTextObj.transform.position;
			position.y = position.y + 0.095f;
			thankYouTextObj.transform.position = position;
			yield return new WaitForSeconds(0.035f);
		}
		StartCoroutine(FadeInTheEnd());
		// This 10 s wait overlaps FadeInTheEnd, so input opens about 2 s after the achievement
		// call.
		yield return new WaitForSeconds(10f);
		didControllerMapperStartComplete = true;
	}

	public virtual IEnumerator FadeInTheEnd()
	{
		// 20 steps of 0.05 every 0.25 s make this about a 5 s fade, slower than the mask fades.
		float i = 0;
		while (i < 1f)
		{
			Color color = theEnd.GetComponent<Renderer>().material.color;
			color.a = i;
			theEnd.GetComponent<Renderer>().material.color = color;
			yield return new WaitForSeconds(0.25f);
			i += 0.05f;
		}
		Color finalColor = theEnd.GetComponent<Renderer>().material.color;
		finalColor.a = 1;
		theEnd.GetComponent<Renderer>().material.color = finalColor;
		yield return new WaitForSeconds(3f);
		// Called 3 s after theEnd reaches full alpha, about 8 s after the fade begins.
		Steam_Events.UnlockAchive("IceIce");
	}

	public virtual void Main()
	{
		// Fetches the tk2dSpriteAnimator on this same GameObject and stores it in anim.
		anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}
}
