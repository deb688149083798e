/*
 * Runs a sea boss fight as a string-driven state machine. A FocusPlane trigger starts StartBattle,
 * which plays the intro, fills the HUD life meter and sets Mode to "AttackPattern0". Update then
 * starts whichever pattern coroutine matches Mode whenever AttackCounter is 0. Each pattern raises
 * AttackCounter at once so it is not restarted, and at its end names the next Mode and clears the
 * counter. Hits from OnTriggerEnter lower health, and UpdateBossHealth switches Mode to "BossDead"
 * at zero or below, which Update turns into a single DeathSeq run that saves progress and gives
 * control back.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SeaBossMainScript : MonoBehaviour
{
	public GameObject Brick;
	public string Mode;
	
	public tk2dSprite objTexture;
	public GameObject StoneHeadMask;
	public GameObject StoneHeadMaskBroken;
	public GameObject PoofPrefab;
	public GameObject BossDeathParticleObj;
	public GameObject LightningObj;
	public GameObject LightningBallObj;
	public GameObject DoorBarrier;
	public Transform DoorBarrierPosDummy;
	/// <summary>
	/// The four clips stay null until StartBattle loads them from Resources, so every PlayOneShot
	/// on them relies on the battle having started.
	/// </summary>
	AudioClip SndScream;
	AudioClip SndHit;
	AudioClip SndBossHit;
	AudioClip SndLightningBall;
	public GameObject barrier;
	/// <summary>
	/// Set to 5 in StartBattle and then refilled by FillPowerMeter, whose loop ends with health at
	/// 105. Each qualifying hit takes 4, so the 27th hit brings it to -3 (105 - 27 * 4).
	/// </summary>
	public int health;
	/// <summary>
	/// Counts FillPowerMeter calls; only the call that raises it to exactly 1 does the fill, so
	/// later calls do nothing.
	/// </summary>
	public int isFillLifeMeterRunning;
	/// <summary>
	/// Guard shared by Update, the patterns, UpdateBossHealth and DeathSeq: 0 means the current
	/// Mode's coroutine may start, anything higher means one is already running.
	/// </summary>
	public int AttackCounter;
	public GameObject BubbleObj;
	public GameObject JellyFishObj;
	/// <summary>
	/// Holds 80 when the mouth is open and 81 when closed; UpdateBossHealth adds 14 to it for a
	/// hit-flash frame.
	/// </summary>
	public int BossFrameIndex;
	/// <summary>
	/// Records the Mode that was active when health ran out, so DeathSeq knows whether the boss
	/// stands upright or lies turned.
	/// </summary>
	public string FinalAttachPatternWas;
	public int DeathCounter;

	public virtual IEnumerator StartBattle()
	{
		int i;
		float x;
		float y;
		float z;
		GameObject go = null;
		float r;
		Debug.Log("StartBattle.......");
		// Setting Mode away from empty right away keeps OnTriggerEnter from starting a second
		// intro, and no pattern Mode means hits are ignored during the intro.
		Mode = "StartBattleSeq";
		PlayerScript.AllowPlayerControl = false;
		DeathCounter = 0;
		((Renderer)StoneHeadMaskBroken.GetComponent(typeof(Renderer))).enabled = false;
		FinalAttachPatternWas = string.Empty;
		BossFrameIndex = 81;
		health = 5;
		SndScream = (AudioClip)Resources.Load("Sounds/sfx - serpdead smp2", typeof(AudioClip));
		SndHit = (AudioClip)Resources.Load("Sounds/sfx serphit chip", typeof(AudioClip));
		SndBossHit = (AudioClip)Resources.Load("Sounds/sfx-serpdead-short-hit", typeof(AudioClip));
		SndLightningBall = (AudioClip)Resources.Load("Sounds/LightningBallSnd", typeof(AudioClip));
		objTexture = (tk2dSprite)GetComponent(typeof(tk2dSprite));
		isFillLifeMeterRunning = 0;
		Instantiate(DoorBarrier, new Vector3(DoorBarrierPosDummy.transform.position.x, DoorBarrierPosDummy.transform.position.y, DoorBarrierPosDummy.transform.position.z), Quaternion.identity);
		MainGameScript.ShakeScreen(4);
		gameObject.GetComponent<AudioSource>().PlayOneShot(SndHit);
		BGMManagerScript.QueSong("StopSong");
		yield return new WaitForSeconds(2f);
		BGMManagerScript.QueSong("Boss1");
		((Renderer)StoneHeadMask.GetComponent(typeof(Renderer))).enabled = false;
		((Renderer)StoneHeadMaskBroken.GetComponent(typeof(Renderer))).enabled = true;
		MainGameScript.ShakeScreen(10);
		i = 0;
		// Spawns 9 columns by 4 rows, 36 debris bricks, left of the boss. A random spread r in 0
		// to 0.15 scales each brick's x offset by its column, so far columns fly wider.
		while (i <= 8)
		{
			for (int ii = 0; ii <= 3; ii++)
			{
				go = Instantiate(Brick, new Vector3(transform.position.x + i * 0.45f - 10, transform.position.y + ii * 0.65f - 0.9f, transform.position.z - 10), Quaternion.identity);
				go.SendMessage("SetTexture", 46);
				r = UnityEngine.Random.Range(0, 0.15f);
				go.SendMessage("SetXoffset", i * r + 0.25f);
				go.SendMessage("SetYoffset", i * r / 3);
				go.SendMessage("SetDirection", 1);
				go.SendMessage("SetShotType", 46);
				go.SendMessage("SetGravity", true);
				MainGameScript.QueSound("bombexplosion");
			}
			yield return new WaitForSeconds(0.02f);
			i += 1;
		}
		i = 0;
		// Six steps of 1.8 slide the boss 10.8 units left into view.
		while (i <= 5)
		{
			transform.position = new Vector3(x = transform.position.x - 1.8f, y = transform.position.y, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			i += 1;
		}
		yield return new WaitForSeconds(1);
		OpenMouth();
		Instantiate(LightningObj, new Vector3(transform.position.x + 4, transform.position.y, transform.position.z - 10), Quaternion.Euler(new Vector3(0, 0, 90)));
		gameObject.GetComponent<AudioSource>().PlayOneShot(SndScream);
		i = 0;
		// 26 up-and-down pairs of 0.15 make a shudder that ends back at the starting height.
		while (i <= 25)
		{
			transform.position = new Vector3(x = transform.position.x, y = transform.position.y + 0.15f, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			transform.position = new Vector3(x = transform.position.x, y = transform.position.y - 0.15f, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			i += 1;
		}
		CloseMouth();
		yield return new WaitForSeconds(1f);
		i = 0;
		// 13 steps of 0.25 pull the boss back 3.25 units right.
		while (i <= 12)
		{
			transform.position = new Vector3(x = transform.position.x + 0.25f, y = transform.position.y, z = transform.position.z);
			yield return new WaitForSeconds(0.03f);
			i += 1;
		}
		yield return new WaitForSeconds(1.5f);
		MainGameScript.SetHudGemCountVisible(false);
		MainGameScript.DrawBossLifeMeter(health);
		// The fill runs about 1.6 s (21 draws at 0.075 s). It ends before the 2.5 s wait below
		// sets the first attack Mode, so hits cannot lower health while it counts up.
		StartCoroutine(FillPowerMeter());
		GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.localPosition = new Vector3(x = 52.5f, y = GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.localPosition.y, z = GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.localPosition.z);
		yield return new WaitForSeconds(2.5f);
		// AttackCounter must be 0 here for Update to start AttackPattern0 on the next frame.
		Mode = "AttackPattern0";
		AttackCounter = 0;
		PlayerScript.AllowPlayerControl = true;
	}

	public virtual void OpenMouth()
	{
		objTexture.SetSprite(80);
		BossFrameIndex = 80;
	}

	public virtual void CloseMouth()
	{
		objTexture.SetSprite(81);
		BossFrameIndex = 81;
	}

	public virtual void Update()
	{
		// Nothing starts while paused or in a submenu, though coroutines already running keep
		// going.
		if (!PlayerScript.gamePaused && !PlayerScript.subMenuVisible)
		{
			if (Mode == "AttackPattern0" && AttackCounter == 0 && health > 0)
			{
				StartCoroutine("AttackPattern0");
			}
			if (Mode == "AttackPattern1" && AttackCounter == 0 && health > 0)
			{
				StartCoroutine("AttackPattern1");
			}
			if (Mode == "AttackPattern2" && AttackCounter == 0 && health > 0)
			{
				StartCoroutine("AttackPattern2");
			}
			if (Mode == "AttackPattern3" && AttackCounter == 0 && health > 0)
			{
				StartCoroutine("AttackPattern3");
			}
			// UpdateBossHealth clears AttackCounter when it sets "BossDead", so this branch can
			// run.
			if (Mode == "BossDead" && AttackCounter == 0 && health <= 0)
			{
				// The patterns were started by name, which is what lets them be stopped by name
				// here. Raising AttackCounter and checking DeathCounter keeps DeathSeq from
				// starting more than once.
				StopCoroutine("AttackPattern0");
				StopCoroutine("AttackPattern1");
				StopCoroutine("AttackPattern2");
				StopCoroutine("AttackPattern3");
				if (AttackCounter == 0)
				{
					AttackCounter++;
					if (DeathCounter == 0)
					{
						StartCoroutine(DeathSeq());
					}
				}
			}
		}
	}

	public virtual IEnumerator AttackPattern0()
	{
		int i;
		float x;
		float y;
		float z;
		AttackCounter++;
		// Five shots at 2.5 s each take 12.5 s, which fits inside the 14 s wait, so the shooting
		// has ended before the boss moves.
		StartCoroutine(ShotLightningBalls(5));
		yield return new WaitForSeconds(14);
		i = 0;
		while (i <= 2)
		{
			// Lunges 3.45 units left (3 × 1.15), fires lightning, then eases 2.75 units right (11
			// × 0.25).
			transform.position = new Vector3(x = transform.position.x - 1.15f, y = transform.position.y, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			i++;
		}
		Instantiate(LightningObj, new Vector3(transform.position.x + 4, transform.position.y, transform.position.z - 10), Quaternion.Euler(new Vector3(0, 0, 90)));
		yield return new WaitForSeconds(3);
		i = 0;
		while (i <= 10)
		{
			transform.position = new Vector3(x = transform.position.x + 0.25f, y = transform.position.y, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			i++;
		}
		yield return new WaitForSeconds(1);
		// Pattern 0 runs only once, right after the intro; later cycles go 2, then 1, then 2 or 3.
		Mode = "AttackPattern2";
		AttackCounter = 0;
	}

	public virtual IEnumerator AttackPattern1()
	{
		int i;
		float x;
		float y;
		float z;
		AttackCounter++;
		i = 0;
		// Adds a 7.5-unit slide left (6 × 1.25) before the same shooting sequence as pattern 0.
		while (i <= 5)
		{
			transform.position = new Vector3(x = transform.position.x - 1.25f, y = transform.position.y, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			i++;
		}
		StartCoroutine(ShotLightningBalls(5));
		yield return new WaitForSeconds(14);
		i = 0;
		while (i <= 2)
		{
			transform.position = new Vector3(x = transform.position.x - 1.15f, y = transform.position.y, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			i++;
		}
		Instantiate(LightningObj, new Vector3(transform.position.x + 4, transform.position.y, transform.position.z - 10), Quaternion.Euler(new Vector3(0, 0, 90)));
		yield return new WaitForSeconds(3);
		i = 0;
		while (i <= 10)
		{
			transform.position = new Vector3(x = transform.position.x + 0.25f, y = transform.position.y, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			i++;
		}
		yield return new WaitForSeconds(2);
		// With health starting at 105, the jellyfish attack (pattern 3) appears only after health
		// has been worn down to 50 or less.
		if (health <= 50)
		{
			Mode = "AttackPattern3";
			AttackCounter = 0;
		}
		else
		{
			Mode = "AttackPattern2";
			AttackCounter = 0;
		}
	}

	public virtual IEnumerator AttackPattern2()
	{
		Debug.Log("AttackPattern2() Start");
		int i;
		float x;
		float y;
		float z;
		AttackCounter++;
		i = 0;
		// Slides 5.6 units right (16 × 0.35), then jumps to a fixed local spot above and turns the
		// sprite a quarter turn about z.
		while (i <= 15)
		{
			transform.position = new Vector3(x = transform.position.x + 0.35f, y = transform.position.y, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			i++;
		}
		yield return new WaitForSeconds(1);
		transform.localPosition = new Vector3(x = -2.658f, y = transform.localPosition.y, z = transform.localPosition.z);
		transform.localPosition = new Vector3(x = transform.localPosition.x, y = 32.558f, z = transform.localPosition.z);
		// Clears the quaternion's z component before Rotate adds 90 degrees about z.
		transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, z = 0, transform.rotation.w);
		transform.Rotate(0, 0, 90);
		i = 0;
		// Drops 11.25 units (15 × 0.75) and then rises 3.75 (15 × 0.25) before firing.
		while (i <= 14)
		{
			transform.position = new Vector3(x = transform.position.x, y = transform.position.y - 0.75f, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			i++;
		}
		yield return new WaitForSeconds(1);
		i = 0;
		while (i <= 14)
		{
			transform.position = new Vector3(x = transform.position.x, y = transform.position.y + 0.25f, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			i++;
		}
		// Three shots take 7.5 s, inside the 9 s wait. ShotLightningBalls reads Mode as
		// "AttackPattern2" and aims its spawns downward.
		StartCoroutine(ShotLightningBalls(3));
		yield return new WaitForSeconds(9);
		i = 0;
		while (i <= 14)
		{
			transform.position = new Vector3(x = transform.position.x, y = transform.position.y + 0.55f, z = transform.position.z);
			yield return new WaitForSeconds(0.02f);
			i++;
		}
		yield return new WaitForSeconds(2.5f);
		// Clears the z component of the rotation, then snaps back to the fixed local position that
		// the other patterns start from.
		transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, z = 0, transform.rotation.w);
		transform.Rotate(0, 0, 0);
		transform.localPosition = new Vector3(x = 19.731f, y = transform.localPosition.y, z = transform.localPosition.z);
		transform.localPosition = new Vector3(x = transform.localPosition.x, y = 13.5109f, z = transform.localPosition.z);
		Mode = "AttackPattern1";
		AttackCounter = 0;
	}

	public virtual IEnumerator AttackPattern3()
	{
		Debug.Log("AttackPattern3()");
		AttackCounter++;
		OpenMouth();
		GameObject go = null;
		int i;
		float offset;
		i = 0;
		// Releases seven jellyfish 0.2 s apart. Random.Range with int arguments gives -5 to -1, so
		// each path sits 9 to 13 units left of the boss and spans 8 units vertically.
		while (i <= 6)
		{
			go = Instantiate(JellyFishObj, new Vector3(transform.position.x - 4, transform.position.y, transform.position.z - 10), Quaternion.Euler(new Vector3(0, 0, 0)));
			offset = UnityEngine.Random.Range(-5, 0);
			go.GetComponent<MovingTwoPointScript>().PositionA.x = transform.position.x - 8 + offset;
			go.GetComponent<MovingTwoPointScript>().PositionA.y = transform.position.y - 4;
			go.GetComponent<MovingTwoPointScript>().PositionB.x = transform.position.x - 8 + offset;
			go.GetComponent<MovingTwoPointScript>().PositionB.y = transform.position.y + 4;
			// i / 7 is integer division: for i from 0 to 6 it is 0, so each jellyfish gets Speed
			// 8.
			go.GetComponent<MovingTwoPointScript>().Speed = 4 * (i / 7 + 2);
			MainGameScript.QueSound("WaterDrip");
			yield return new WaitForSeconds(0.2f);
			i++;
		}
		CloseMouth();
		yield return new WaitForSeconds(4);
		Mode = "AttackPattern2";
		AttackCounter = 0;
	}

	public virtual IEnumerator FillPowerMeter()
	{
		isFillLifeMeterRunning++;
		if (isFillLifeMeterRunning == 1)
		{
			float x;
			float y;
			float z;
			// Places the boss meter 32 units right of the HUD object, keeping the meter's own y
			// and z.
			GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position = new Vector3(x = GameObject.FindGameObjectWithTag("HUD").transform.position.x + 32, y = GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position.y, z = GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position.z);
			health = 0;
			// Draws 0, 5, ..., 100, which is 21 steps, and exits once health reaches 105, which
			// meets the check below.
			while (health <= 100)
			{
				MainGameScript.DrawBossLifeMeter(health);
				MainGameScript.QueSound("EnemyHit");
				yield return new WaitForSeconds(0.075f);
				health += 5;
			}
			if (health >= 100)
				PlayerScript.AllowPlayerControl = true;
		}
	}

	public virtual IEnumerator ShotLightningBalls(int NbrOfShots)
	{
		int i;
		i = 0;
		OpenMouth();
		// Mode is read on every shot because this coroutine runs beside the pattern that started
		// it. Upright modes fire left from the mouth, while "AttackPattern2" fires below the
		// turned boss with vertical lightning.
		while (i < NbrOfShots)
		{
			MainGameScript.ShakeScreen(6);
			OpenMouth();
			if (Mode == "AttackPattern0" || Mode == "AttackPattern1" || Mode == "AttackPattern3")
				Instantiate(LightningBallObj, new Vector3(transform.position.x - 3.75f, transform.position.y, transform.position.z), Quaternion.identity);
			else if (Mode == "AttackPattern2")
				Instantiate(LightningBallObj, new Vector3(transform.position.x + 0.5f, transform.position.y - 4.2f, transform.position.z), Quaternion.identity);
			if (Mode == "AttackPattern0" || Mode == "AttackPattern1" || Mode == "AttackPattern3")
				Instantiate(LightningObj, new Vector3(transform.position.x + 4, transform.position.y, transform.position.z - 10), Quaternion.Euler(new Vector3(0, 0, 90)));
			else if (Mode == "AttackPattern2")
				Instantiate(LightningObj, new Vector3(transform.position.x, transform.position.y + 3.25f, transform.position.z - 10), Quaternion.Euler(new Vector3(0, 0, 0)));
			gameObject.GetComponent<AudioSource>().PlayOneShot(SndLightningBall);
			// Each shot holds the mouth open for 2.5 s before closing it.
			yield return new WaitForSeconds(2.5f);
			CloseMouth();
			i++;
		}
		CloseMouth();
	}

	public virtual IEnumerator UpdateBossHealth()
	{
		MainGameScript.DrawBossLifeMeter(health);
		gameObject.GetComponent<AudioSource>().PlayOneShot(SndHit);
		// OpenMouth sets BossFrameIndex to 80, so the flash shows sprite 94 for 0.1 s, then 80,
		// and CloseMouth then leaves 81.
		OpenMouth();
		// Turning the collider off for 0.5 s lets one hit count only once instead of once per
		// overlapping trigger.
		gameObject.GetComponent<Renderer>().GetComponent<Collider>().enabled = false;
		((tk2dSprite)GetComponent(typeof(tk2dSprite))).SetSprite(BossFrameIndex + 14);
		yield return new WaitForSeconds(0.1f);
		((tk2dSprite)GetComponent(typeof(tk2dSprite))).SetSprite(BossFrameIndex);
		CloseMouth();
		yield return new WaitForSeconds(0.4f);
		gameObject.GetComponent<Renderer>().GetComponent<Collider>().enabled = true;
		// Checked after the flash, so the killing hit still plays its animation before Update sees
		// "BossDead".
		if (health <= 0)
		{
			FinalAttachPatternWas = Mode;
			Mode = "BossDead";
			AttackCounter = 0;
		}
	}

	public virtual IEnumerator DeathSeq()
	{
		int i;
		int x;
		float y;
		float z;
		DeathCounter++;
		AttackCounter++;
		// The collider stays off, so no further hits or contact damage register during the death.
		gameObject.GetComponent<Renderer>().GetComponent<Collider>().enabled = false;
		OpenMouth();
		PlayerScript.SetPlayerMovement(false);
		BGMManagerScript.QueSong("StopSong");
		yield return new WaitForSeconds(0.2f);
		gameObject.GetComponent<AudioSource>().PlayOneShot(SndScream);
		yield return new WaitForSeconds(0.3f);
		gameObject.GetComponent<AudioSource>().PlayOneShot(SndScream);
		MainGameScript.ShakeScreen(25);
		i = 0;
		// 16 bursts of three poofs, 0.2 s apart. They form a horizontal row 3 units apart in
		// upright modes and a vertical column after pattern 2, matching the boss's orientation.
		while (i <= 15)
		{
			x = UnityEngine.Random.Range(0, 5);
			if ((FinalAttachPatternWas == "AttackPattern0" || FinalAttachPatternWas == "AttackPattern1" || FinalAttachPatternWas == "AttackPattern3"))
			{
				Instantiate(PoofPrefab, new Vector3(transform.position.x - 0.25f - 3, transform.position.y, transform.position.z - 2), Quaternion.identity);
				Instantiate(PoofPrefab, new Vector3(transform.position.x - 0.25f, transform.position.y, transform.position.z - 2), Quaternion.identity);
				Instantiate(PoofPrefab, new Vector3(transform.position.x - 0.25f + 3, transform.position.y, transform.position.z - 2), Quaternion.identity);
			}
			if (FinalAttachPatternWas == "AttackPattern2")
			{
				Debug.Log("death seq with 90 degree angle");
				Instantiate(PoofPrefab, new Vector3(transform.position.x - 0.25f, transform.position.y - 3, transform.position.z - 2), Quaternion.identity);
				Instantiate(PoofPrefab, new Vector3(transform.position.x - 0.25f, transform.position.y, transform.position.z - 2), Quaternion.identity);
				Instantiate(PoofPrefab, new Vector3(transform.position.x - 0.25f, transform.position.y + 3, transform.position.z - 2), Quaternion.identity);
			}
			yield return new WaitForSeconds(0.2f);
			i++;
		}
		OpenMouth();
		// The level-complete flag is set before SavePlayerPrefs so the save includes it.
		MainGameScript.SetSaveLevelCompleteFlag(SceneIDScript._thisSceneFileName, true);
		yield return new WaitForSeconds(0.1f);
		MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(1f);
		i = 0;
		// Shrinks the height by 0.25 per step until it is under 0.01; later iterations skip the
		// wait, so the loop ends at once.
		while (i <= 50)
		{
			if (!(transform.localScale.y < 0.01f))
			{
				transform.localScale = new Vector3(transform.localScale.x, y = transform.localScale.y - 0.25f, z = transform.localScale.z);
				yield return new WaitForSeconds(0.01f);
			}
			i++;
		}
		gameObject.GetComponent<Renderer>().enabled = false;
		MainGameScript.ShakeScreen(4);
		Vector3 tmpPos;
		tmpPos = default(Vector3);
		tmpPos = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position;
		tmpPos.y = tmpPos.y + 3;
		// The statue sequence runs only when the profile's "_EventClearedUnderGroundCave1" key is
		// 0 or absent, spawning 3 units above the player sprite.
		if (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventClearedUnderGroundCave1") == 0)
			MainGameScript.CreateHaabStatueSeq(4, tmpPos);
		PlayerScript.SetPlayerMovement(false);
		// Keys are prefixed with the profile index so each save profile keeps its own cleared
		// flag.
		PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_ClearedUnderGroundCave1");
		PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_ClearedUnderGroundCave1", 1);
		PlayerPrefs.Save();
		// Removes the barrier object, then plays the secret sound and waits 1.5 s before the
		// player may move again.
		UnityEngine.Object.Destroy(barrier);
		MainGameScript.QueSound("SndSecretFound");
		yield return new WaitForSeconds(1.5f);
		PlayerScript.SetPlayerMovement(true);
		Debug.Log("DeathSeq() Done - Allow player to move again.");
		string BGMName;
		BGMName = null;
		// Resumes the scene's normal track, named "BGM" plus the scene's BGM number.
		BGMName = "BGM" + SceneIDScript._BGMNbrToPlay.ToString();
		BGMManagerScript.QueSong(BGMName);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// The battle starts when the boss comes into the camera's focus, once.
		if (other.tag == "FocusPlane" && Mode == string.Empty)
			StartCoroutine(StartBattle());
		// Weapon hits count only during an attack pattern and while health is not negative. Each
		// hit takes 4 and starts UpdateBossHealth, which disables the collider briefly.
		if (other.tag == "Boomerang" || other.tag == "WhipHitBox")
			if (health >= 0)
				if (Mode == "AttackPattern0" || Mode == "AttackPattern1" || Mode == "AttackPattern2" || Mode == "AttackPattern3")
				{
					health -= 4;
					gameObject.GetComponent<AudioSource>().PlayOneShot(SndBossHit);
					StartCoroutine(UpdateBossHealth());
				}
		// Touching the boss hurts the player under the same Mode and health conditions as weapon
		// hits.
		if (other.tag == "PlayerSprite" || other.tag == "PlayerFootCollider")
			if (health >= 0)
				if (Mode == "AttackPattern0" || Mode == "AttackPattern1" || Mode == "AttackPattern2" || Mode == "AttackPattern3")
					PlayerScript.ChangePlayerHealth(1);
	}

	public virtual void Main()
	{
	}
}
