/*
 * Runs a walking enemy that moves along the world X axis while it is inside the focus plane and
 * player control is allowed, and turns round when a child collider reports a hit or when it
 * touches a screen bezel. Player weapons, contact with the player, and fire or bomb collisions all
 * go through UpdateHealth, which blocks repeat hits with allowHit and spawns particles through
 * ShowHitParticles. On death it drops loot twice and sends RemoveObject upwards. Leaving the focus
 * plane destroys the object.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EnemyRatScript : MonoBehaviour
{
	/// <summary>
	/// Set by entering the FocusPlane trigger and needed for movement, the hit sound and bezel
	/// turns.
	/// </summary>
	public bool inFocus;

	public GameObject smallItem;

	/// <summary>
	/// Loop counter for the per-hit particle burst, kept as a field.
	/// </summary>
	public int i;

	public int health;

	public float speed;

	public bool isInSand;

	/// <summary>
	/// 1 walks left and 2 walks right. Any other value leaves the enemy standing still.
	/// </summary>
	public int currDirection;

	/// <summary>
	/// Lock for ColliderReportedHit, so that reports landing within 0.05 s of each other flip the
	/// direction only once.
	/// </summary>
	public bool allowColliderDetection;

	public float OriginalZPos;

	/// <summary>
	/// Cleared when a hit lands and set again about 0.3 s later (0.1 + 0.2), so damage inside that
	/// window is ignored.
	/// </summary>
	public bool allowHit;

	public bool shotYN;

	public int shotObjType;

	public int direction;

	public GameObject EnemyHitParticle;

	public GameObject whitePoofPrefab;

	/// <summary>
	/// Only drkblue, ltblue, red, brown and gold recolour the particle. Any other value keeps the
	/// prefab colour.
	/// </summary>
	public string DeathParticleColor;

	public int DeathParticleMaxCount;

	public virtual void Start()
	{
		inFocus = false;
		currDirection = 2;
		speed = 2.25f;
		allowColliderDetection = true;
		allowHit = true;
		OriginalZPos = base.transform.position.z;
		isInSand = false;
		// A value of zero or less falls back to 4, which gives 5 death particles because the loop
		// bound is inclusive.
		if (DeathParticleMaxCount <= 0)
		{
			DeathParticleMaxCount = 4;
		}
	}

	public virtual void Update()
	{
		if (inFocus && PlayerScript.AllowPlayerControl)
		{
			UpdatePosition();
		}
	}

	public virtual void UpdatePosition()
	{
		// Forces the local Z scale to 3 on every frame before moving.
		float num = 3f;
		Vector3 localScale = base.transform.localScale;
		float num2 = (localScale.z = num);
		Vector3 vector2 = (base.transform.localScale = localScale);
		if (currDirection == 1)
		{
			// Translate uses Space.World, so the turn rotation does not affect the actual movement
			// direction.
			base.transform.Translate(Vector3.left * Time.deltaTime * speed, Space.World);
		}
		if (currDirection == 2)
		{
			base.transform.Translate(Vector3.right * Time.deltaTime * speed, Space.World);
		}
	}

	public virtual void DropLoot()
	{
		int num = default(int);
		// The integer Range excludes its maximum, so num is 0 to 4 and only 3 or 4 spawn an item:
		// a 2 in 5 chance per call.
		num = UnityEngine.Random.Range(0, 5);
		if (num > 2)
		{
			UnityEngine.Object.Instantiate(smallItem, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), Quaternion.identity);
		}
	}

	public virtual IEnumerator UpdateHealth()
	{
		int num2 = default(int);
		if (allowHit)
		{
			// The bound is inclusive, so each accepted hit shows three particles.
			for (i = 0; i <= 2; i++)
			{
				StartCoroutine(ShowHitParticles());
			}
			if (inFocus)
			{
				MainGameScript.QueSound("SndRatHit");
			}
			allowHit = false;
			health--;
			if (health <= 0)
			{
				for (num2 = 0; num2 <= DeathParticleMaxCount; num2++)
				{
					StartCoroutine(ShowHitParticles());
				}
				// Two separate rolls, so a kill drops 0, 1 or 2 items.
				DropLoot();
				DropLoot();
				SendMessageUpwards("RemoveObject");
			}
			// The collider is off for 0.1 s. After that, speed becomes 8 and stays there, up from
			// Start's 2.25.
			GetComponent<Collider>().enabled = false;
			yield return new WaitForSeconds(0.1f);
			GetComponent<Collider>().enabled = true;
			speed = 8f;
			yield return new WaitForSeconds(0.2f);
			allowHit = true;
		}
	}

	public virtual IEnumerator ShowHitParticles()
	{
		GameObject gameObject = default(GameObject);
		float num3 = default(float);
		float num4 = default(float);
		Color color = default(Color);
		// Random offsets that are passed to the particle through SetXoffset and SetYoffset.
		num3 = UnityEngine.Random.Range(0.1f, 0.28f);
		num4 = UnityEngine.Random.Range(0f, 0.22f);
		UnityEngine.Object.Instantiate(whitePoofPrefab, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), Quaternion.identity);
		// The particle spawns 0.75 units toward the player's side and 0.5 units up. It gets
		// direction 1 when the player is at or to the right of the enemy, otherwise 2.
		if (GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x >= base.transform.position.x)
		{
			direction = 1;
			gameObject = UnityEngine.Object.Instantiate(EnemyHitParticle, new Vector3(base.transform.position.x + 0.75f, base.transform.position.y + 0.5f, base.transform.position.z), Quaternion.identity);
		}
		else
		{
			direction = 2;
			gameObject = UnityEngine.Object.Instantiate(EnemyHitParticle, new Vector3(base.transform.position.x - 0.75f, base.transform.position.y + 0.5f, base.transform.position.z), Quaternion.identity);
		}
		if (DeathParticleColor == "drkblue")
		{
			// Color is a struct, so each channel is read, changed and assigned back. For example,
			// drkblue ends as r 0, g 0, b 1, with alpha unchanged.
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.r = 0f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.g = 0f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.b = 1f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
		}
		if (DeathParticleColor == "ltblue")
		{
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.r = 0f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.g = 0.4f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.b = 0.7f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
		}
		if (DeathParticleColor == "red")
		{
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.r = 1f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.g = 0f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.b = 0f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
		}
		if (DeathParticleColor == "brown")
		{
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.r = 0.7f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.g = 0.5f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.b = 0f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
		}
		if (DeathParticleColor == "gold")
		{
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.r = 1f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.g = 0.5f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
			color = gameObject.GetComponentInChildren<tk2dSprite>().color;
			color.b = 0.3f;
			gameObject.GetComponentInChildren<tk2dSprite>().color = color;
		}
		gameObject.SendMessage("SetXoffset", num3);
		gameObject.SendMessage("SetYoffset", num4);
		// The same shotObjType is sent both as the texture and as the shot type.
		gameObject.SendMessage("SetTexture", shotObjType);
		gameObject.SendMessage("SetDirection", direction);
		gameObject.SendMessage("SetShotType", shotObjType);
		gameObject.SendMessage("SetGravity", true);
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Reached through SendMessageUpwards from child colliders and from the bezel triggers. It
	/// flips currDirection, nudges the enemy 0.25 units toward its new heading, and writes 0 or 180
	/// into the rotation's y component.
	/// </summary>
	public virtual IEnumerator ColliderReportedHit(bool tmpBool)
	{
		if (allowColliderDetection)
		{
			allowColliderDetection = false;
			if (currDirection == 1)
			{
				currDirection = 2;
				// Turning from left to right, so the nudge is +0.25 on X.
				float num2 = (transform.position.x + 0.25f);
				Vector3 vector = (transform.position);
				float num3 = (vector.x = num2);
				Vector3 vector3 = (base.transform.position = vector);
				int num4 = 0;
				Quaternion quaternion = (base.transform.rotation);
				float num5 = (quaternion.y = num4);
				Quaternion quaternion2 = (base.transform.rotation = quaternion);
			}
			else
			{
				currDirection = 1;
				// Turning from right to left, so the nudge is -0.25 on X.
				float num6 = (transform.position.x - 0.25f);
				Vector3 vector4 = (transform.position);
				float num7 = (vector4.x = num6);
				Vector3 vector6 = (base.transform.position = vector4);
				int num8 = 180;
				Quaternion quaternion3 = (base.transform.rotation);
				float num9 = (quaternion3.y = num8);
				Quaternion quaternion4 = (base.transform.rotation = quaternion3);
			}
			// Direction reports are accepted again after 0.05 s.
			yield return new WaitForSeconds(0.05f);
			allowColliderDetection = true;
		}
	}

	/// <summary>
	/// Only an entry made while gravity is on turns gravity off, and the log comes 2 s after that.
	/// Nothing in this class turns gravity back on.
	/// </summary>
	public virtual IEnumerator ColliderHitSand(bool tmpBool)
	{
		isInSand = true;
		if (GetComponent<Rigidbody>().useGravity)
		{
			GetComponent<Rigidbody>().useGravity = false;
			yield return new WaitForSeconds(2f);
			Debug.Log("ColliderHitSand : Gravity off");
		}
	}

	public virtual void ColliderOutOfSand(bool tmpBool)
	{
		isInSand = false;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		float num = default(float);
		Vector3 position = default(Vector3);
		float num2 = default(float);
		Vector3 position2 = default(Vector3);
		// The tags are tested one after another, not as else-if branches.
		if (other.tag == "FocusPlane")
		{
			inFocus = true;
		}
		if (other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb")
		{
			StartCoroutine(UpdateHealth());
		}
		if (other.tag == "PlayerSprite")
		{
			// Touching the player calls ChangePlayerHealth(1) and also damages this enemy.
			PlayerScript.ChangePlayerHealth(1);
			StartCoroutine(UpdateHealth());
		}
		// The left bezel pushes the enemy 1 unit right before it reverses. This is skipped while
		// the camera is moving.
		if (other.tag == "LeftBezel" && inFocus && !PlayerScript._CameraMoveInProgress)
		{
			num = (transform.position.x + 1f);
			position = (transform.position);
			float num3 = (position.x = num);
			Vector3 vector2 = (base.transform.position = position);
			StartCoroutine(ColliderReportedHit(true));
		}
		// The mirror of the left bezel case: a 1 unit push left, then a reversal.
		if (other.tag == "RightBezel" && inFocus && !PlayerScript._CameraMoveInProgress)
		{
			num2 = (transform.position.x - 1f);
			position2 = (transform.position);
			float num4 = (position2.x = num2);
			Vector3 vector4 = (base.transform.position = position2);
			StartCoroutine(ColliderReportedHit(true));
		}
	}

	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		// Three damage attempts come 0.25 s apart. allowHit reopens about 0.3 s after a hit, so
		// the attempt at 0.25 s usually finds it closed, and one contact typically costs 2 health.
		if (collision.transform.tag == "FireWall" || collision.transform.tag == "FireBreatherLeft" || collision.transform.tag == "ExplodingBomb")
		{
			StartCoroutine(UpdateHealth());
			yield return new WaitForSeconds(0.25f);
			StartCoroutine(UpdateHealth());
			yield return new WaitForSeconds(0.25f);
			StartCoroutine(UpdateHealth());
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = false;
			// Leaving the focus plane removes the enemy entirely rather than just pausing it.
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
