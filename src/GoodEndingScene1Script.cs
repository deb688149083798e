/*
 * Plays a scripted good-ending cutscene as a set of timed coroutines. Start hides later props,
 * enables the backdrop masks, caches animators and sound clips, and then runs the screen flicker
 * and the opening sequence in parallel. Each story step (the awakening, the bird's moves, Sydney's
 * teleport) waits through fixed WaitForSeconds pauses and ends by queuing the next numbered entry
 * with DialogueScript.QueD (88 to 91). Those step methods are not started from Start or Update, so
 * they run only when a caller starts them as coroutines. The coroutines share
 * AudioListener.volume, the alpha of the object tagged CutSceneScreenFade_BlackPlane and the
 * position of the tk2dCamera object, while Update drives the credit-text scroll.
 */
using UnityEngine;

[System.Serializable()]
public partial class GoodEndingScene1Script : MonoBehaviour
{
	/// <summary>
	/// Set to a random value in [-0.2, 0.2] for one shake frame and reset to zero straight after it
	/// is applied, so outside ShakeScreenTask it reads zero.
	/// </summary>
	public float screenShakeXoffset = 0;

	public float screenShakeYoffset = 0;

	/// <summary>
	/// Start sets this to the origin; ShakeScreenTask overwrites it with the camera's position and
	/// restores the camera to it after every shake frame.
	/// </summary>
	public Vector3 CameraOrigPos;

	public InControlMapper inControlMapper;

	/// <summary>
	/// Gates ScanForUserInput in Update; Start sets it to false.
	/// </summary>
	public bool didControllerMapperStartComplete = false;

	/// <summary>
	/// Shared by StartGoodEnding and TeleportSydneyHide. Random.Range with int arguments excludes
	/// the maximum, so X offsets are the whole numbers -1 to 2 and Y offsets are -2 to 1.
	/// </summary>
	public float randX;

	public float randY;

	/// <summary>
	/// Loop counter for StartGoodEnding only; the other coroutines declare a local i that hides
	/// this field.
	/// </summary>
	public int i;

	public GameObject blackScreenMask;

	public GameObject SunGodProp;

	public GameObject SydneySprite;

	public GameObject Bird;

	public GameObject SunBeam;

	public GameObject WhitePoof;

	public GameObject MagicSparkle;

	public GameObject SmallKSprite;

	public GameObject EscapePlane;

	public GameObject SmallPlane;

	public GameObject endingBirdObj;

	private AudioClip Snd_6SecRumble;

	private AudioClip Snd_Beam;

	private AudioClip SndBirdTweet1;

	private AudioClip SndBirdTweet2;

	private AudioClip SndGhostHit;

	private AudioClip Snd_SunBeam;

	private AudioClip SndBirdFlap;

	private AudioClip EndingMusic;

	private AudioClip collectSound;

	public AudioClip DialogueSong;

	public tk2dSpriteAnimator smallKanim;

	public tk2dSpriteAnimator birdanim;

	public tk2dSpriteAnimator sydneyanim;

	public tk2dSpriteAnimator daughteranim;

	public tk2dSpriteAnimator ksittinganim;

	public GameObject scrollingText;

	public GameObject starEmitter;

	public GameObject whiteParticleCrumbleObj;

	public string creditText;

	public GameObject creditRollTextObj;

	public GameObject bossBkg1;

	public GameObject bossBkg1Mask;

	public GameObject bossBkg1Sprite;

	public GameObject smallHeartSprite;

	public GameObject bossBkg2;

	public GameObject bossBkg2Mask;

	public GameObject bossBkg2Sprite;

	public tk2dSpriteAnimator bossBkg2anim;

	public GameObject honeyJarSprite;

	public GameObject birdLadyBkg;

	public GameObject birdLadyBkgMask;

	public GameObject birdLadyBkgSprite;

	public GameObject bossBkg4;

	public GameObject bossBkg4Mask;

	public GameObject bossBkg4Sprite;

	public tk2dSpriteAnimator bossBkg4anim;

	public GameObject bossBkg4FryingPan;

	public GameObject bossBkg4EarCorn;

	public GameObject popCornObj;

	public GameObject popCornStackObj;

	public GameObject bossBkg5;

	public GameObject bossBkg5Mask;

	public GameObject bossBkg5Sprite;

	public tk2dSpriteAnimator bossBkg5anim;

	public GameObject bossBkg5Rain;

	public GameObject bossBkg5Lightning;

