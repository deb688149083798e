/*
 * Moves one particle of a boss's death sequence. After SetParticleMode and SetParticleDirection
 * are called, FixedUpdate drifts it outward in one of eight directions at a decaying speed, while
 * RandFace swaps its face sprite behind a poof. After a delay the particle turns its collider on
 * and homes in on the player, leaving trail particles. On touching the player, mode 0 or 99 raises
 * a game-wide win or warp flag and removes the particle two seconds later. Mode 1 holds player
 * control off for 1.1 seconds before removing it.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BossDeathParticleScript : MonoBehaviour
{
	public int directionID;

	/// <summary>
	/// Modes 0 and 99 set game-wide flags on player contact, mode 1 hides the sprite and only
	/// freezes the player, and mode 99 also skips the launch delay.
	/// </summary>
	public int cutSceneModeID;

	/// <summary>
	/// Drift speed factor, set to 8 at launch and divided by 1.05 every fixed step, so it shrinks
	/// toward zero without reaching it.
	/// </summary>
	public float counter;

	public int spawnTrailParticleCounter;

	public Transform pObj;

	public bool chaseMode;

	public bool playerInfected;

	public int bossID;

	public int randFaceNbr;

	public tk2dSpriteAnimator anim;

	public tk2dSprite objTexture;

	public float RandFaceDelayTimer;

	public GameObject poofObj;

	public GameObject trailParticleObj;

	public BossDeathParticleScript()
	{
	}

	/// <summary>
	/// Call this before SetParticleDirection, since that coroutine reads cutSceneModeID to decide
	/// whether to wait.
	/// </summary>
	public virtual void SetParticleMode(int modeID)
	{
		cutSceneModeID = modeID;
		bool flag = modeID == 1;
		if (flag)
		{
			GetComponent<Renderer>().enabled = false;
		}
		spawnTrailParticleCounter = 0;
	}

	public virtual void SetRandFaceDelayTimer(float tmp)
	{
		RandFaceDelayTimer = tmp;
	}

	public virtual IEnumerator RandFace(bool tmp)
	{
		// Range with integer bounds excludes the maximum, so the face index is 0 to 19.
		randFaceNbr = UnityEngine.Random.Range(0, 20);
		Debug.Log(RuntimeServices.op_Addition("randFaceNbr() : ", randFaceNbr.ToString()));
		// A delay of zero or less falls back to two seconds.
		bool flag = RandFaceDelayTimer > 0;
		if (flag)
		{
			yield return new WaitForSeconds(RandFaceDelayTimer);
		}
		else
		{
			yield return new WaitForSeconds(2);
		}
		anim.Stop();
		CreatePoof();
		objTexture = (tk2dSprite)gameObject.GetComponent(typeof(tk2dSprite));
		objTexture.SetSprite(randFaceNbr);
	}

	public virtual void CreatePoof()
	{
		UnityEngine.Object.Instantiate(poofObj, new Vector3(transform.position.x, transform.position.y, -2), Quaternion.identity);
	}

	public virtual void CreateTrailParticle()
	{
		UnityEngine.Object.Instantiate(trailParticleObj, new Vector3(transform.position.x, transform.position.y, -2), Quaternion.identity);
	}

	public virtual IEnumerator SetParticleDirection(int dirID)
	{
		directionID = dirID;
		StartCoroutine(RandFace(true));
		counter = 8;
		chaseMode = false;
		playerInfected = false;
		// The collider stays off during the launch, so the particle cannot touch the player before
		// chasing begins.
		GetComponent<Collider>().enabled = false;
		bool flag = cutSceneModeID == 99;
		if (!flag)
		{
			// Mode 99 starts chasing at once; every other mode drifts for 3.75 seconds first.
			yield return new WaitForSeconds(3.75f);
		}
		GameObject gameObject = null;
		gameObject = GameObject.FindGameObjectWithTag("PlayerSprite");
		if ((bool)gameObject)
		{
			pObj = gameObject.transform;
		}
		chaseMode = true;
		GetComponent<Collider>().enabled = true;
		ChasePlayer();
	}

	public virtual void ChasePlayer()
	{
		float num = transform.position.y + UnityEngine.Random.Range(-0.3f, 0.3f);
		Vector3 position = transform.position;
		float y;
		position.y = (y = num);
		transform.position = position;
		transform.LookAt(pObj);
		// Each call moves the particle 24 units per second toward the player, after a random
		// vertical jitter of up to 0.3 units.
		transform.Translate(Vector3.forward * 24 * Time.deltaTime);
		int num2 = 0;
		Quaternion rotation = transform.rotation;
		float x;
		rotation.x = (x = num2);
		transform.rotation = rotation;
		int num3 = 0;
		Quaternion rotation2 = transform.rotation;
		float y2;
		rotation2.y = (y2 = num3);
		transform.rotation = rotation2;
		int num4 = 0;
		Quaternion rotation3 = transform.rotation;
		float z;
		rotation3.z = (z = num4);
		transform.rotation = rotation3;
		spawnTrailParticleCounter++;
		// The counter goes 1, 2, 3 and spawns at 3 before resetting, giving one trail particle per
		// three chase steps.
		bool flag = spawnTrailParticleCounter > 2;
		if (flag)
		{
			CreateTrailParticle();
			spawnTrailParticleCounter = 0;
		}
	}

	public virtual void FixedUpdate()
	{
		bool flag = counter > 0;
		if (flag)
		{
			// For example, on the first step counter becomes 8 / 1.05 ≈ 7.62, moving a direction-1
			// particle 0.08 × 7.62 / 2 ≈ 0.30 units in x; after 50 steps counter is about 0.70.
			counter /= 1.05f;
		}
		// Directions 1, 3, 5 and 7 move +x, +y, −y and −x at 0.08 per unit of counter; directions
		// 2, 4, 6 and 8 move diagonally (+x+y, +x−y, −x−y, −x+y) at 0.06 per axis; any other ID
		// does not drift.
		bool flag2 = directionID == 1;
		if (flag2)
		{
			float num = transform.position.x + 0.08f * counter / 2;
			Vector3 position = transform.position;
			float x;
			position.x = (x = num);
			transform.position = position;
		}
		bool flag3 = directionID == 2;
		if (flag3)
		{
			float num2 = transform.position.x + 0.06f * counter / 2;
			Vector3 position2 = transform.position;
			float x2;
			position2.x = (x2 = num2);
			transform.position = position2;
			float num3 = transform.position.y + 0.06f * counter / 2;
			Vector3 position3 = transform.position;
			float y;
			position3.y = (y = num3);
			transform.position = position3;
		}
		bool flag4 = directionID == 3;
		if (flag4)
		{
			float num4 = transform.position.y + 0.08f * counter / 2;
			Vector3 position4 = transform.position;
			float y2;
			position4.y = (y2 = num4);
			transform.position = position4;
		}
		bool flag5 = directionID == 4;
		if (flag5)
		{
			float num5 = transform.position.x + 0.06f * counter / 2;
			Vector3 position5 = transform.position;
			float x3;
			position5.x = (x3 = num5);
			transform.position = position5;
			float num6 = transform.position.y - 0.06f * counter / 2;
			Vector3 position6 = transform.position;
			float y3;
			position6.y = (y3 = num6);
			transform.position = position6;
		}
		bool flag6 = directionID == 5;
		if (flag6)
		{
			float num7 = transform.position.y - 0.08f * counter / 2;
			Vector3 position7 = transform.position;
			float y4;
			position7.y = (y4 = num7);
			transform.position = position7;
		}
		bool flag7 = directionID == 6;
		if (flag7)
		{
			float num8 = transform.position.x - 0.06f * counter / 2;
			Vector3 position8 = transform.position;
			float x4;
			position8.x = (x4 = num8);
			transform.position = position8;
			float num9 = transform.position.y - 0.06f * counter / 2;
			Vector3 position9 = transform.position;
			float y5;
			position9.y = (y5 = num9);
			transform.position = position9;
		}
		bool flag8 = directionID == 7;
		if (flag8)
		{
			float num10 = transform.position.x - 0.08f * counter / 2;
			Vector3 position10 = transform.position;
			float x5;
			position10.x = (x5 = num10);
			transform.position = position10;
		}
		bool flag9 = directionID == 8;
		if (flag9)
		{
			float num11 = transform.position.x - 0.06f * counter / 2;
			Vector3 position11 = transform.position;
			float x6;
			position11.x = (x6 = num11);
			transform.position = position11;
			float num12 = transform.position.y + 0.06f * counter / 2;
			Vector3 position12 = transform.position;
			float y6;
			position12.y = (y6 = num12);
			transform.position = position12;
		}
		bool flag10 = chaseMode;
		if (flag10)
		{
			ChasePlayer();
		}
		bool flag11 = playerInfected;
		if (flag11)
		{
			PlayerScript.AllowPlayerControl = false;
		}
		int num13 = 180;
		Quaternion rotation = transform.rotation;
		float z;
		rotation.z = (z = num13);
		transform.rotation = rotation;
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		// Unity runs a trigger handler that returns IEnumerator as a coroutine, so the waits below
		// delay only this particle's cleanup.
		bool flag = other.tag == "PlayerSprite" && (cutSceneModeID == 0 || cutSceneModeID == 99);
		if (flag)
		{
			PlayerScript.AllowPlayerControl = false;
			playerInfected = false;
			bool flag2 = cutSceneModeID == 0;
			if (flag2)
			{
				// Mode 0 sets the boss-won flag and mode 99 sets the statue-room warp flag; both
				// then hide the particle after one second and destroy it a second later.
				MainGameScript.PlayerWonBossBattleInProgress = true;
			}
			bool flag3 = cutSceneModeID == 99;
			if (flag3)
			{
				MainGameScript.PlayerWarpToStatueRoomInProgress = true;
			}
			yield return new WaitForSeconds(1);
			GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(1);
			UnityEngine.Object.Destroy(gameObject);
		}
		bool flag4 = other.tag == "PlayerSprite" && cutSceneModeID == 1;
		if (flag4)
		{
			PlayerScript.AllowPlayerControl = false;
			// While playerInfected is set, FixedUpdate turns player control off on every fixed
			// step, for the 1.1 seconds before the particle destroys itself.
			playerInfected = true;
			yield return new WaitForSeconds(1.1f);
			playerInfected = false;
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
		anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}
}
