using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class GoodEndingScene1Script : MonoBehaviour {
	public virtual IEnumerator ThrowCorn() {
		int i = default(int);
		float[] _animY = null;
		_animY = new float[16];
		// The 16-slot array above is discarded; only this 11-entry table is used, and the loop
		// reads indices 0 to 9, so the final 0 is never applied.
		_animY = new float[]{0, 0.5f, 0.5f, 0.25f, 0, 0, 0, -0.25f, -0.5f, -0.5f, 0};
		bossBkg4EarCorn.GetComponent<Renderer>().enabled = true;
		i = 0;
		while (i <= 9) {
			Vector3 cornPos = bossBkg4EarCorn.transform.position;
			// The y offsets are cumulative: each step moves from the current position, so entries
			// 0..9 sum to 0 and the corn ends at its starting height after a rise and fall of up
			// to 2.5 units.
			cornPos.y = cornPos.y + _animY[i] * 2;
			bossBkg4EarCorn.transform.position = cornPos;
			cornPos = bossBkg4EarCorn.transform.position;
			// Ten steps of 0.1 move the corn 1 unit left in total, over about 0.8 seconds.
			cornPos.x -= 0.1f;
			bossBkg4EarCorn.transform.position = cornPos;
			yield return new WaitForSeconds(0.08f);
			i++;
		}
		bossBkg4EarCorn.GetComponent<Renderer>().enabled = false;
	}
	public virtual IEnumerator StartBoss5BKGSeq() {
		ParticleSystem.EmissionModule tr = bossBkg5Rain.GetComponent<ParticleSystem>().emission;
		tr.rateOverTime = 33f;
		yield return new WaitForSeconds(1.25f);
		bossBkg5.transform.position = new Vector3(-4.58f, 380.9f, -18.113f);
		int i = default(int);
		Color maskColor;
		// Alpha drops by 0.2 every 0.25 seconds, so from an alpha of 1 the mask clears in five
		// steps; the clamp below removes any float remainder that leaves alpha slightly off zero.
		while (bossBkg5Mask.GetComponent<Renderer>().material.color.a > 0) {
			maskColor = bossBkg5Mask.GetComponent<Renderer>().material.color;
			maskColor.a = maskColor.a - 0.2f;
			bossBkg5Mask.GetComponent<Renderer>().material.color = maskColor;
			yield return new WaitForSeconds(0.25f);
		}
		maskColor = bossBkg5Mask.GetComponent<Renderer>().material.color;
		// Forces alpha to exactly 0, since repeated subtraction of 0.2 can stop a little below
		// zero.
		maskColor.a = 0;
		bossBkg5Mask.GetComponent<Renderer>().material.color = maskColor;
		bossBkg5anim.Play("Chaac_Attack");
		yield return new WaitForSeconds(0.2f);
		GameObject.Instantiate(bossBkg5Lightning, new Vector3(-10.03728f, 382.3f, -19.757f), Quaternion.identity);
		yield return new WaitForSeconds(2f);
		bossBkg5anim.Play("Chaac_Attack");
		yield return new WaitForSeconds(0.2f);
		GameObject.Instantiate(bossBkg5Lightning, new Vector3(-2.03728f, 382.3f, -19.757f), Quaternion.identity);
		yield return new WaitForSeconds(2f);
		bossBkg5anim.Play("Chaac_Attack");
		yield return new WaitForSeconds(0.2f);
		GameObject.Instantiate(bossBkg5Lightning, new Vector3(-13.03728f, 382.3f, -19.757f), Quaternion.identity);
		yield return new WaitForSeconds(2f);
		bossBkg5anim.Play("Chaac_Attack");
		yield return new WaitForSeconds(0.2f);
		// Starts the shake before the final strike; ShakeScreen itself waits 0.25 seconds before
		// it moves the camera.
		StartCoroutine(ShakeScreen(9));
		// The last bolt lands at the boss sprite's own x, unlike the three fixed x positions
		// before it.
		GameObject.Instantiate(bossBkg5Lightning, new Vector3(bossBkg5Sprite.transform.position.x, 382.3f, -19.757f), Quaternion.identity);
		i = 0;
		// Six white flashes of 0.06 seconds each, about 0.36 seconds, with the hurt animation
		// restarted on every pass.
		while (i <= 5) {
			bossBkg5WhiteMask.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.03f);
			bossBkg5WhiteMask.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.03f);
			bossBkg5anim.Play("Chaac_Hurt");
			i++;
		}
		yield return new WaitForSeconds(0.5f);
		// Each channel is read back before it is set, so r, g and b all end at 0 while the
		// sprite's alpha is kept.
		Color spriteColor = bossBkg5Sprite.GetComponentInChildren<tk2dSprite>().color;
		spriteColor.r = 0;
		bossBkg5Sprite.GetComponentInChildren<tk2dSprite>().color = spriteColor;
		spriteColor = bossBkg5Sprite.GetComponentInChildren<tk2dSprite>().color;
		spriteColor.g = 0;
		bossBkg5Sprite.GetComponentInChildren<tk2dSprite>().color = spriteColor;
		spriteColor = bossBkg5Sprite.GetComponentInChildren<tk2dSprite>().color;
		spriteColor.b = 0;
		bossBkg5Sprite.GetComponentInChildren<tk2dSprite>().color = spriteColor;
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(2f);
		ParticleSystem.EmissionModule haf = bossBkg5Rain.GetComponent<ParticleSystem>().emission;
		haf.rateOverTime = 0;
		// Mirror of the fade-out above: five steps of +0.2 every 0.25 seconds, then alpha is
		// clamped to exactly 1.
		while (bossBkg5Mask.GetComponent<Renderer>().material.color.a < 1) {
			maskColor = bossBkg5Mask.GetComponent<Renderer>().material.color;
			maskColor.a = maskColor.a + 0.2f;
			bossBkg5Mask.GetComponent<Renderer>().material.color = maskColor;
			yield return new WaitForSeconds(0.25f);
		}
		maskColor = bossBkg5Mask.GetComponent<Renderer>().material.color;
		maskColor.a = 1;
		bossBkg5Mask.GetComponent<Renderer>().material.color = maskColor;
		Vector3 hiddenPos = bossBkg5.transform.position;
		// x = 999 moves the background, mask and sprite out of the camera's view instead of
		// disabling them.
		hiddenPos.x = 999;
		bossBkg5.transform.position = hiddenPos;
		hiddenPos = bossBkg5Mask.transform.position;
		hiddenPos.x = 999;
		bossBkg5Mask.transform.position = hiddenPos;
		hiddenPos = bossBkg5Sprite.transform.position;
		hiddenPos.x = 999;
		bossBkg5Sprite.transform.position = hiddenPos;
		// The next background sequence is chained from here, so it starts only after this one has
		// fully finished.
		StartCoroutine(StartBoss6BKGSeq());
	}
	public virtual IEnumerator StartBoss6BKGSeq() => StartCutscene();
	public virtual IEnumerator ShakeScreen(int shakeFrameCount) {
		int i = default(int);
		float screenShakeXoffset = default(float);
		float screenShakeYoffset = default(float);
		screenShakeXoffset = 0;
		screenShakeYoffset = 0;
		// The camera position is saved before any offset is applied; every frame restores it, so
		// the shake never drifts. Overlapping shakes would overwrite this shared field.
		CameraOrigPos = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
		yield return new WaitForSeconds(0.25f);
		i = 0;
		// shakeFrameCount counts offsets, each held for 0.04 seconds; 9 gives about 0.36 seconds
		// of shake after the 0.25 second delay.
		while (i < shakeFrameCount) {
			screenShakeXoffset = UnityEngine.Random.RandomRange(-0.2f, 0.2f);
			screenShakeYoffset = UnityEngine.Random.RandomRange(-0.2f, 0.2f);
			Vector3 camPos = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
			camPos.x = camPos.x + screenShakeXoffset;
			GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = camPos;
			camPos = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
			camPos.y = camPos.y + screenShakeYoffset;
			GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = camPos;
			screenShakeXoffset = 0;
			screenShakeYoffset = 0;
			yield return new WaitForSeconds(0.04f);
			GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = CameraOrigPos;
			i++;
		}
	}
	// StartAfterCreditsSeq stands in GoodEndingScene1Script.Boss6BackdropAndAfterCredits.cs; this points at a generator uf that exists nowhere.