	public GameObject bossBkg5WhiteMask;

	public GameObject bossBkg6;

	public GameObject bossBkg6Mask;

	public GameObject bossBkg6Sprite;

	public tk2dSpriteAnimator bossBkg6anim;

	public GameObject bossBkg6Skeleton1;

	public tk2dSpriteAnimator bossBkg6Skeleton1anim;

	public GameObject bossBkg6Skeleton2;

	public tk2dSpriteAnimator bossBkg6Skeleton2anim;

	public GameObject bossBkg6Skeleton3;

	public tk2dSpriteAnimator bossBkg6Skeleton3anim;

	public GameObject bossBkg6NPC1;

	public GameObject bossBkg6NPC2;

	public GameObject bossBkg6NPC3;

	public GameObject haabRoomTopMask;

	public GameObject lightCrackEffectObj;

	public GameObject Part2LeftMask;

	public GameObject Part2RightMask;

	public GameObject kSittingSprite;

	public GameObject daughterSprite;

	public GameObject theEndImage;

	public float wind;

	public GameObject leafObj;

	public bool leafEmitterActive;

	/// <summary>
	/// While true, Update repositions scrollingText every frame. It is cleared once the text
	/// reaches the end height, which makes the hand-off to part 2 happen once.
	/// </summary>
	public bool shouldLerp;

	/// <summary>
	/// Both ends are fixed in Start: x 8.1 and z -25, with y going from 138 to 191, a climb of 53
	/// units.
	/// </summary>
	public Vector3 scrollStartPosition;

	public Vector3 scrollEndPosition;

	public float timeStartedLerping;

	public float lerpTime;

	public virtual System.Collections.IEnumerator Start()
	{
		shouldLerp = false;
		yield return new WaitForSeconds(1.25f);
		wind = 0.2f;
		leafEmitterActive = false;
		// EmissionModule is a struct, but its setters write through to the particle system, so
		// zeroing the local copy stops the rain.
		ParticleSystem.EmissionModule em = bossBkg5Rain.GetComponent<ParticleSystem>().emission;
		em.rateOverTime = (float)0;
		scrollingText.GetComponent<Renderer>().enabled = false;
		blackScreenMask.GetComponent<Renderer>().enabled = false;
		honeyJarSprite.GetComponent<Renderer>().enabled = false;
		bossBkg4EarCorn.GetComponent<Renderer>().enabled = false;
		bossBkg6NPC1.GetComponent<Renderer>().enabled = false;
		bossBkg6NPC2.GetComponent<Renderer>().enabled = false;
		bossBkg6NPC3.GetComponent<Renderer>().enabled = false;
		daughterSprite.GetComponent<Renderer>().enabled = false;
		theEndImage.GetComponent<Renderer>().enabled = false;
		// Masks over every boss backdrop begin enabled.
		bossBkg1Mask.GetComponent<Renderer>().enabled = true;
		bossBkg2Mask.GetComponent<Renderer>().enabled = true;
		birdLadyBkgMask.GetComponent<Renderer>().enabled = true;
		bossBkg4Mask.GetComponent<Renderer>().enabled = true;
		bossBkg5Mask.GetComponent<Renderer>().enabled = true;
		bossBkg6Mask.GetComponent<Renderer>().enabled = true;
		// Each of these objects must carry a tk2dSpriteAnimator, or later Play calls on the cached
		// field throw a NullReferenceException.
		smallKanim = (tk2dSpriteAnimator)SmallKSprite.GetComponent(typeof(tk2dSpriteAnimator));
		birdanim = (tk2dSpriteAnimator)Bird.GetComponent(typeof(tk2dSpriteAnimator));
		sydneyanim = (tk2dSpriteAnimator)SydneySprite.GetComponent(typeof(tk2dSpriteAnimator));
		bossBkg2anim = (tk2dSpriteAnimator)bossBkg2Sprite.GetComponent(typeof(tk2dSpriteAnimator));
		bossBkg4anim = (tk2dSpriteAnimator)bossBkg4Sprite.GetComponent(typeof(tk2dSpriteAnimator));
		bossBkg5anim = (tk2dSpriteAnimator)bossBkg5Sprite.GetComponent(typeof(tk2dSpriteAnimator));
		bossBkg6anim = (tk2dSpriteAnimator)bossBkg6Sprite.GetComponent(typeof(tk2dSpriteAnimator));
		bossBkg6Skeleton1anim = (tk2dSpriteAnimator)bossBkg6Skeleton1.GetComponent(typeof(tk2dSpriteAnimator));
		bossBkg6Skeleton2anim = (tk2dSpriteAnimator)bossBkg6Skeleton2.GetComponent(typeof(tk2dSpriteAnimator));
		bossBkg6Skeleton3anim = (tk2dSpriteAnimator)bossBkg6Skeleton3.GetComponent(typeof(tk2dSpriteAnimator));
		daughteranim = (tk2dSpriteAnimator)daughterSprite.GetComponent(typeof(tk2dSpriteAnimator));
		ksittinganim = (tk2dSpriteAnimator)kSittingSprite.GetComponent(typeof(tk2dSpriteAnimator));
		CameraOrigPos = new Vector3((float)0, (float)0, (float)0);
		// Mutes everything. The rumble started below therefore starts silent and is heard only in
		// bursts while FlickerBlackEffect switches the volume between 0 and 1.
		AudioListener.volume = (float)0;
		Snd_6SecRumble = (AudioClip)Resources.Load("Sounds/SND_SOP_RISE", typeof(AudioClip));
		Snd_Beam = (AudioClip)Resources.Load("Sounds/SND_SOP_RISE", typeof(AudioClip));
		SndBirdTweet1 = (AudioClip)Resources.Load("Sounds/tweet1", typeof(AudioClip));
		SndBirdTweet2 = (AudioClip)Resources.Load("Sounds/tweet2", typeof(AudioClip));
		SndGhostHit = (AudioClip)Resources.Load("Sounds/ghostHit", typeof(AudioClip));
		Snd_SunBeam = (AudioClip)Resources.Load("Sounds/SndSunBeam", typeof(AudioClip));
		SndBirdFlap = (AudioClip)Resources.Load("Sounds/flap", typeof(AudioClip));
		collectSound = (AudioClip)Resources.Load("Sounds/collectSound", typeof(AudioClip));
		GetComponent<AudioSource>().PlayOneShot(Snd_6SecRumble);
		smallHeartSprite.GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds((float)1);
		didControllerMapperStartComplete = false;
		// The mapper is built after one more second. The flicker and the opening sequence are then
		// started and run side by side.
		inControlMapper = new InControlMapper();
		InControlMapper.Init();
		StartCoroutine(FlickerBlackEffect());
		StartCoroutine(StartGoodEnding());
		scrollStartPosition.x = 8.1f;
		scrollStartPosition.y = 138;
		scrollStartPosition.z = -25;
		scrollEndPosition.x = 8.1f;
		scrollEndPosition.y = 191;
		scrollEndPosition.z = -25;
		// Called after both coroutines have started; they continue on their own timers.
		Steam_Events.StartUp();
	}

