/*
 * Runs the sun god prop in the shadow boss fight: it takes hits from the shadow boss's black beam,
 * shows cracks, smoke and flame waves as health falls, spawns skeleton enemies on a timer, and
 * plays a break-up cinematic at zero health. StartBattle turns the fight on and enables drops 12 s
 * later. FixedUpdate then runs PrepToDropEnemies and DropEnemies, which set allowNextDrop again
 * when they finish, while OnTriggerEnter sends hits to UpdateHeath, then AngryAnim and DropFlames.
 * The shared dropFlamesInProgress flag blocks enemy drops while a flame wave runs. Zero health
 * sets deathCounter to 1, which FixedUpdate turns into one run of StartDeathSeq.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class SunGodPropShadowFightScript : MonoBehaviour
{
	public bool isInShadowFight;

	/// <summary>
	/// Hit latch: OnTriggerEnter clears it on a beam hit and UpdateHeath sets it again once the hit
	/// reaction is over, so one beam counts once.
	/// </summary>
	public bool allowHit;

	public int health;

	/// <summary>
	/// Loop index shared by UpdateHeath and AngryAnim; the other coroutines declare their own local
	/// of the same name.
	/// </summary>
	public int i;

	/// <summary>
	/// 0 while the prop is alive; UpdateHeath sets it to 1 at zero health, and FixedUpdate then
	/// moves it to 2 and above so that StartDeathSeq starts only once.
	/// </summary>
	public int deathCounter;

	public GameObject whitePoofObj;

	/// <summary>
	/// Last random offset for a shake poof; DropFlames also reads randY to set the height of its
	/// flame row.
	/// </summary>
	public float randX;

	public float randY;

	public string mode;

	public GameObject enemyObj;

	public GameObject shadowSydney;

	/// <summary>
	/// Gate for the next enemy drop; FixedUpdate clears it before starting a drop, and DropEnemies,
	/// DropFlames or StartBattle set it again.
	/// </summary>
	public bool allowNextDrop;

	public GameObject mediumBlackFlame;

	public bool dropFlamesInProgress;

	public GameObject lightCrackEffectObj;

	public GameObject cinemaBarTop;

	public GameObject cinemaBarBottom;

	public GameObject sunGodCracksSprite;

	private tk2dSprite sunGodCracksSpriteTexture;

	public GameObject sunGodBroke1Sprite;

	public GameObject sunGodBroke2Sprite;

	public GameObject SunGodBlackParticleEmitter;

	public float tt;

	public float elapsed;

	public float roundTimeLeft;

	/// <summary>
	/// Seconds left until the next BlackBlinkEffect; counted down in FixedUpdate.
	/// </summary>
	public float timeRemaining;

	public GameObject ghostDeathObj;

	public virtual void Start()
	{
		timeRemaining = 1f;
		isInShadowFight = false;
		allowHit = true;
		health = 0;
		allowNextDrop = false;
		shadowSydney = GameObject.FindGameObjectWithTag("ShadowSydneyBossSprite");
		dropFlamesInProgress = false;
		deathCounter = 0;
		sunGodCracksSprite.GetComponent<Renderer>().enabled = false;
		// Cached so UpdateHeath can swap crack frames; frame 9 is the first crack stage that
		// UpdateHeath also uses.
		sunGodCracksSpriteTexture = (tk2dSprite)sunGodCracksSprite.GetComponent(typeof(tk2dSprite));
		sunGodCracksSpriteTexture.SetSprite(9);
		// Emission stays off until the first hit sets a rate.
		SetParticleAmount(0f);
	}

	public virtual void FixedUpdate()
	{
		// Drops wait until the shadow boss is neither zapping its beam nor holding a ready power
		// blast, and until no flame wave or death is under way.
		if (isInShadowFight && false == shadowSydney.GetComponent<ShadowSydneyBossScript>().ZapBlackBeamInProgress && false == shadowSydney.GetComponent<ShadowSydneyBossScript>().powerBlastReady && allowNextDrop && !dropFlamesInProgress && deathCounter == 0)
		{
			// Cleared at once so the next fixed steps do not start a second drop during the 8 s
			// wait.
			allowNextDrop = false;
			StartCoroutine(PrepToDropEnemies());
		}
		if (deathCounter > 0)
		{
			// Moving the counter from 1 to 2 before the coroutine starts, then to 3, means this
			// branch never sees 1 again; the counter just keeps rising after that.
			if (deathCounter == 1)
			{
				deathCounter++;
				StartCoroutine(StartDeathSeq());
			}
			deathCounter++;
		}
		if (deathCounter == 0 && isInShadowFight)
		{
			// Time.deltaTime returns the fixed timestep inside FixedUpdate, so this counts real
			// seconds.
			timeRemaining -= Time.deltaTime;
			if (!(timeRemaining >= 0f))
			{
				// The first blink comes 1 s after the fight starts (from Start), then one every 3
				// s.
				timeRemaining = 3f;
				StartCoroutine(BlackBlinkEffect());
			}
		}
	}

	public virtual IEnumerator BlackBlinkEffect()
	{
		// The number of blinks shows how much damage the prop has taken: only the exact health
		// values 85, 70, 55, 40, 25 and 10 give 1 to 6 blinks, and any other value gives none. If
		// health were set to 100, hits of 15 would step through exactly these values and then
		// reach -5.
		int blinkCounter = default(int);
		int i = default(int);
		blinkCounter = 0;
		if (health > 85)
		{
			blinkCounter = 0;
		}
		if (health == 85)
		{
			blinkCounter = 1;
		}
		if (health == 70)
		{
			blinkCounter = 2;
		}
		if (health == 55)
		{
			blinkCounter = 3;
		}
		if (health == 40)
		{
			blinkCounter = 4;
		}
		if (health == 25)
		{
			blinkCounter = 5;
		}
		if (health == 10)
		{
			blinkCounter = 6;
		}
		i = 1;
		while (i <= blinkCounter)
		{
			// GetComponentInChildren also searches this object itself, so the first tk2dSprite
			// found gets the tint; each blink is black then white, 0.03 s each.
			Color pixelColor = GetComponentInChildren<tk2dSprite>().color;
			pixelColor.r = 0f;
			pixelColor.g = 0f;
			pixelColor.b = 0f;
			GetComponentInChildren<tk2dSprite>().color = pixelColor;
			yield return new WaitForSeconds(0.03f);
			Color pixelColor2 = GetComponentInChildren<tk2dSprite>().color;
			pixelColor2.r = 1f;
			pixelColor2.g = 1f;
			pixelColor2.b = 1f;
			GetComponentInChildren<tk2dSprite>().color = pixelColor2;
			yield return new WaitForSeconds(0.03f);
			i++;
		}
		// At zero health or below, the sprite stays black after the blinks.
		if (health <= 0)
		{
			Color pixelColor3 = GetComponentInChildren<tk2dSprite>().color;
			pixelColor3.r = 0f;
			pixelColor3.g = 0f;
			pixelColor3.b = 0f;
			GetComponentInChildren<tk2dSprite>().color = pixelColor3;
		}
	}

	public virtual IEnumerator PrepToDropEnemies()
	{
		// Together with the 12 s wait at the end of DropEnemies, this spaces drop attempts about
		// 20 s apart.
		yield return new WaitForSeconds(8f);
		StartCoroutine(DropEnemies());
	}

	public virtual void SetHealth(int tmp)
	{
		health = tmp;
	}

	public virtual int GetDeathCounter()
	{
		return deathCounter;
	}

	public virtual IEnumerator StartBattle()
	{
		// Hits count from now on, but the first enemy drop waits 12 s.
		isInShadowFight = true;
		yield return new WaitForSeconds(12f);
		allowNextDrop = true;
	}

	public virtual bool GetDropFlamesInProgress()
	{
		return dropFlamesInProgress;
	}

	public virtual int GetHealth()
	{
		return health;
	}

	/// <summary>
	/// Handles one beam hit: takes 15 health, shakes, then shows the crack stage, smoke rate and
	/// light-crack frame for the new health, and either marks death or starts AngryAnim.
	/// </summary>
	public virtual IEnumerator UpdateHeath()
	{
		health -= 15;
		MainGameScript.ShakeScreen(6);
		MainGameScript.QueSound("SndIdolBossFistSmash");
		yield return new WaitForSeconds(0.05f);
		// Nine shake passes of 0.06 s. Each pass moves +0.4 from the current x and then -0.4, so
		// the prop ends where it started.
		for (i = 0; i <= 8; i++)
		{
			Vector3 pixelPosition = GetComponent<Transform>().position;
			pixelPosition.x = base.transform.position.x + 0.4f;
			GetComponent<Transform>().position = pixelPosition;
			yield return new WaitForSeconds(0.03f);
			Vector3 pixelPosition2 = GetComponent<Transform>().position;
			pixelPosition2.x = base.transform.position.x - 0.4f;
			GetComponent<Transform>().position = pixelPosition2;
			yield return new WaitForSeconds(0.03f);
			// With int arguments Random.Range excludes the maximum, so randX is -1 to 2 and randY
			// is -2 to 1.
			randX = Random.Range(-1, 3);
			randY = Random.Range(-2, 2);
			UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(GetComponent<Transform>().position.x + randX, GetComponent<Transform>().position.y + randY, -4f), Quaternion.identity);
		}
		yield return new WaitForSeconds(1f);
		// The stages match only the exact values listed; any other health from 1 to 69 leaves the
		// crack sprite and the smoke rate as they were.
		if (health >= 70)
		{
			sunGodCracksSpriteTexture.SetSprite(9);
			SetParticleAmount(5f);
		}
		if (health == 55)
		{
			sunGodCracksSpriteTexture.SetSprite(10);
			SetParticleAmount(15f);
		}
		if (health == 40)
		{
			sunGodCracksSpriteTexture.SetSprite(11);
			SetParticleAmount(25f);
		}
		if (health == 25)
		{
			sunGodCracksSpriteTexture.SetSprite(12);
			SetParticleAmount(45f);
		}
		if (health == 10)
		{
			sunGodCracksSpriteTexture.SetSprite(12);
			SetParticleAmount(65f);
		}
		if (health <= 0)
		{
			sunGodCracksSpriteTexture.SetSprite(13);
			SetParticleAmount(90f);
			Color pixelColor = GetComponentInChildren<tk2dSprite>().color;
			pixelColor.r = 0f;
			pixelColor.g = 0f;
			pixelColor.b = 0f;
			GetComponentInChildren<tk2dSprite>().color = pixelColor;
		}
		yield return new WaitForSeconds(0.5f);
		// Hits are allowed again about 2.1 s after the beam struck (0.05 + 9 × 0.06 + 1 + 0.5),
		// but OnTriggerEnter only calls UpdateHeath while deathCounter is 0.
		allowHit = true;
		GameObject lgo = null;
		// The crack effect is placed at a fixed world position, not relative to this prop.
		lgo = UnityEngine.Object.Instantiate(lightCrackEffectObj, new Vector3(379.2f, -53.5f, -1.03f), Quaternion.identity);
		MainGameScript.QueSound("SndIdolBossFistSmash");
		if (health >= 70)
		{
			lgo.SendMessage("SetFrame", 1);
		}
		if (health == 55)
		{
			lgo.SendMessage("SetFrame", 2);
		}
		if (health == 40)
		{
			lgo.SendMessage("SetFrame", 2);
		}
		if (health == 25)
		{
			lgo.SendMessage("SetFrame", 3);
		}
		if (health == 10)
		{
			lgo.SendMessage("SetFrame", 3);
		}
		if (health <= 0)
		{
			lgo.SendMessage("SetFrame", 4);
			// FixedUpdate picks this up on its next step and starts StartDeathSeq.
			deathCounter = 1;
		}
		lgo.SendMessage("StartEffect", true);
		if (health > 0)
		{
			StartCoroutine(AngryAnim());
		}
	}

	public virtual void SetParticleAmount(float tmp)
	{
		// The EmissionModule struct acts on the particle system directly, so setting rateOverTime
		// here changes the live emitter without writing the module back.
		ParticleSystem.EmissionModule emission = SunGodBlackParticleEmitter.GetComponent<ParticleSystem>().emission;
		emission.rateOverTime = new ParticleSystem.MinMaxCurve(tmp);
	}

	public virtual IEnumerator AngryAnim()
	{
		// Thirteen shake passes (about 0.8 s), then the flame wave begins.
		for (i = 0; i <= 12; i++)
		{
			Vector3 pixelPosition = GetComponent<Transform>().position;
			pixelPosition.x = base.transform.position.x + 0.4f;
			GetComponent<Transform>().position = pixelPosition;
			yield return new WaitForSeconds(0.03f);
			Vector3 pixelPosition2 = GetComponent<Transform>().position;
			pixelPosition2.x = base.transform.position.x - 0.4f;
			GetComponent<Transform>().position = pixelPosition2;
			yield return new WaitForSeconds(0.03f);
			randX = Random.Range(-1, 3);
			randY = Random.Range(-2, 2);
			UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(GetComponent<Transform>().position.x + randX, GetComponent<Transform>().position.y + randY, -4f), Quaternion.identity);
		}
		StartCoroutine(DropFlames());
	}

	/// <summary>
	/// Sweeps rows of black flames across the columns from x = 358 to 399, leaving a five-column
	/// gap in each row for the player to stand in. Health sets the row count: 1 at 70 or above, 2
	/// at 55 or 40, 3 at 25 or 10, and 0 for any other value.
	/// </summary>
	public virtual IEnumerator DropFlames()
	{
		int i = default(int);
		int ii = default(int);
		int dropFlameLoopCount = default(int);
		GameObject fgo = null;
		GameObject wpgo = null;
		int rndSpace = default(int);
		dropFlamesInProgress = true;
		if (health >= 70)
		{
			dropFlameLoopCount = 1;
		}
		if (health == 55)
		{
			dropFlameLoopCount = 2;
		}
		if (health == 40)
		{
			dropFlameLoopCount = 2;
		}
		if (health == 25)
		{
			dropFlameLoopCount = 3;
		}
		if (health == 10)
		{
			dropFlameLoopCount = 3;
		}
		ii = 1;
		while (ii <= dropFlameLoopCount)
		{
			// Picks 363 to 381. For example, 370 leaves columns 370 to 374 free of flames.
			rndSpace = Random.Range(363, 382);
			i = 358;
			while (i <= 399)
			{
				// A black poof marks every column, gap or not, at 6 units above the prop plus the
				// last randY.
				wpgo = UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(i, GetComponent<Transform>().position.y + 6f + randY, -1f), Quaternion.identity);
				Color pixelColor = wpgo.GetComponentInChildren<tk2dSprite>().color;
				pixelColor.r = 0f;
				pixelColor.g = 0f;
				pixelColor.b = 0f;
				wpgo.GetComponentInChildren<tk2dSprite>().color = pixelColor;
				yield return new WaitForSeconds(0.05f);
				// The flag is set again on every step, so it stays true for the whole wave.
				dropFlamesInProgress = true;
				if (i < rndSpace || i > rndSpace + 4)
				{
					fgo = UnityEngine.Object.Instantiate(mediumBlackFlame, new Vector3(i, GetComponent<Transform>().position.y + 6f + randY, -3.5f), Quaternion.identity);
					Color pixelColor2 = fgo.GetComponentInChildren<tk2dSprite>().color;
					pixelColor2.r = 0f;
					pixelColor2.g = 0f;
					pixelColor2.b = 0f;
					fgo.GetComponentInChildren<tk2dSprite>().color = pixelColor2;
					MainGameScript.QueSound("SndFireLong");
					yield return new WaitForSeconds(0.04f);
				}
				i++;
			}
			yield return new WaitForSeconds(1f);
			ii++;
		}
		// The flag stays set for 3 s after the last row, then the next enemy drop is allowed.
		yield return new WaitForSeconds(3f);
		dropFlamesInProgress = false;
		allowNextDrop = true;
	}

	public virtual IEnumerator DropEnemies()
	{
		Debug.Log("SunGodProp : DropEnemies...");
		int tmpCount = default(int);
		tmpCount = 0;
		// The loop only counts the array, so tmpCount equals the number of objects tagged as
		// walking skeletons.
		GameObject[] tmpFb = GameObject.FindGameObjectsWithTag("WalkingSkeletonPrefab");
		int num = 0;
		GameObject[] array = tmpFb;
		for (int length = array.Length; num < length; num++)
		{
			tmpCount++;
		}
		Debug.Log(RuntimeServices.op_Addition("DropEnemies : Count : ", tmpCount.ToString()));
		// A new skeleton is spawned only when none remain, no flame wave runs and the prop is
		// alive.
		if (tmpCount == 0 && !dropFlamesInProgress && deathCounter == 0)
		{
			int rndId = default(int);
			// Gives 0 to 3: variant 1 half of the time, variants 2 and 3 a quarter each.
			rndId = Random.Range(0, 4);
			if (rndId <= 1)
			{
				GameObject go = null;
				go = UnityEngine.Object.Instantiate(enemyObj, new Vector3(base.transform.position.x, base.transform.position.y, -4f), Quaternion.identity);
				// The variant setup runs as a coroutine on this component, not on the skeleton.
				StartCoroutine(go.GetComponent<WalkingSkeletonScript>().SetShadowFightObj(1));
			}
			if (rndId == 2)
			{
				GameObject go2 = null;
				go2 = UnityEngine.Object.Instantiate(enemyObj, new Vector3(base.transform.position.x, base.transform.position.y, -4f), Quaternion.identity);
				StartCoroutine(go2.GetComponent<WalkingSkeletonScript>().SetShadowFightObj(2));
			}
			if (rndId >= 3)
			{
				GameObject go3 = null;
				go3 = UnityEngine.Object.Instantiate(enemyObj, new Vector3(base.transform.position.x, base.transform.position.y, -4f), Quaternion.identity);
				StartCoroutine(go3.GetComponent<WalkingSkeletonScript>().SetShadowFightObj(3));
			}
		}
		// allowNextDrop is set again after 12 s even when nothing was spawned, so the check
		// repeats.
		yield return new WaitForSeconds(12f);
		allowNextDrop = true;
	}

	public virtual IEnumerator SunGodShakeDeathEffect()
	{
		int i = default(int);
		float randX = default(float);
		float randY = default(float);
		// 61 shake passes of 0.06 s, about 3.7 s, overlapping the rumble in StartDeathSeq.
		for (i = 0; i <= 60; i++)
		{
			Vector3 pixelPosition = GetComponent<Transform>().position;
			pixelPosition.x = base.transform.position.x + 0.4f;
			GetComponent<Transform>().position = pixelPosition;
			yield return new WaitForSeconds(0.03f);
			Vector3 pixelPosition2 = GetComponent<Transform>().position;
			pixelPosition2.x = base.transform.position.x - 0.4f;
			GetComponent<Transform>().position = pixelPosition2;
			yield return new WaitForSeconds(0.03f);
			randX = Random.Range(-1, 3);
			randY = Random.Range(-2, 2);
			UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(GetComponent<Transform>().position.x + randX, GetComponent<Transform>().position.y + randY, -4f), Quaternion.identity);
		}
	}

	/// <summary>
	/// Resets the saved checkpoint for the current profile: each key is built from the profile
	/// index and a suffix, deleted and written again with zero positions, the StatueRoom scene and
	/// BossRushComplete "false", then saved to disk.
	/// </summary>
	public virtual void ResetCPData()
	{
		int num = default(int);
		num = PlayerPrefs.GetInt("currentProfileIndex");
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(num, "_currentCPID"));
		PlayerPrefs.SetInt(RuntimeServices.op_Addition(num, "_currentCPID"), 0);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(num, "_currentCPPosX"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(num, "_currentCPPosX"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(num, "_currentCPPosY"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(num, "_currentCPPosY"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(num, "_currentCPCamPosX"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(num, "_currentCPCamPosX"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(num, "_currentCPCamPosY"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(num, "_currentCPCamPosY"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(num, "_currentCPPlayerXOffset"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(num, "_currentCPPlayerXOffset"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(num, "_currentCPPlayerYOffset"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(num, "_currentCPPlayerYOffset"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(num, "_currentCPOwnerSceneFileName"));
		PlayerPrefs.SetString(RuntimeServices.op_Addition(num, "_currentCPOwnerSceneFileName"), "StatueRoom");
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(num, "_BossRushComplete"));
		PlayerPrefs.SetString(RuntimeServices.op_Addition(num, "_BossRushComplete"), "false");
		PlayerPrefs.Save();
		Debug.Log("DONE... RESET CP DATA FOR ENDING.");
	}

	public virtual IEnumerator StartDeathSeq()
	{
		Debug.Log("StartDeathSeq()... Started");
		float i = default(float);
		ResetCPData();
		yield return new WaitForSeconds(0.15f);
		// Skeletons are destroyed once here and again after 2 s, which also removes any that
		// appeared in between.
		GameObject[] tmpFb = GameObject.FindGameObjectsWithTag("WalkingSkeletonPrefab");
		int num = 0;
		GameObject[] array = tmpFb;
		for (int length = array.Length; num < length; num++)
		{
			UnityEngine.Object.Destroy(array[num]);
		}
		// Player control and the character motor stay off for the rest of the sequence; they are
		// not turned back on in this script.
		PlayerScript.AllowPlayerControl = false;
		PlayerScript._chrMotor.enabled = false;
		BGMManagerScript.QueSong("StopSong");
		StartCoroutine(SetCinemaBars(true));
		StartCoroutine(SunGodShakeDeathEffect());
		MainGameScript.QueSound("Snd_6SecRumble");
		MainGameScript.ShakeScreen(60);
		yield return new WaitForSeconds(2f);
		tmpFb = GameObject.FindGameObjectsWithTag("WalkingSkeletonPrefab");
		int num2 = 0;
		GameObject[] array2 = tmpFb;
		for (int length2 = array2.Length; num2 < length2; num2++)
		{
			UnityEngine.Object.Destroy(array2[num2]);
		}
		yield return new WaitForSeconds(3f);
		// The cracked sprite is replaced by two broken halves, and the prop's tint is reset to
		// white after the black tint set at death.
		sunGodCracksSprite.GetComponent<Renderer>().enabled = false;
		sunGodBroke1Sprite.GetComponent<Renderer>().enabled = true;
		sunGodBroke2Sprite.GetComponent<Renderer>().enabled = true;
		Color pixelColor = GetComponentInChildren<tk2dSprite>().color;
		pixelColor.r = 1f;
		pixelColor.g = 1f;
		pixelColor.b = 1f;
		GetComponentInChildren<tk2dSprite>().color = pixelColor;
		SetParticleAmount(0f);
		// 81 steps of 0.04 s. Up to step 14 the halves drift apart and sink, each by an amount
		// that grows with the step: at step 6 they move 0.14 sideways and 0.06 down, and in total
		// about 2.45 sideways and 1.05 down. After step 14 the loop only waits.
		for (i = 0f; i <= 80f; i += 1f)
		{
			if (!(i > 14f))
			{
				Vector3 pixelPosition = sunGodBroke1Sprite.GetComponent<Transform>().position;
				pixelPosition.x = sunGodBroke1Sprite.transform.position.x - 0.07f * i / 3f;
				sunGodBroke1Sprite.GetComponent<Transform>().position = pixelPosition;
				Vector3 pixelPosition2 = sunGodBroke2Sprite.GetComponent<Transform>().position;
				pixelPosition2.x = sunGodBroke2Sprite.transform.position.x + 0.07f * i / 3f;
				sunGodBroke2Sprite.GetComponent<Transform>().position = pixelPosition2;
				Vector3 pixelPosition3 = sunGodBroke1Sprite.GetComponent<Transform>().position;
				pixelPosition3.y = sunGodBroke1Sprite.transform.position.y - 0.05f * i / 5f;
				sunGodBroke1Sprite.GetComponent<Transform>().position = pixelPosition3;
				Vector3 pixelPosition4 = sunGodBroke2Sprite.GetComponent<Transform>().position;
				pixelPosition4.y = sunGodBroke2Sprite.transform.position.y - 0.05f * i / 5f;
				sunGodBroke2Sprite.GetComponent<Transform>().position = pixelPosition4;
			}
			// The halves are hidden here, but GhostDeathAnim still reads their final positions.
			if (i == 14f)
			{
				StartCoroutine(GhostDeathAnim());
				sunGodBroke1Sprite.GetComponent<Renderer>().enabled = false;
				sunGodBroke2Sprite.GetComponent<Renderer>().enabled = false;
			}
			yield return new WaitForSeconds(0.04f);
		}
		// After about 3.2 s the shadow boss script takes over with PullIntoPlayer.
		StartCoroutine(shadowSydney.GetComponent<ShadowSydneyBossScript>().PullIntoPlayer());
	}

	public virtual IEnumerator GhostDeathAnim()
	{
		int i = default(int);
		int randX = default(int);
		int randY = default(int);
		int dir = default(int);
		// Unlocks the "SunGod" achievement through Steam_Events, then spawns ghosts for 71 steps
		// of 0.1 s.
		Steam_Events.UnlockAchive("SunGod");
		for (i = 0; i <= 70; i++)
		{
			randX = Random.Range(-11, 11);
			randY = Random.Range(-6, 6);
			// dir is 0 or 180, so each ghost is either facing right or mirrored about the y axis.
			dir = Random.Range(0, 2);
			if (dir == 0)
			{
				dir = 0;
			}
			else
			{
				dir = 180;
			}
			// Step 1 spawns a ghost at the first half and step 2 at the second. Steps 0 and 3
			// spawn nothing, and from step 4 on ghosts appear at random offsets of -11 to 10 by -6
			// to 5 around the prop.
			if (i == 1)
			{
				UnityEngine.Object.Instantiate(ghostDeathObj, new Vector3(sunGodBroke1Sprite.transform.position.x, sunGodBroke1Sprite.transform.position.y, -4f), Quaternion.Euler(0f, dir, 0f));
			}
			if (i == 2)
			{
				UnityEngine.Object.Instantiate(ghostDeathObj, new Vector3(sunGodBroke2Sprite.transform.position.x, sunGodBroke2Sprite.transform.position.y, -4f), Quaternion.Euler(0f, dir, 0f));
			}
			if (i > 3)
			{
				UnityEngine.Object.Instantiate(ghostDeathObj, new Vector3(GetComponent<Transform>().position.x + randX, GetComponent<Transform>().position.y + randY, -4f), Quaternion.Euler(0f, dir, 0f));
			}
			yield return new WaitForSeconds(0.1f);
		}
	}

	public virtual IEnumerator SetCinemaBars(bool tmp)
	{
		float x = default(float);
		// true turns the bars on and raises their alpha from 0 in 0.1 steps every 0.07 s, then
		// exits early; false lowers alpha from 1 the same way and hides the bars only after the
		// fade.
		if (tmp)
		{
			cinemaBarTop.GetComponent<Renderer>().enabled = tmp;
			cinemaBarBottom.GetComponent<Renderer>().enabled = tmp;
			for (x = 0f; x <= 1.1f; x += 0.1f)
			{
				Color pixelColor = cinemaBarTop.GetComponent<Renderer>().material.color;
				pixelColor.a = x;
				cinemaBarTop.GetComponent<Renderer>().material.color = pixelColor;
				Color pixelColor2 = cinemaBarBottom.GetComponent<Renderer>().material.color;
				pixelColor2.a = x;
				cinemaBarBottom.GetComponent<Renderer>().material.color = pixelColor2;
				yield return new WaitForSeconds(0.07f);
			}
		}
		if (tmp)
		{
			yield break;
		}
		for (x = 1f; x >= -0.1f; x -= 0.1f)
		{
			Color pixelColor3 = cinemaBarTop.GetComponent<Renderer>().material.color;
			pixelColor3.a = x;
			cinemaBarTop.GetComponent<Renderer>().material.color = pixelColor3;
			Color pixelColor4 = cinemaBarBottom.GetComponent<Renderer>().material.color;
			pixelColor4.a = x;
			cinemaBarBottom.GetComponent<Renderer>().material.color = pixelColor4;
			yield return new WaitForSeconds(0.07f);
		}
		cinemaBarTop.GetComponent<Renderer>().enabled = tmp;
		cinemaBarBottom.GetComponent<Renderer>().enabled = tmp;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Unity names an instantiated copy with a "(Clone)" suffix, so only spawned beam objects
		// match this name exactly.
		if (other.name == "BlackBeamPrefab(Clone)" && allowHit && isInShadowFight)
		{
			// The latch is cleared even after death; UpdateHeath is then skipped, but a hit still
			// in progress sets the latch again when it finishes.
			allowHit = false;
			if (deathCounter == 0)
			{
				StartCoroutine(UpdateHeath());
			}
		}
	}
}
