/*
 * Drives a ground enemy that walks along world x and turns at screen bezels or when told of a hit,
 * but only while on the focus plane and while player control is allowed. Triggers, collisions and
 * coroutines all deal damage through UpdateHealth, which shares the allowHit flag to ignore
 * further damage for a short time after each hit. Each hit spawns tinted particles, and reaching
 * zero health drops loot and sends RemoveObject up the hierarchy. Leaving the focus plane destroys
 * the object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnemyScorpionScript : MonoBehaviour
{
	public bool inFocus;

	public GameObject smallItem;

	public int i;

	public int health;

	public float speed;

	public bool isInSand;

	public int currDirection;

	public bool allowColliderDetection;

	public float OriginalZPos;

	public bool allowHit;

	public bool shotYN;

	public int shotObjType;

	public int direction;

	public GameObject EnemyHitParticle;

	public GameObject whitePoofPrefab;

	public string DeathParticleColor;

	public int DeathParticleMaxCount;

	public EnemyScorpionScript()
	{
	}

	/// <summary>
	/// Gravity runs for one second after spawn and is then turned off. DeathParticleMaxCount falls
	/// back to 4 when unset or negative, which gives five death particles in UpdateHealth.
	/// </summary>
	public virtual IEnumerator Start()
	{
		inFocus = false;
		currDirection = 2;
		speed = 2.25f;
		allowColliderDetection = true;
		allowHit = true;
		OriginalZPos = transform.position.z;
		isInSand = false;
		if (DeathParticleMaxCount <= 0)
		{
			DeathParticleMaxCount = 4;
		}
		GetComponent<Rigidbody>().useGravity = true;
		yield return new WaitForSeconds(1f);
		GetComponent<Rigidbody>().useGravity = false;
	}

	public virtual void Update()
	{
		// Movement pauses whenever the scorpion is off the focus plane or player control is
		// blocked.
		if (inFocus && PlayerScript.AllowPlayerControl)
		{
			UpdatePosition();
		}
	}

	/// <summary>
	/// Pins local scale z to 3 and local z to 1.6 on every call, then moves along world x at speed
	/// units per second. A currDirection of 1 goes left, 2 goes right, and any other value leaves
	/// it standing.
	/// </summary>
	public virtual void UpdatePosition()
	{
		float num;
		Vector3 vector;
		Vector3 localScale;
		Vector3 vector2;
		Vector3 localPosition;
		float num2;
		localScale = transform.localScale;
		num = 3f;
		vector = localScale;
		vector.z = num;
		transform.localScale = vector;
		localPosition = transform.localPosition;
		num2 = 1.6f;
		vector2 = localPosition;
		vector2.z = num2;
		transform.localPosition = vector2;
		if (currDirection == 1)
		{
			transform.Translate(Vector3.left * Time.deltaTime * speed, Space.World);
		}
		if (currDirection == 2)
		{
			transform.Translate(Vector3.right * Time.deltaTime * speed, Space.World);
		}
	}

	public virtual void DropLoot()
	{
		int num;
		num = default(int);
		// The integer overload of Random.Range excludes 5, so num is 0 to 4 and an item spawns
		// only on 3 or 4, a two-in-five chance per call.
		num = UnityEngine.Random.Range(0, 5);
		if (num > 2)
		{
			UnityEngine.Object.Instantiate(smallItem, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		}
	}

	public virtual IEnumerator UpdateHealth()
	{
		int ii;
		ii = default(int);
		// allowHit is cleared before the first yield, so further calls in the same frame return at
		// once. It comes back 0.3 seconds later, after the 0.1 and 0.2 second waits.
		if (allowHit)
		{
			// Uses the shared field i as the counter and starts three hit particles.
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
			// Reaching zero does not end this coroutine, so the collider toggle, speed change and
			// allowHit reset below still run.
			if (health <= 0)
			{
				// The bound is inclusive, so the default of 4 starts five particles.
				for (ii = 0; ii <= DeathParticleMaxCount; ii++)
				{
					StartCoroutine(ShowHitParticles());
				}
				// Two independent rolls, so zero, one or two items can drop.
				DropLoot();
				DropLoot();
				SendMessageUpwards("RemoveObject");
			}
			// The collider is off for 0.1 seconds. After any hit the walking speed stays at 8
			// instead of the starting 2.25.
			GetComponent<Collider>().enabled = false;
			yield return new WaitForSeconds(0.1f);
			GetComponent<Collider>().enabled = true;
			speed = 8f;
			yield return new WaitForSeconds(0.2f);
			allowHit = true;
		}
	}

	/// <summary>
	/// Spawns a white poof at the scorpion and a hit particle 0.5 up and 0.75 to the player's side,
	/// then sets up the particle through messages.
	/// </summary>
	public virtual IEnumerator ShowHitParticles()
	{
		float xoffset;
		xoffset = UnityEngine.Random.Range(0.1f, 0.28f);
		float yoffset;
		yoffset = UnityEngine.Random.Range(0f, 0.22f);
		UnityEngine.Object.Instantiate(whitePoofPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		GameObject particleEffect;
		// If the player is strictly to the left, this gives direction 2 and a particle on the
		// left. If the player's x is equal or greater, it gives direction 1 and a particle on the
		// right.
		if (!(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x >= transform.position.x))
		{
			direction = 2;
			particleEffect = (GameObject)UnityEngine.Object.Instantiate(EnemyHitParticle, new Vector3(transform.position.x - 0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
		}
		else
		{
			direction = 1;
			particleEffect = (GameObject)UnityEngine.Object.Instantiate(EnemyHitParticle, new Vector3(transform.position.x + 0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
		}
		// Tints the first tk2dSprite among the particle's children by setting r, g and b one at a
		// time. A colour name that none of these branches matches keeps the prefab's colour.
		if (DeathParticleColor == "drkblue")
		{
			float num;
			Color color;
			color = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num = 0f;
			color.r = num;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color;
			float num2;
			Color color2;
			color2 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num2 = 0f;
			color2.g = num2;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color2;
			float num3;
			Color color3;
			color3 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num3 = 1f;
			color3.b = num3;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color3;
		}
		if (DeathParticleColor == "ltblue")
		{
			float num4;
			Color color4;
			color4 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num4 = 0f;
			color4.r = num4;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color4;
			float num5;
			Color color5;
			color5 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num5 = 0.4f;
			color5.g = num5;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color5;
			float num6;
			Color color6;
			color6 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num6 = 0.7f;
			color6.b = num6;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color6;
		}
		if (DeathParticleColor == "red")
		{
			float num7;
			Color color7;
			color7 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num7 = 1f;
			color7.r = num7;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color7;
			float num8;
			Color color8;
			color8 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num8 = 0f;
			color8.g = num8;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color8;
			float num9;
			Color color9;
			color9 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num9 = 0f;
			color9.b = num9;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color9;
		}
		if (DeathParticleColor == "brown")
		{
			float num10;
			Color color10;
			color10 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num10 = 0.7f;
			color10.r = num10;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color10;
			float num11;
			Color color11;
			color11 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num11 = 0.5f;
			color11.g = num11;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color11;
			float num12;
			Color color12;
			color12 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num12 = 0f;
			color12.b = num12;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color12;
		}
		if (DeathParticleColor == "gold")
		{
			float num13;
			Color color13;
			color13 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num13 = 1f;
			color13.r = num13;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color13;
			float num14;
			Color color14;
			color14 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num14 = 0.5f;
			color14.g = num14;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color14;
			float num15;
			Color color15;
			color15 = ((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color;
			num15 = 0.3f;
			color15.b = num15;
			((tk2dBaseSprite)particleEffect.GetComponentInChildren<tk2dSprite>()).color = color15;
		}
		particleEffect.SendMessage("SetXoffset", xoffset);
		particleEffect.SendMessage("SetYoffset", yoffset);
		// SetTexture and SetShotType both receive shotObjType.
		particleEffect.SendMessage("SetTexture", shotObjType);
		particleEffect.SendMessage("SetDirection", direction);
		particleEffect.SendMessage("SetShotType", shotObjType);
		particleEffect.SendMessage("SetGravity", true);
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Flips currDirection and nudges the scorpion 0.25 units toward its new heading. Reports that
	/// arrive in the next 0.05 seconds are ignored.
	/// </summary>
	public virtual IEnumerator ColliderReportedHit(bool tmpBool)
	{
		if (allowColliderDetection)
		{
			allowColliderDetection = false;
			if (currDirection == 1)
			{
				currDirection = 2;
				float z;
				Vector3 position;
				float x;
				Quaternion rotation;
				float y;
				z = transform.position.x + 0.25f;
				position = transform.position;
				x = z;
				position.x = x;
				transform.position = position;
				int num;
				num = 0;
				rotation = transform.rotation;
				y = num;
				rotation.y = y;
				transform.rotation = rotation;
			}
			else
			{
				currDirection = 1;
				float z2;
				Vector3 position3;
				float x2;
				Quaternion rotation3;
				float y2;
				z2 = transform.position.x - 0.25f;
				position3 = transform.position;
				x2 = z2;
				position3.x = x2;
				transform.position = position3;
				int num2;
				num2 = 180;
				rotation3 = transform.rotation;
				y2 = num2;
				rotation3.y = y2;
				transform.rotation = rotation3;
			}
			yield return new WaitForSeconds(0.05f);
			allowColliderDetection = true;
		}
	}

	public virtual IEnumerator ColliderHitSand(bool tmpBool)
	{
		// Gravity is switched off only if it is still on, and the log appears two seconds after
		// that.
		isInSand = true;
		if (GetComponent<Rigidbody>().useGravity)
		{
			GetComponent<Rigidbody>().useGravity = false;
			yield return new WaitForSeconds(2f);
			UnityEngine.Debug.Log("ColliderHitSand : Gravity off");
		}
	}

	public virtual void ColliderOutOfSand(bool tmpBool)
	{
		// Only clears the flag; gravity is not restored here.
		isInSand = false;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = true;
		}
		// Boomerang and whip contact each start one UpdateHealth, which still obeys its allowHit
		// window.
		if ((other.tag == "Boomerang") || (other.tag == "WhipHitBox"))
		{
			StartCoroutine(UpdateHealth());
		}
		if (other.tag == "PlayerSprite")
		{
			// Touching the player calls ChangePlayerHealth with 1 and also damages the scorpion
			// itself.
			PlayerScript.ChangePlayerHealth(1);
			StartCoroutine(UpdateHealth());
		}
		float z;
		Vector3 position;
		float x;
		float z2;
		Vector3 position3;
		float x2;
		// A bezel pushes the scorpion 1 unit back inside, then ColliderReportedHit flips its
		// heading. The new heading depends on currDirection, not on which bezel was touched.
		// Nothing happens during a camera move.
		if (other.tag == "LeftBezel")
		{
			if (inFocus)
			{
				if (!PlayerScript._CameraMoveInProgress)
				{
					z = transform.position.x + 1f;
					position = transform.position;
					x = z;
					position.x = x;
					transform.position = position;
					StartCoroutine(ColliderReportedHit(true));
				}
			}
		}
		if (other.tag == "RightBezel")
		{
			if (inFocus)
			{
				if (!PlayerScript._CameraMoveInProgress)
				{
					z2 = transform.position.x - 1f;
					position3 = transform.position;
					x2 = z2;
					position3.x = x2;
					transform.position = position3;
					StartCoroutine(ColliderReportedHit(true));
				}
			}
		}
	}

	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		// Five UpdateHealth calls start here. The second and third find allowHit already cleared,
		// and the call at 0.25 seconds still falls inside the 0.3 second window, so normally only
		// the first and last take health.
		if (collision.transform.tag == "FireWall" || collision.transform.tag == "FireBreatherLeft" || collision.transform.tag == "ExplodingBomb")
		{
			StartCoroutine(UpdateHealth());
			StartCoroutine(UpdateHealth());
			StartCoroutine(UpdateHealth());
			yield return new WaitForSeconds(0.25f);
			StartCoroutine(UpdateHealth());
			yield return new WaitForSeconds(0.25f);
			StartCoroutine(UpdateHealth());
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		// Leaving the focus plane destroys the scorpion rather than pausing it.
		if (other.tag == "FocusPlane")
		{
			inFocus = false;
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