	public virtual void Update()
	{
		if (didControllerMapperStartComplete)
		{
			// Only reached when the flag is true.
			ScanForUserInput();
		}
		if (shouldLerp)
		{
			// The stop test reads the position actually assigned, so scrolling ends once y reaches
			// 190.75 (191 - 0.25). Clearing shouldLerp before StartCoroutine keeps part 2 from
			// starting again on later frames.
			scrollingText.transform.position = Lerp(scrollStartPosition, scrollEndPosition, timeStartedLerping, lerpTime);
			if (scrollingText.transform.position.y >= scrollEndPosition.y - 0.25f)
			{
				shouldLerp = false;
				StartCoroutine(StartEndStoryTextScrollpart2());
			}
		}
	}

	public virtual System.Collections.IEnumerator StartGoodEnding()
	{
		yield return new WaitForSeconds(2.25f);
		// 13 passes (0 to 12). Each pass nudges the prop 0.4 right and back, waits 0.03 s twice
		// and spawns a poof near this object at z -4, about 0.8 s in total.
		for (i = 0; i <= 12; i++)
		{
			Vector3 temp = SunGodProp.transform.position;
			temp.x = (SunGodProp.transform.position.x + .4f);
			SunGodProp.transform.position = temp;
			yield return new WaitForSeconds(0.03f);
			// x is computed from the shifted position, so each pass nets zero movement. temp keeps
			// the y and z read before the nudge.
			temp.x = (SunGodProp.transform.position.x - .4f);
			SunGodProp.transform.position = temp;
			yield return new WaitForSeconds(0.03f);
			randX = UnityEngine.Random.Range(-1, 3);
			randY = UnityEngine.Random.Range(-2, 2);
			Instantiate(WhitePoof, new Vector3((transform.position.x + randX), (transform.position.y + randY), -4), Quaternion.identity);
		}
		// Once the shaking ends, the dialogue song is queued and then dialogue entry 88.
		BGMManagerScript.QueSong("DialogueSong");
		DialogueScript.QueD(88);
	}