#if ORIGINAL_DUPLICATE
	public virtual IEnumerator StartAfterCreditsSeq() => new GoodEndingScene1Script.uf(this).GetEnumerator();
#endif
	public virtual IEnumerator LargeWallSeq() {
		GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = new Vector3(-173.2f, -17.36f, -30.874f);
		int i = default(int);
		ksittinganim.Play("KSittingLookAtSky");
		StartCoroutine(FadeIn());
		yield return new WaitForSeconds(0.25f);
		Vector3 camPos;
		// At 0.25 units per 0.04 seconds, panning from y -17.36 down to -59 takes about 167 steps,
		// roughly 6.7 seconds.
		while (GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y > -59) {
			camPos = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
			camPos.y = camPos.y - 0.25f;
			GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = camPos;
			yield return new WaitForSeconds(0.04f);
		}
		Vector3 birdPos = Bird.transform.position;
		birdPos.x = -177.5f;
		Bird.transform.position = birdPos;
		birdPos = Bird.transform.position;
		birdPos.y = -38;
		Bird.transform.position = birdPos;
		birdanim.Play("HelperBirdFly");
		// The bird drops 0.15 per step from y -38; the loop overshoots a little past -64, so its y
		// is then fixed at -63.6.
		while (Bird.transform.position.y > -64) {
			birdPos = Bird.transform.position;
			birdPos.y = birdPos.y - 0.15f;
			Bird.transform.position = birdPos;
			yield return new WaitForSeconds(0.04f);
		}
		ksittinganim.Play("KSittingLookAtBird");
		birdPos = Bird.transform.position;
		birdPos.y = -63.6f;
		Bird.transform.position = birdPos;
		birdanim.Play("HelperBirdIdle");
		yield return new WaitForSeconds(2f);
		i = 0;
		// 21 passes of a 0.3 unit left-right jitter lasting 0.12 seconds each, about 2.5 seconds,
		// spawning one sparkle and two poofs per pass.
		while (i <= 20) {
			birdPos = Bird.transform.position;
			birdPos.x = birdPos.x + 0.3f;
			Bird.transform.position = birdPos;
			yield return new WaitForSeconds(0.06f);
			birdPos = Bird.transform.position;
			birdPos.x = birdPos.x - 0.3f;
			Bird.transform.position = birdPos;
			yield return new WaitForSeconds(0.06f);
			// Range with int arguments excludes the upper bound, so these offsets are -2, -1, 0 or
			// 1 and never +2.
			randX = UnityEngine.Random.Range(-2, 2);
			randY = UnityEngine.Random.Range(-2, 2);
			GameObject.Instantiate(MagicSparkle, new Vector3(Bird.transform.position.x + randX, Bird.transform.position.y + randY, -12), Quaternion.identity);
			randX = UnityEngine.Random.Range(-2, 2);
			randY = UnityEngine.Random.Range(-2, 2);
			GameObject.Instantiate(WhitePoof, new Vector3(Bird.transform.position.x + randX, Bird.transform.position.y + randY, -12), Quaternion.identity);
			randX = UnityEngine.Random.Range(-1, 1);
			randY = UnityEngine.Random.Range(-2, 2);
			GameObject.Instantiate(WhitePoof, new Vector3(Bird.transform.position.x + randX, Bird.transform.position.y + randY, -12), Quaternion.identity);
			i++;
		}
		Bird.GetComponent<Renderer>().enabled = false;
		daughterSprite.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(5.5f);
		ksittinganim.Play("KSittingHug");
		daughteranim.Play("DaughterTransform");
		yield return new WaitForSeconds(5f);
		yield return new WaitForSeconds(8.5f);
		StartCoroutine(FadeInTheEnd());
		StartCoroutine(LeafEmitter());
		yield return new WaitForSeconds(10f);
		// Set only after The End and the leaves have run for 10 seconds; the flag name suggests it
		// gates input for returning to the title.
		didControllerMapperStartComplete = true;
	}
	public virtual IEnumerator FadeInTheEnd() {
		float i = default(float);
		i = 0;
		Color endColor;
		// Alpha rises by 0.05 every 0.25 seconds, about 20 steps or 5 seconds; the final set pins
		// it to exactly 1.
		while (i < 1) {
			endColor = theEndImage.GetComponent<Renderer>().material.color;
			endColor.a = i;
			theEndImage.GetComponent<Renderer>().material.color = endColor;
			theEndImage.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.25f);
			i += 0.05f;
		}
		endColor = theEndImage.GetComponent<Renderer>().material.color;
		endColor.a = 1;
		theEndImage.GetComponent<Renderer>().material.color = endColor;
		yield return new WaitForSeconds(2);
		// The achievement is unlocked only once the image is fully shown and a further 2 seconds
		// have passed.
		Steam_Events.UnlockAchive("GoodEnding");
	}
	public virtual void ScanForUserInput() {
		// Either of two mapped buttons or the space key loads the title screen.
		if (InControlMapper.GetButtonDown("A") || InControlMapper.GetButtonDown("B") || Input.GetKeyDown(KeyCode.Space)) Application.LoadLevel("TitleScreen");
	}
	public virtual IEnumerator LeafEmitter() {
		int i = default(int);
		Vector3 targetPos = default(Vector3);
		targetPos = new Vector3(GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y - 15, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.z);
		i = 0;
		// 9999 leaves at one every 0.5 seconds keeps the emitter running for about 83 minutes,
		// which in practice lasts until the scene is left.
		while (i < 9999) {
			float x = default(float);
			// Integer Range, so x is a whole number from -45 to 44.
			x = UnityEngine.Random.Range(-45, 45);
			targetPos = new Vector3(GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x + x, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 15, -8);
			GameObject go = null;
			go = GameObject.Instantiate(leafObj, targetPos, Quaternion.identity);
			go.SendMessage("SetWind", -.02f);
			go.SendMessage("SetFloor", -64.4f);
			// Each leaf is given a destroy timer, so the number alive stays bounded even though
			// the emitter keeps spawning.
			go.SendMessage("SetDestroyTimer", 30f);
			go.SendMessage("StartLeaf", true);
			yield return new WaitForSeconds(0.5f);
			i++;
		}
	}
	[Serializable]
	internal sealed class StartGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		internal GoodEndingScene1Script script;
		public StartGenerator(GoodEndingScene1Script self_) => script = self_;
		public override IEnumerator<WaitForSeconds> GetEnumerator() {
			// Startup sequence: state is reset, renderers are hidden or masked, and animators are
			// cached before any scene coroutine uses them.
			script.shouldLerp = false;
			yield return new WaitForSeconds(1.25f);
			script.wind = 0.2f;
			script.leafEmitterActive = false;
			ParticleSystem.EmissionModule rainEmission = script.bossBkg5Rain.GetComponent<ParticleSystem>().emission;
			rainEmission.rateOverTime = 0;
			script.scrollingText.GetComponent<Renderer>().enabled = false;
			script.blackScreenMask.GetComponent<Renderer>().enabled = false;
			script.honeyJarSprite.GetComponent<Renderer>().enabled = false;
			script.bossBkg4EarCorn.GetComponent<Renderer>().enabled = false;
			script.bossBkg6NPC1.GetComponent<Renderer>().enabled = false;
			script.bossBkg6NPC2.GetComponent<Renderer>().enabled = false;
			script.bossBkg6NPC3.GetComponent<Renderer>().enabled = false;
			script.daughterSprite.GetComponent<Renderer>().enabled = false;
			script.theEndImage.GetComponent<Renderer>().enabled = false;
			script.bossBkg1Mask.GetComponent<Renderer>().enabled = true;
			script.bossBkg2Mask.GetComponent<Renderer>().enabled = true;
			script.birdLadyBkgMask.GetComponent<Renderer>().enabled = true;
			script.bossBkg4Mask.GetComponent<Renderer>().enabled = true;
			script.bossBkg5Mask.GetComponent<Renderer>().enabled = true;
			script.bossBkg6Mask.GetComponent<Renderer>().enabled = true;
			script.smallKanim = script.SmallKSprite.GetComponent<tk2dSpriteAnimator>();
			script.birdanim = script.Bird.GetComponent<tk2dSpriteAnimator>();
			script.sydneyanim = script.SydneySprite.GetComponent<tk2dSpriteAnimator>();
			script.bossBkg2anim = script.bossBkg2Sprite.GetComponent<tk2dSpriteAnimator>();
			script.bossBkg4anim = script.bossBkg4Sprite.GetComponent<tk2dSpriteAnimator>();
			script.bossBkg5anim = script.bossBkg5Sprite.GetComponent<tk2dSpriteAnimator>();
			script.bossBkg6anim = script.bossBkg6Sprite.GetComponent<tk2dSpriteAnimator>();
			script.bossBkg6Skeleton1anim = script.bossBkg6Skeleton1.GetComponent<tk2dSpriteAnimator>();
			script.bossBkg6Skeleton2anim = script.bossBkg6Skeleton2.GetComponent<tk2dSpriteAnimator>();
			script.bossBkg6Skeleton3anim = script.bossBkg6Skeleton3.GetComponent<tk2dSpriteAnimator>();
			script.daughteranim = script.daughterSprite.GetComponent<tk2dSpriteAnimator>();
			script.ksittinganim = script.kSittingSprite.GetComponent<tk2dSpriteAnimator>();
			script.CameraOrigPos = new Vector3(0, 0, 0);
			// Global volume is set to 0 here, so the rumble played below is silent unless the
			// volume is raised elsewhere.
			AudioListener.volume = 0;
			script.Snd_6SecRumble = Resources.Load<AudioClip>("Sounds/SND_SOP_RISE");
			script.Snd_Beam = Resources.Load<AudioClip>("Sounds/SND_SOP_RISE");
			script.SndBirdTweet1 = Resources.Load<AudioClip>("Sounds/tweet1");
			script.SndBirdTweet2 = Resources.Load<AudioClip>("Sounds/tweet2");
			script.SndGhostHit = Resources.Load<AudioClip>("Sounds/ghostHit");
			script.Snd_SunBeam = Resources.Load<AudioClip>("Sounds/SndSunBeam");
			script.SndBirdFlap = Resources.Load<AudioClip>("Sounds/flap");
			script.collectSound = Resources.Load<AudioClip>("Sounds/collectSound");
			script.GetComponent<AudioSource>().PlayOneShot(script.Snd_6SecRumble);
			script.smallHeartSprite.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(1f);
			script.didControllerMapperStartComplete = false;
			script.inControlMapper = new InControlMapper();
			// The input mapper is initialised before StartGoodEnding runs, since ScanForUserInput
			// depends on it.
			InControlMapper.Init();
			script.StartCoroutine(script.FlickerBlackEffect());
			script.StartCoroutine(script.StartGoodEnding());
			script.scrollStartPosition.x = 8.1f;
			script.scrollStartPosition.y = 138;
			script.scrollStartPosition.z = -25;
			script.scrollEndPosition.x = 8.1f;
			script.scrollEndPosition.y = 191;
			script.scrollEndPosition.z = -25;
			Steam_Events.StartUp();
		}
	}
	[Serializable]
	internal sealed partial class FlickerBlackEffectGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		internal GoodEndingScene1Script owner;
		public FlickerBlackEffectGenerator(GoodEndingScene1Script self_) => owner = self_;
		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator() => new GoodEndingScene1Script.FlickerBlackEffectGenerator.FlickerBlackEffectEnumerator(owner);
		[Serializable]
		internal sealed partial class FlickerBlackEffectEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			internal int flashIndex;
			internal int firstValue;
			internal Color firstColor;
			internal int secondValue;
			internal Color secondColor;
			internal int thirdValue;
			internal Color thirdColor;
			internal int fourthValue;
			internal Color fourthColor;
			internal int fifthValue;
			internal Color fifthColor;
			internal int sixthValue;
			internal Color sixthColor;
			internal int seventhValue;
			internal Color seventhColor;
			internal GoodEndingScene1Script owner;
			public FlickerBlackEffectEnumerator(GoodEndingScene1Script self_) => owner = self_;
		}
	}
}
