/*
 * Plays the good-ending cutscene as a chain of Unity coroutines. Each stage times its steps with
 * WaitForSeconds and hands off to the next with StartCoroutine. SmallKTurnAround leads into the
 * small-K teleport and then the story text scroll. The scroll records a start time for Lerp and
 * raises shouldLerp. StartEndStoryTextScrollpart2 fades out into the plane escape, then the flying
 * sequence, then the credit text. FadeIn and FadeOut both write the alpha of the same
 * blackScreenMask material, and randX, randY and i are shared class fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
#pragma warning disable 219
#pragma warning disable 114

public partial class GoodEndingScene1Script : UnityEngine.MonoBehaviour{
	public virtual IEnumerator TeleportSmallKHide() {
		GetComponent<UnityEngine.AudioSource>().PlayOneShot(Snd_6SecRumble);
		int i = 0;
		// The loop runs 31 passes. Each pass nudges the sprite right 0.3 and back over 0.12s and
		// spawns one sparkle, so the shaking lasts about 3.7s.
		while (i <= 30) {
			float x = SmallKSprite.transform.position.x + 0.3f;
			UnityEngine.Vector3 y = SmallKSprite.transform.position;
			y.x = x;
			SmallKSprite.transform.position = y;
			yield return new UnityEngine.WaitForSeconds(0.06f);
			x = SmallKSprite.transform.position.x - 0.3f;
			y = SmallKSprite.transform.position;
			y.x = x;
			SmallKSprite.transform.position = y;
			yield return new UnityEngine.WaitForSeconds(0.06f);
			// Both arguments are ints, so the integer overload is used and the maximum is
			// exclusive. The sparkle offset is therefore -1..2 horizontally and -2..1 vertically.
			randX = UnityEngine.Random.Range(- 1, 3);
			randY = UnityEngine.Random.Range(- 2, 2);
			UnityEngine.Object.Instantiate(MagicSparkle, new UnityEngine.Vector3(SmallKSprite.transform.position.x + randX, SmallKSprite.transform.position.y + randY, -12), UnityEngine.Quaternion.identity);
			i += 1;
		}
		i = 0;
		// There are 13 blink passes of 0.08s each. Every pass ends with the renderer disabled, so
		// the sprite is left hidden.
		while (i <= 12) {
			SmallKSprite.GetComponent<UnityEngine.Renderer>().enabled = true;
			yield return new UnityEngine.WaitForSeconds(0.04f);
			SmallKSprite.GetComponent<UnityEngine.Renderer>().enabled = false;
			yield return new UnityEngine.WaitForSeconds(0.04f);
			i += 1;
		}
		// The closing sound and sparkle appear where the sprite was, now that it is invisible.
		GetComponent<UnityEngine.AudioSource>().PlayOneShot(collectSound);
		UnityEngine.Object.Instantiate(MagicSparkle, new UnityEngine.Vector3(SmallKSprite.transform.position.x, SmallKSprite.transform.position.y, -12), UnityEngine.Quaternion.identity);
	}
	
	/// <summary>
	/// Works like TeleportSmallKHide, but the blink order is reversed: each pass ends with the
	/// renderer enabled, so the sprite is left visible. The caller hides it first. The whole show
	/// takes about 1 + 9×0.12 + 9×0.08 ≈ 2.8s.
	/// </summary>
	public virtual IEnumerator TeleportSydneyShow() {
		UnityEngine.Debug.Log("TeleportSydneyShow() started.");
		yield return new UnityEngine.WaitForSeconds(1);
		int i = 0;
		while (i <= 8) {
			float x = SydneySprite.transform.position.x + 0.3f;
			UnityEngine.Vector3 y = SydneySprite.transform.position;
			y.x = x;
			SydneySprite.transform.position = y;
			yield return new UnityEngine.WaitForSeconds(0.06f);
			x = SydneySprite.transform.position.x - 0.3f;
			y = SydneySprite.transform.position;
			y.x = x;
			SydneySprite.transform.position = y;
			yield return new UnityEngine.WaitForSeconds(0.06f);
			randX = UnityEngine.Random.Range(- 1, 3);
			randY = UnityEngine.Random.Range(- 2, 2);
			UnityEngine.Object.Instantiate(MagicSparkle, new UnityEngine.Vector3(SydneySprite.transform.position.x + randX, SydneySprite.transform.position.y + randY, -12), UnityEngine.Quaternion.identity);
			i += 1;
		}
		i = 0;
		while (i <= 8) {
			SydneySprite.GetComponent<UnityEngine.Renderer>().enabled = false;
			yield return new UnityEngine.WaitForSeconds(0.04f);
			SydneySprite.GetComponent<UnityEngine.Renderer>().enabled = true;
			yield return new UnityEngine.WaitForSeconds(0.04f);
			i += 1;
		}
		UnityEngine.Object.Instantiate(MagicSparkle, new UnityEngine.Vector3(SydneySprite.transform.position.x, SydneySprite.transform.position.y, -12), UnityEngine.Quaternion.identity);
	}
	
	/// <summary>
	/// Each wait measures from the previous step. TeleportSmallKHide needs about 31×0.12 + 13×0.08
	/// ≈ 4.8s, so the 6s pause before the text scroll lets the teleport finish first.
	/// </summary>
	public virtual IEnumerator SmallKTurnAround() {
		UnityEngine.Debug.Log("SmallKTurnAround() started.");
		smallKanim.Play("SmallKTurnAroundEnding");
		yield return new UnityEngine.WaitForSeconds(0.2f);
		// The bird is shifted 0.9 left once the turn animation has had 0.2s to start.
		float a = Bird.transform.position.x - 0.9f;
		UnityEngine.Vector3 b = Bird.transform.position;
		b.x = a;
		Bird.transform.position = b;
		yield return new UnityEngine.WaitForSeconds(2.5f);
		StartCoroutine(BirdFlyAwayFromSmallK());
		yield return new UnityEngine.WaitForSeconds(0.75f);
		smallKanim.Play("SmallKTurnRaiseArm");
		yield return new UnityEngine.WaitForSeconds(2.0f);
		StartCoroutine(FadeVolume());
		yield return new UnityEngine.WaitForSeconds(3.0f);
		StartCoroutine(TeleportSmallKHide());
		yield return new UnityEngine.WaitForSeconds(6.0f);
		StartCoroutine(StartEndStoryTextScroll());
	}
	
	public virtual IEnumerator SunGodFlyAway() {
		UnityEngine.Debug.Log("SunGodFlyAway() started.");
		int i = 0;
		// Only z is changed here, to -3, before the rise begins.
		float a = -3f;
		UnityEngine.Vector3 b = SunGodProp.transform.position;
		b.z = a;
		SunGodProp.transform.position = b;
		GetComponent<UnityEngine.AudioSource>().PlayOneShot(SndGhostHit);
		i = 0;
		while (i <= 50) {
			// The step grows with i (0.025×i). Over i = 0..50 the prop climbs 0.025×1275 ≈ 31.9
			// units in about 1.5s, speeding up as it goes.
			float g = SunGodProp.transform.position.y + 0.1f*i/4;
			UnityEngine.Vector3 r = SunGodProp.transform.position;
			r.y = g;
			SunGodProp.transform.position = r;
			yield return new UnityEngine.WaitForSeconds(0.03f);
			i += 1;
		}
		// The prop is hidden once it has risen, and only then is the dialogue queued.
		SunGodProp.GetComponent<UnityEngine.Renderer>().enabled = false;
		DialogueScript.QueD(92);
	}
	
	public virtual IEnumerator StartEndStoryTextScroll() {
		BGMManagerScript.QueSong("StopSong");
		yield return new UnityEngine.WaitForSeconds(0.5f);
		// The global listener volume is set back to 1 before the ending song, so earlier volume
		// changes do not carry over.
		UnityEngine.AudioListener.volume = 1;
		BGMManagerScript.QueSong("GoodEndingSong");
		((StarEmitterScript)(starEmitter.GetComponent(typeof(StarEmitterScript)))).StartEmitter();
		yield return new UnityEngine.WaitForSeconds(0.5f);
		// This i is the class field, not a local, so other coroutines using the field share it.
		i = 0;
		while (i <= 75) {
			// The camera step is 0.05×i. Over i = 0..75 the camera rises 0.05×2850 = 142.5 units
			// in about 2.3s. The tagged camera is looked up three times per step.
			float r = UnityEngine.GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 0.1f*i/2;
			UnityEngine.Vector3 v = UnityEngine.GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
			v.y = r;
			UnityEngine.GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = v;
			yield return new UnityEngine.WaitForSeconds(0.03f);
			i += 1;
		}
		scrollingText.GetComponent<UnityEngine.Renderer>().enabled = true;
		string storyText = null;string lineBreak = null;
		// The triple newline separates paragraphs. Each appended line also begins with its own
		// newline.
		lineBreak = "\n\n\n";
		storyText = "The Curse of the Maya has been broken, the  ";
		storyText += "\nHaab Calendar is now restored thanks to Sydney.  ";
		storyText += lineBreak;
		storyText += "\nKukulkan has been set free to continue his centuries ";
		storyText += "\nold search for his long lost daughter Zuc-Kuk.  ";
		storyText += lineBreak;
		storyText += "\nMeanwhile, Kinich Ahau may finally rest  ";
		storyText += "\nafter centuries of a most unfortunate distress. ";
		storyText += "\nReunited with the Haab Calendar, Kinich Ahau  ";
		storyText += "\nmay resume his duties of watching over the gods  ";
		storyText += "\nand governing the passage of time. ";
		storyText += lineBreak;
		storyText += "\nAfter a long quest, Sydney reclaimed his freedom  ";
		storyText += "\nhoping to rendezvous with Anna so they can  ";
		storyText += "\nset out on their next adventure. ";
		storyText += lineBreak;
		((UnityEngine.TextMesh)(scrollingText.GetComponent(typeof(UnityEngine.TextMesh)))).text = storyText;
		// The start time is stamped before shouldLerp is raised, so anything reading the flag and
		// calling Lerp sees a current timeStartedLerping.
		StartLerping();
		shouldLerp = true;
	}
	
	public virtual IEnumerator StartEndStoryTextScrollpart2() {
		UnityEngine.Debug.Log("StartEndStoryTextScroll() Text scroll ended.");
		StartCoroutine(FadeOut());
		// FadeOut takes 7 steps of 0.125s (about 0.9s), so the 1.2s wait lets the screen reach
		// full black before the camera jumps.
		yield return new UnityEngine.WaitForSeconds(1.2f);
		StartCoroutine(StartPlaneEscapeSeq());
	}
	
	/// <summary>
	/// The lerpTime argument is overwritten with 36 and the caller's value is ignored. Progress is
	/// elapsed time divided by 36, so 18s gives the midpoint. Vector3.Lerp clamps t to 0..1, so the
	/// result stays at end after 36s.
	/// </summary>
	public virtual UnityEngine.Vector3 Lerp(UnityEngine.Vector3 start, UnityEngine.Vector3 end, float timeStartedLerping, float lerpTime) {
		lerpTime = 36;
		float timeSinceStarted = default(float);
		timeSinceStarted = UnityEngine.Time.time - timeStartedLerping;
		float percentageComplete = default(float);
		percentageComplete = timeSinceStarted / lerpTime;
		UnityEngine.Vector3 result = default(UnityEngine.Vector3);
		result = UnityEngine.Vector3.Lerp(start, end, percentageComplete);
		return result;
	}
	
	public virtual void StartLerping() => timeStartedLerping = UnityEngine.Time.time;
	
	public virtual IEnumerator FadeIn() {
		float i = default(float);
		blackScreenMask.GetComponent<UnityEngine.Renderer>().enabled = true;
		i = 1;
		// Alpha steps 1, 0.85, …, 0.1 and stops at -0.05. That is 7 steps of 0.125s.
		while (i > 0) {
			float a = i;
			UnityEngine.Color b = blackScreenMask.GetComponent<UnityEngine.Renderer>().material.color;
			b.a = a;
			blackScreenMask.GetComponent<UnityEngine.Renderer>().material.color = b;
			yield return new UnityEngine.WaitForSeconds(0.125f);
			i -= 0.15f;
		}
		// The float steps never land on exactly 0, so alpha is forced to 0. The renderer stays
		// enabled.
		int g = 0;
		UnityEngine.Color r = blackScreenMask.GetComponent<UnityEngine.Renderer>().material.color;
		r.a = g;
		blackScreenMask.GetComponent<UnityEngine.Renderer>().material.color = r;
	}
	
	public virtual IEnumerator FadeOut() {
		float i = default(float);
		i = 0;
		// Alpha steps 0, 0.15, …, 0.9 over 7 passes. The renderer is re-enabled each pass in case
		// something hid it.
		while (i < 1) {
			float a = i;
			UnityEngine.Color b = blackScreenMask.GetComponent<UnityEngine.Renderer>().material.color;
			b.a = a;
			blackScreenMask.GetComponent<UnityEngine.Renderer>().material.color = b;
			blackScreenMask.GetComponent<UnityEngine.Renderer>().enabled = true;
			yield return new UnityEngine.WaitForSeconds(0.125f);
			i += 0.15f;
		}
		// Alpha is forced to exactly 1, since the loop stops at 0.9.
		int g = 1;
		UnityEngine.Color r = blackScreenMask.GetComponent<UnityEngine.Renderer>().material.color;
		r.a = g;
		blackScreenMask.GetComponent<UnityEngine.Renderer>().material.color = r;
	}
	
	public virtual IEnumerator StartPlaneEscapeSeq() {
		// The camera jumps while the screen is black, before fading back in.
		UnityEngine.GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = new UnityEngine.Vector3(-53.12f, 11.4f, -30.87f);
		StartCoroutine(FadeIn());
		yield return new UnityEngine.WaitForSeconds(0.5f);
		// Sydney is hidden before being repositioned so the move is not seen. TeleportSydneyShow
		// then reveals him.
		SydneySprite.GetComponent<UnityEngine.Renderer>().enabled = false;
		SydneySprite.transform.position = new UnityEngine.Vector3(-56.91f, 4.85f, -6.4f);
		StartCoroutine(TeleportSydneyShow());
		// The 4s wait outlasts TeleportSydneyShow's roughly 2.8s.
		yield return new UnityEngine.WaitForSeconds(4);
		// The plane advances alone until it is 1.5 units past Sydney. If it already starts past
		// that point, this loop is skipped.
		while (EscapePlane.transform.position.x < SydneySprite.transform.position.x + 1.5f) {
			float x = EscapePlane.transform.position.x + 0.2f;
			UnityEngine.Vector3 y = EscapePlane.transform.position;
			y.x = x;
			EscapePlane.transform.position = y;
			yield return new UnityEngine.WaitForSeconds(0.03f);
		}
		sydneyanim.Play("Walk");
		// The plane moves 0.3 per step and Sydney 0.28, so the gap widens by 0.02 each step until
		// the plane reaches x = -40.
		while (EscapePlane.transform.position.x < -40) {
			float x = EscapePlane.transform.position.x + 0.3f;
			UnityEngine.Vector3 y = EscapePlane.transform.position;
			y.x = x;
			EscapePlane.transform.position = y;
			float x2 = SydneySprite.transform.position.x + 0.28f;
			UnityEngine.Vector3 y2 = SydneySprite.transform.position;
			y2.x = x2;
			SydneySprite.transform.position = y2;
			yield return new UnityEngine.WaitForSeconds(0.03f);
		}
		sydneyanim.Play("Jump");
		// The jump runs alongside the loop below. That loop shifts both sprites 0.4 per step,
		// keeping their offset, so the jump's vertical motion rides the shared horizontal travel.
		StartCoroutine(SydneyJumpIntoPlane());
		while (EscapePlane.transform.position.x < -10) {
			sydneyanim.Play("Idle");
			float x = EscapePlane.transform.position.x + 0.4f;
			UnityEngine.Vector3 y = EscapePlane.transform.position;
			y.x = x;
			EscapePlane.transform.position = y;
			float x2 = SydneySprite.transform.position.x + 0.4f;
			UnityEngine.Vector3 y2 = SydneySprite.transform.position;
			y2.x = x2;
			SydneySprite.transform.position = y2;
			yield return new UnityEngine.WaitForSeconds(0.03f);
		}
		StartCoroutine(FadeOut());
		yield return new UnityEngine.WaitForSeconds(1.5f);
		StartCoroutine(SmallPlaneFlyingSeq());
	}
	
	public virtual IEnumerator SmallPlaneFlyingSeq() {
		// The camera is placed before FadeIn so the new view appears as the screen clears.
		UnityEngine.GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = new UnityEngine.Vector3(-159f, 19.9f, -30.87f);
		StartCoroutine(SmallPlane.GetComponent<SmallPlaneScript>().StartSeq());
		StartCoroutine(FadeIn());
		yield return new UnityEngine.WaitForSeconds(2.0f);
		StartCoroutine(ShowBirdsFlying());
		// The plane runs for about 27.5s in total before the fade. Its object is destroyed only
		// after the 1.5s wait, once the screen is black.
		yield return new UnityEngine.WaitForSeconds(25.5f);
		StartCoroutine(FadeOut());
		yield return new UnityEngine.WaitForSeconds(1.5f);
		UnityEngine.Object.Destroy(SmallPlane);
		StartCoroutine(SetCreditRollText());
	}
	
	public virtual IEnumerator SydneyJumpIntoPlane() {
		int frame = default(int);
		frame = 0;
		frame = 0;
		// The eight frames are 0.04s apart, about 0.32s in total. Rises of 0.6, 1.2, 2 and 0.5
		// (+4.3) are followed by drops of 0.1, 1.5, 1 and 0.3 (-2.9), so Sydney ends 1.4 units
		// higher.
		while (frame <= 7) {
			if (frame == 0) {
				float a = SydneySprite.transform.position.y + 0.6f;
				UnityEngine.Vector3 b = SydneySprite.transform.position;
				b.y = a;
				SydneySprite.transform.position = b;
			}
			if (frame == 1) {
				float g = SydneySprite.transform.position.y + 1.2f;
				UnityEngine.Vector3 r = SydneySprite.transform.position;
				r.y = g;
				SydneySprite.transform.position = r;
			}
			if (frame == 2) {
				float v = SydneySprite.transform.position.y + 2;
				UnityEngine.Vector3 x = SydneySprite.transform.position;
				x.y = v;
				SydneySprite.transform.position = x;
			}
			if (frame == 3) {
				float y = SydneySprite.transform.position.y + 0.5f;
				UnityEngine.Vector3 z = SydneySprite.transform.position;
				z.y = y;
				SydneySprite.transform.position = z;
			}
			if (frame == 4) {
				float a = SydneySprite.transform.position.y - 0.1f;
				UnityEngine.Vector3 b = SydneySprite.transform.position;
				b.y = a;
				SydneySprite.transform.position = b;
				// At the top of the jump z is set to -2, changing the sprite's depth before it
				// drops into the plane.
				float g = -2f;
				UnityEngine.Vector3 r = SydneySprite.transform.position;
				r.z = g;
				SydneySprite.transform.position = r;
			}
			if (frame == 5) {
				float v = SydneySprite.transform.position.y - 1.5f;
				UnityEngine.Vector3 x = SydneySprite.transform.position;
				x.y = v;
				SydneySprite.transform.position = x;
			}
			if (frame == 6) {
				float y = SydneySprite.transform.position.y - 1f;
				UnityEngine.Vector3 z = SydneySprite.transform.position;
				z.y = y;
				SydneySprite.transform.position = z;
			}
			if (frame == 7) {
				float a = SydneySprite.transform.position.y - 0.3f;
				UnityEngine.Vector3 b = SydneySprite.transform.position;
				b.y = a;
				SydneySprite.transform.position = b;
				// The landing poof spawns at z = -4 at Sydney's final position.
				UnityEngine.Object.Instantiate(WhitePoof, new UnityEngine.Vector3(SydneySprite.transform.position.x, SydneySprite.transform.position.y, -4), UnityEngine.Quaternion.identity);
			}
			yield return new UnityEngine.WaitForSeconds(0.04f);
			frame++;
		}
	}
	
	public virtual IEnumerator StartSunGodReturnToHaab() {
		// The camera is placed and FadeIn started. The 3s wait is not followed by any further
		// step.
		UnityEngine.GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = new UnityEngine.Vector3(-109f, 11.4f, -30.87f);
		StartCoroutine(FadeIn());
		yield return new UnityEngine.WaitForSeconds(3.0f);
	}
}