	public virtual System.Collections.IEnumerator FadeVolume()
	{
		float i;
		i = default(float);
		// Lowers the volume by 0.1 every 0.2 s, roughly two seconds in all. Because float steps
		// can leave a small remainder, the line after the loop forces an exact 0.
		for (i = 1; i > 0; i -= 0.1f)
		{
			AudioListener.volume = i;
			yield return new WaitForSeconds(0.2f);
		}
		AudioListener.volume = (float)0;
		// The music is stopped while the volume is muted. The volume then returns to 1 after 0.1 s
		// so later sounds can be heard.
		BGMManagerScript.QueSong("StopSong");
		yield return new WaitForSeconds(0.1f);
		AudioListener.volume = (float)1;
	}

	public virtual System.Collections.IEnumerator FlickerBlackEffect()
	{
		// Starts a 30-frame camera shake (about 1.2 s) that runs alongside the flicker.
		StartCoroutine(ShakeScreenTask(30));
		int i;
		i = default(int);
		Color color;
		i = 0;
		// Three phases of clear/black flashes that slow down: 9 cycles at 0.02 s per half, then 7
		// at 0.03 s, then 4 at 0.05 s, about 1.2 s in total.
		while (i <= 8)
		{
			// A transparent plane goes with silence and an opaque black plane with full volume, so
			// the rumble is heard only during the black frames.
			AudioListener.volume = (float)0;
			// The plane is looked up by tag on every access. If no object has the tag,
			// FindGameObjectWithTag returns null and this line throws.
			color = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			color.a = 0;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = color;
			yield return new WaitForSeconds(0.020f);
			AudioListener.volume = (float)1;
			color = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			color.a = 1;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = color;
			yield return new WaitForSeconds(0.020f);
			i++;
		}
		i = 0;
		while (i <= 6)
		{
			AudioListener.volume = (float)0;
			color = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			color.a = 0;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = color;
			yield return new WaitForSeconds(0.030f);
			AudioListener.volume = (float)1;
			color = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			color.a = 1;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = color;
			yield return new WaitForSeconds(0.030f);
			i++;
		}
		i = 0;
		while (i <= 3)
		{
			AudioListener.volume = (float)0;
			color = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			color.a = 0;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = color;
			yield return new WaitForSeconds(0.050f);
			AudioListener.volume = (float)1;
			color = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			color.a = 1;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = color;
			yield return new WaitForSeconds(0.050f);
			i++;
		}
		// Ends the rumble one-shot on this object's AudioSource. The volume is left at 1 and the
		// plane is left transparent.
		GetComponent<AudioSource>().Stop();
		AudioListener.volume = (float)1;
		color = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
		color.a = 0;
		GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = color;
	}

	public virtual System.Collections.IEnumerator ShowBirdsFlying()
	{
		int i;
		i = default(int);
		float randX;
		randX = default(float);
		i = 0;
		// First wave: 32 birds (0 to 31), one every 0.05 s. Each gets a whole-number x in [-205,
		// -190) with y 6 and z 41, is type 1, and is tinted to 0.4 on each RGB channel while
		// keeping its alpha.
		while (i <= 31)
		{
			randX = UnityEngine.Random.Range(-205, -190);
			GameObject go;
			go = null;
			go = Instantiate(endingBirdObj, new Vector3(randX, 6, 41), Quaternion.identity) as GameObject;
			go.GetComponentInChildren<EndingLittleBirdScript>().SetBirdType(1);
			go.GetComponentInChildren<EndingLittleBirdScript>().StartBird();
			Quaternion rotation = go.transform.rotation;
			rotation.x = 180;
			go.transform.rotation = rotation;
			rotation = go.transform.rotation;
			rotation.y = 180;
			go.transform.rotation = rotation;
			// The sprite color is a struct property, so each channel is read, changed and written
			// back as a separate step.
			Color tint = ((tk2dBaseSprite)go.GetComponentInChildren(typeof(tk2dSprite))).color;
			tint.r = 0.4f;
			((tk2dBaseSprite)go.GetComponentInChildren(typeof(tk2dSprite))).color = tint;
			tint = ((tk2dBaseSprite)go.GetComponentInChildren(typeof(tk2dSprite))).color;
			tint.g = 0.4f;
			((tk2dBaseSprite)go.GetComponentInChildren(typeof(tk2dSprite))).color = tint;
			tint = ((tk2dBaseSprite)go.GetComponentInChildren(typeof(tk2dSprite))).color;
			tint.b = 0.4f;
			((tk2dBaseSprite)go.GetComponentInChildren(typeof(tk2dSprite))).color = tint;
			yield return new WaitForSeconds(0.05f);
			i++;
		}
		// After 7 s, a second wave of 21 untinted type-0 birds spawns at y -12 and z -5, one every
		// 0.07 s.
		yield return new WaitForSeconds((float)7);
		i = 0;
		while (i <= 20)
		{
			randX = Random.Range(-205, -190);
			GameObject go1;
			go1 = (GameObject)null;
			go1 = (GameObject)Instantiate(endingBirdObj, new Vector3(randX, - 12, - 5), Quaternion.identity);
			go1.GetComponentInChildren<EndingLittleBirdScript>().SetBirdType(0);
			go1.GetComponentInChildren<EndingLittleBirdScript>().StartBird();
			Quaternion rotation1 = go1.transform.rotation;
			rotation1.x = 180;
			go1.transform.rotation = rotation1;
			rotation1 = go1.transform.rotation;
			rotation1.y = 180;
			go1.transform.rotation = rotation1;
			yield return new WaitForSeconds(0.07f);
			i++;
		}
	}

