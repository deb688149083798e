using UnityEngine;
using System.Collections;

public partial class GoodEndingScene1Script : MonoBehaviour {

	// A second credits roll (SetCreditRollText of GoodEndingScene1Script.CreditRoll.cs with other names) under a second Start; the scene set-up Start is in GoodEndingScene1Script.cs.
#if ORIGINAL_DUPLICATE
	public IEnumerator Start() {
		GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = new Vector3(7.2f, 380f, -30.87f);

		// Each axis is written back separately. That works because a transform's position and
		// scale return copies, so a change only takes effect once the vector is reassigned.
		Vector3 textPosition = scrollingText.transform.position;
		textPosition.x = 17;
		scrollingText.transform.position = textPosition;
		textPosition = scrollingText.transform.position;
		textPosition.y = 366;
		scrollingText.transform.position = textPosition;

		Vector3 textScale = scrollingText.transform.localScale;
		textScale.x = 0.22f;
		scrollingText.transform.localScale = textScale;
		textScale = scrollingText.transform.localScale;
		textScale.y = 0.22f;
		scrollingText.transform.localScale = textScale;
		textScale = scrollingText.transform.localScale;
		textScale.z = 0.22f;
		scrollingText.transform.localScale = textScale;

		// The fade runs as its own coroutine so the two-second wait below overlaps it instead of
		// following it.
		StartCoroutine(FadeIn());

		yield return new WaitForSeconds(2f);

		((TextMesh)scrollingText.GetComponent(typeof(TextMesh))).GetComponent<Renderer>().enabled = true;

		string spacer = "\n\n\n\n";
		creditText = "Sydney Hunter & the Curse";
		creditText += "\nof the Mayan Staff";
		creditText += spacer;
		creditText += "\nPRODUCER\n";
		creditText += "\nPierre Lavoie";
		creditText += spacer;
		creditText += "\nASSISTANT PRODUCER\n";
		creditText += "\nDan Whitfield";
		creditText += spacer;
		creditText += "\nSTORY\n";
		creditText += "\nMark Henley";
		creditText += "\nDan Whitfield";
		creditText += "\nPierre Lavoie";
		creditText += spacer;
		creditText += "\nPROGRAMMER\n";
		creditText += "\nDan Whitfield";
		creditText += spacer;
		creditText += "\nMUSIC & SFX\n";
		creditText += "\nColin Reyes";
		creditText += spacer;
		creditText += "\nART & ANIMATION\n";
		creditText += "\nOwen Brandt";
		creditText += spacer;
		creditText += "\nADDITIONAL ART & ANIMATION\n";
		creditText += "\nDan Whitfield";
		creditText += "\nPierre Lavoie";
		creditText += "\nKitsunebi";
		creditText += "\nFrank Delmonte";
		creditText += spacer;
		creditText += "\nCHARACTER & ENEMY DESIGN\n";
		creditText += "\nPierre Lavoie";
		creditText += "\nDan Whitfield";
		creditText += "\nMark Henley";
		creditText += "\nHugo Lavoie";
		creditText += "\nTyler Whitfield";
		creditText += spacer;
		creditText += "\nLEVEL DESIGN\n";
		creditText += "\nPierre Lavoie";
		creditText += "\nDan Whitfield";
		creditText += spacer;
		creditText += "\nSHRINES OF PERIL STAFF\n";
		creditText += "\nPRODUCER\n";
		creditText += "\nPierre Lavoie";
		creditText += spacer;
		creditText += "\nIntellivision Coding & Music\n";
		creditText += "\nVictor Mendes";
		creditText += spacer;
		creditText += "\nCoin-op Mini Game Coding\n";
		creditText += "\nDan Whitfield";
		creditText += spacer;
		creditText += "\nGraphics\n";
		creditText += "\nOwen Brandt";
		creditText += spacer;
		creditText += "CURSE OF THE MAYAN";
		creditText += "\nPLAY TESTERS\n";
		creditText += "\nMark Henley";
		creditText += "\nPierre Lavoie";
		creditText += "\nDan Whitfield";
		creditText += "\nLuc Beaulieu";
		creditText += "\nHugo Lavoie";
		creditText += "\nTyler Whitfield";
		creditText += "\nNeil Carver";
		creditText += "\nPaul Ferrante";
		creditText += "\nDiane Whitfield";
		creditText += "\nGreg Whitfield";
		creditText += "\nSam Kowal";
		creditText += "\nEric Tanguay";
		creditText += "\nSimon Gagnon";
		creditText += "\nNora V.";
		creditText += "\nRyan Holt";
		creditText += "\nKevin Price";
		creditText += "\nMegan Ross";
		creditText += "\nCody Barnes";
		creditText += spacer;
		creditText += "\nBOX ART\n";
		creditText += "\nAdam Kerr";
		creditText += "\nRafael Ortiz";
		creditText += spacer;
		creditText += "\nMARKETING\n";
		creditText += "\nMark Henley";
		creditText += spacer;
		creditText += "\nTOOLS USED\n";
		creditText += "\nUnity";
		creditText += "\nTiled";
		creditText += "\nInControl";
		creditText += "\nPixel Studio";
		creditText += "\nGraphics Gale";
		creditText += spacer;
		creditText += "\nSPECIAL THANKS:\n";
		creditText += "\nAll Our Family & Friends";
		creditText += "\nRalph Baer";
		creditText += "\nNintendo";
		creditText += "\nShigeru Miyamoto";
		creditText += "\nSean Velasco & Yacht Club";
		creditText += "\nEdmund McMillen";
		creditText += "\nTommy Referenes";
		creditText += "\nHappy Console Gamer";
		creditText += "\nJason Reed";
		creditText += "\nRIT Magic Center";
		creditText += "\nROC Game Dev Group";
		creditText += "\nGame On Expo";
		creditText += spacer;
		creditText += "\n(C) 2019\nPIXELFORGE STUDIOS CORP.\n(Riverton, Northland)";
		creditText += "\n\nTANGLEWOOD INTERACTIVE CO.\n(Maple Falls, Westland)";
		creditText += spacer;
		creditText += "\nThank you for playing!";
		creditText += spacer;
		creditText += spacer;

		((TextMesh)scrollingText.GetComponent(typeof(TextMesh))).text = creditText;

		// The background sequence starts only once the credit text is set, and it then runs in
		// parallel with the scroll loop below.
		StartCoroutine(StartBoss1BKGSeq());

		// The credits scroll from y 366 to just past 615, 0.145 units every 0.035 s. That is about
		// 1,717 steps, or roughly 60 s, plus frame overshoot, since WaitForSeconds resumes on the
		// first frame after the delay.
		while (scrollingText.transform.position.y <= 615) {
			Vector3 scrollPosition = scrollingText.transform.position;
			scrollPosition.y = scrollingText.transform.position.y + 0.145f;
			scrollingText.transform.position = scrollPosition;
			yield return new WaitForSeconds(0.035f);
		}
	}
#endif