	/// <summary>
	/// Runs shakeFrameCount frames of 0.04 s each; the count of 30 used by the flicker gives about
	/// 1.2 s.
	/// </summary>
	public virtual System.Collections.IEnumerator ShakeScreenTask(int shakeFrameCount)
	{
		screenShakeXoffset = 0;
		screenShakeYoffset = 0;
		int i;
		i = default(int);
		// The position is captured once, and the camera is put back to it after every frame, so
		// random offsets never add up across frames.
		CameraOrigPos = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
		for (i = 0; i < shakeFrameCount; i = i + 1)
		{
			// The float overload returns any value in [-0.2, 0.2], applied to x and then y in two
			// separate writes.
			screenShakeXoffset = UnityEngine.Random.RandomRange(- 0.2f, 0.2f);
			screenShakeYoffset = UnityEngine.Random.RandomRange(- 0.2f, 0.2f);
			Vector3 temp;
			temp = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
			temp.x = (GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x + screenShakeXoffset);
			GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = temp;
			temp.y = (GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + screenShakeYoffset);
			GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = temp;
			screenShakeXoffset = 0;
			screenShakeYoffset = 0;
			yield return new WaitForSeconds(0.04f);
			GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = CameraOrigPos;
		}
		GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = CameraOrigPos;
		screenShakeXoffset = 0;
		screenShakeYoffset = 0;
	}

	public virtual System.Collections.IEnumerator BlastSmallkAwaken()
	{
		Debug.Log((object)"BlastSmallkAwaken() Started.");
		GameObject beam;
		beam = (GameObject)null;
		// The beam appears 24 units below the sun god prop at z -6 with Euler rotation (0, 90,
		// 270). Its script is flagged as the prop aimed at small K.
		beam = (GameObject)Instantiate(SunBeam, new Vector3(SunGodProp.transform.position.x, (SunGodProp.transform.position.y - 24), - 6), Quaternion.Euler(0, 90, 270));
		beam.GetComponent<SunBeamScript>().isPropForSmallK = true;
		GetComponent<AudioSource>().PlayOneShot(Snd_SunBeam);
		// Timeline: 4 s of beam, 1 s of the turn-to-stone animation, 1.25 s of the return to
		// normal, then the bird's recovered idle with the bird raised 0.8 units, and 2 s later
		// dialogue 89.
		yield return new WaitForSeconds((float)4);
		smallKanim.Play("SmallKTurnToStoneEnding");
		yield return new WaitForSeconds(1f);
		smallKanim.Play("SmallKBackToNormal");
		yield return new WaitForSeconds(1.25f);
		birdanim.Play("BirdBackFromStoneIdle");
		Vector3 temp = Bird.transform.position;
		temp.y = (Bird.transform.position.y + .80f);
		Bird.transform.position = temp;
		yield return new WaitForSeconds((float)2);
		DialogueScript.QueD(89);
	}