	public IEnumerator StartBoss1BKGSeq() {
		yield return new WaitForSeconds(4f);

		// The alpha drops by 0.2 every 0.25 s. From a fully opaque 1.0 that takes five steps,
		// about 1.25 s. Float rounding can leave a tiny positive or negative value.
		while (bossBkg1Mask.GetComponent<Renderer>().material.color.a > 0) {
			float alpha = bossBkg1Mask.GetComponent<Renderer>().material.color.a - 0.2f;
			Color fadingColor = bossBkg1Mask.GetComponent<Renderer>().material.color;
			fadingColor.a = alpha;
			bossBkg1Mask.GetComponent<Renderer>().material.color = fadingColor;
			yield return new WaitForSeconds(0.25f);
		}
		// This forces alpha to exactly 0, so float rounding from the loop above leaves no faint or
		// negative remainder.
		Color maskColor = bossBkg1Mask.GetComponent<Renderer>().material.color;
		maskColor.a = 0;
		bossBkg1Mask.GetComponent<Renderer>().material.color = maskColor;

		// The sprite slides right 0.2 units every 0.03 s until it reaches x = -3, which is the
		// point the back-and-forth loop below starts from.
		while (bossBkg1Sprite.transform.position.x < -3) {
			Vector3 enterPosition = bossBkg1Sprite.transform.position;
			enterPosition.x = bossBkg1Sprite.transform.position.x + 0.2f;
			bossBkg1Sprite.transform.position = enterPosition;
			yield return new WaitForSeconds(0.03f);
		}

		// Passes 0 through 5 give six round trips. Each leg covers 4 units in 0.2 steps, about 20
		// steps or 0.6 s, so the whole loop lasts roughly 7 s.
		for (int pass = 0; pass <= 5; pass++) {
			// These fire partway through the passes, so the heart animation and the boss fade
			// overlap the remaining slides rather than following them.
			if (pass == 4) StartCoroutine(FadeOutBoss1());
			if (pass == 1) StartCoroutine(SmallHeartAnim());

			Quaternion flippedRotation = bossBkg1Sprite.transform.rotation;
			flippedRotation.x = 180;
			bossBkg1Sprite.transform.rotation = flippedRotation;
			flippedRotation = bossBkg1Sprite.transform.rotation;
			flippedRotation.y = 180;
			bossBkg1Sprite.transform.rotation = flippedRotation;

			// The z of -19 on the leftward leg differs from -21 on the rightward leg below, so the
			// sprite's depth changes with its direction of travel.
			while (bossBkg1Sprite.transform.position.x > -7) {
				Vector3 backPosition = bossBkg1Sprite.transform.position;
				backPosition.z = -19;
				bossBkg1Sprite.transform.position = backPosition;
				backPosition = bossBkg1Sprite.transform.position;
				backPosition.x = bossBkg1Sprite.transform.position.x - 0.2f;
				bossBkg1Sprite.transform.position = backPosition;
				yield return new WaitForSeconds(0.03f);
			}

			Quaternion normalRotation = bossBkg1Sprite.transform.rotation;
			normalRotation.y = 0;
			bossBkg1Sprite.transform.rotation = normalRotation;
			normalRotation = bossBkg1Sprite.transform.rotation;
			normalRotation.x = 0;
			bossBkg1Sprite.transform.rotation = normalRotation;

			while (bossBkg1Sprite.transform.position.x < -3) {
				Vector3 forthPosition = bossBkg1Sprite.transform.position;
				forthPosition.z = -21;
				bossBkg1Sprite.transform.position = forthPosition;
				forthPosition = bossBkg1Sprite.transform.position;
				forthPosition.x = bossBkg1Sprite.transform.position.x + 0.2f;
				bossBkg1Sprite.transform.position = forthPosition;
				yield return new WaitForSeconds(0.03f);
			}
		}

		yield return new WaitForSeconds(1f);

		// Parking every piece of this background at x = 999 moves it out of view without
		// destroying it, so the next sequence can start cleanly.
		Vector3 hiddenPosition = bossBkg1.transform.position;
		hiddenPosition.x = 999;
		bossBkg1.transform.position = hiddenPosition;
		hiddenPosition = bossBkg1Mask.transform.position;
		hiddenPosition.x = 999;
		bossBkg1Mask.transform.position = hiddenPosition;
		hiddenPosition = bossBkg1Sprite.transform.position;
		hiddenPosition.x = 999;
		bossBkg1Sprite.transform.position = hiddenPosition;
		hiddenPosition = smallHeartSprite.transform.position;
		hiddenPosition.x = 999;
		smallHeartSprite.transform.position = hiddenPosition;

		// This is only chained here, after everything is hidden, so the second background never
		// overlaps the first.
		StartCoroutine(StartBoss2BKGSeq());
	}
}