	public virtual System.Collections.IEnumerator BirdFlyAwayFromSmallK()
	{
		int i;
		i = default(int);
		GetComponent<AudioSource>().PlayOneShot(SndBirdTweet1);
		// Three passes set the rotation's y component to 0 and then 180, 0.3 s per pass, so the
		// bird flips back and forth for 0.9 s.
		for (i = 0; i <= 2; i++)
		{
			Quaternion rotation = Bird.transform.rotation;
			rotation.y = 0;
			Bird.transform.rotation = rotation;
			yield return new WaitForSeconds(0.15f);
			rotation = Bird.transform.rotation;
			rotation.y = 180;
			Bird.transform.rotation = rotation;
			yield return new WaitForSeconds(0.15f);
		}
		yield return new WaitForSeconds(0.25f);
		birdanim.Play("HelperBirdFly");
		GetComponent<AudioSource>().PlayOneShot(SndBirdFlap);
		// Moves 0.4 left and 0.14 up every 0.02 s until x is at or below -22. Starting from x = -2
		// takes about 50 steps (1 s) and rises 7 units. If the bird already starts at or past -22,
		// it does not move.
		while (Bird.transform.position.x > -22)
		{
			Vector3 temp = Bird.transform.position;
			temp.x = (Bird.transform.position.x - .4f);
			Bird.transform.position = temp;
			temp.y = (Bird.transform.position.y + .14f);
			Bird.transform.position = temp;
			yield return new WaitForSeconds(0.02f);
		}
		Debug.Log((object)"BirdFlyAwayFromSmallK() done.");
		yield break;
	}

	public virtual System.Collections.IEnumerator BirdAlertSmallK()
	{
		int i;
		i = default(int);
		Quaternion rotation;
		GetComponent<AudioSource>().PlayOneShot(SndBirdTweet1);
		// The same flip as the fly-away, in the opposite order. It ends with y at 180, plays the
		// second tweet and queues dialogue 90 after 0.5 s.
		for (i = 0; i <= 2; i++)
		{
			rotation = Bird.transform.rotation;
			rotation.y = 180;
			Bird.transform.rotation = rotation;
			yield return new WaitForSeconds(0.15f);
			rotation = Bird.transform.rotation;
			rotation.y = 0;
			Bird.transform.rotation = rotation;
			yield return new WaitForSeconds(0.15f);
		}
		yield return new WaitForSeconds(0.15f);
		rotation = Bird.transform.rotation;
		rotation.y = 180;
		Bird.transform.rotation = rotation;
		GetComponent<AudioSource>().PlayOneShot(SndBirdTweet2);
		yield return new WaitForSeconds(0.50f);
		DialogueScript.QueD(90);
	}

	public virtual System.Collections.IEnumerator TeleportSydneyHide()
	{
		Debug.Log((object)"TeleportSydneyHide() started.");
		yield return new WaitForSeconds(1.50f);
		GetComponent<AudioSource>().PlayOneShot(Snd_6SecRumble);
		int i;
		i = default(int);
		// 31 passes nudge Sydney 0.3 right and back with 0.06 s waits, about 3.7 s. Each pass
		// spawns a sparkle at a random whole-number offset and z -12.
		for (i = 0; i <= 30; i++)
		{
			Vector3 temp = SydneySprite.transform.position;
			temp.x = (SydneySprite.transform.position.x + .3f);
			SydneySprite.transform.position = temp;
			yield return new WaitForSeconds(0.060f);
			temp.x = (SydneySprite.transform.position.x - .3f);
			SydneySprite.transform.position = temp;
			yield return new WaitForSeconds(0.060f);
			randX = UnityEngine.Random.Range(-1, 3);
			randY = UnityEngine.Random.Range(-2, 2);
			Instantiate(MagicSparkle, new Vector3((SydneySprite.transform.position.x + randX), (SydneySprite.transform.position.y + randY), -12), Quaternion.identity);
		}
		// 13 blinks, each ending with the renderer off, so Sydney stays hidden afterwards.
		for (i = 0; i <= 12; i++)
		{
			SydneySprite.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.04f);
			SydneySprite.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.040f);
		}
		// A final sparkle marks Sydney's last position, and 1.5 s later dialogue 91 is queued.
		GetComponent<AudioSource>().PlayOneShot(collectSound);
		Instantiate(MagicSparkle, new Vector3(SydneySprite.transform.position.x, SydneySprite.transform.position.y, - 12), Quaternion.identity);
		yield return new WaitForSeconds(1.50f);
		DialogueScript.QueD(91);
	}

}
