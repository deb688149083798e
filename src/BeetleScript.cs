/*
 * Drives one enemy that takes hits from the player's weapons, reacts with particles and a shake,
 * and removes itself when it dies or leaves the focus plane. Entering the FocusPlane trigger
 * enables the in-focus behavior: Update pins the enemy to z = -2, and contact with a screen-edge
 * bezel pushes it back inward. A hit lowers health and blocks further hits through allowHit.
 * UpdateHealth then either re-arms hits after 0.3 seconds or starts EnemyDied, which spawns a
 * poof, may drop an item and asks a parent to remove the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class BeetleScript : MonoBehaviour
{
	public bool inFocus = false;
	bool allowHit = false;
	public string ParticleColor = null;
	public bool shotYN = false;
	public int shotObjType = 0;
	public int direction = 0;
	public GameObject EnemyHitParticle = null;
	public float roundTimeLeft = 0f;
	public GameObject whitePoofPrefab = null;
	public GameObject smallItem = null;
	public int health = 0;
	bool isMoving = false;

	public virtual void Start()
	{
		// Start raises health to at least 1, so a value of 0 or below still takes one hit to kill.
		if( health <= 1 )
		{
			health = 1;
		}
		inFocus = false;
		allowHit = true;
		isMoving = true;
	}

	public virtual void Update()
	{
		// Depth is pinned only while the beetle is in focus, the player has control and the time
		// scale is above 0.1.
		if( inFocus && PlayerScript.AllowPlayerControl && Time.timeScale > 0.1f )
		{
			float z = -2;
			Vector3 position = transform.position;
			float z2 = position.z = z;
			Vector3 transformPosition;
			Vector3 vector = transformPosition = position;
			transform.position = transformPosition;
		}
	}

	/// <summary>
	/// Four rounds, with i from 0 to 3, each move the beetle 0.2 left and then 0.2 right, 0.02
	/// seconds apart. This ends where it started after about 0.16 seconds, and isMoving stays false
	/// for another 0.5 seconds.
	/// </summary>
	public virtual IEnumerator shake()
	{
		isMoving = false;
		for( int i = 0; i <= 3; i++ )
		{
			float num = transform.position.x - 0.2f;
			float x;
			Vector3 position;
			Vector3 vector = position = transform.position, b = vector;
			float num2 = b.x = num;
			Vector3 transformPosition;
			transform.position = transformPosition = b;
			yield return new WaitForSeconds(0.02f);
			float num3 = transform.position.x + 0.2f;
			Vector3 vector2 = position = transform.position, r = vector2;
			float num4 = r.x = num3;
			Vector3 transformPosition2;
			transform.position = transformPosition2 = r;
			yield return new WaitForSeconds(0.02f);
		}
		yield return new WaitForSeconds(0.5f);
		isMoving = true;
	}

	public virtual void ShowHitParticles()
	{
		int num = 0;
		GameObject particles = null;
		// Random offsets for the particle object: x from 0.1 to 0.23 and y from 0 to 0.22.
		float num2 = Random.Range(0.1f, 0.23f);
		float num3 = Random.Range((float)0, 0.22f);
		// Particles spawn 0.75 toward the player's side and 0.5 up. A player to the left gives
		// direction 2; otherwise the direction is 1.
		if( GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x < transform.position.x )
		{
			direction = 2;
			particles = Instantiate(EnemyHitParticle, new Vector3(transform.position.x - 0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
		}
		else
		{
			direction = 1;
			particles = Instantiate(EnemyHitParticle, new Vector3(transform.position.x + 0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
		}
		// The base tint is mid gray (0.5, 0.5, 0.5), and "red" overrides it to (1, 0.5, 0). Color
		// is a struct, so each channel is set on a copy and then written back.
		float r = 0.5f;
		Color color = particles.GetComponentInChildren<tk2dSprite>().color;
		float num4 = color.r = r;
		particles.GetComponentInChildren<tk2dSprite>().color = color;
		float g = 0.5f;
		Color color6 = particles.GetComponentInChildren<tk2dSprite>().color;
		float num6 = color6.g = g;
		particles.GetComponentInChildren<tk2dSprite>().color = color6;
		float b = 0.5f;
		Color color10 = particles.GetComponentInChildren<tk2dSprite>().color;
		float num8 = color10.b = b;
		particles.GetComponentInChildren<tk2dSprite>().color = color10;
		if( ParticleColor == "red" )
		{
			float r2 = 1f;
			Color color13 = particles.GetComponentInChildren<tk2dSprite>().color;
			float num10 = color13.r = r2;
			particles.GetComponentInChildren<tk2dSprite>().color = color13;
			float g2 = 0.5f;
			Color color18 = particles.GetComponentInChildren<tk2dSprite>().color;
			float num12 = color18.g = g2;
			particles.GetComponentInChildren<tk2dSprite>().color = color18;
			float b2 = 0;
			Color color22 = particles.GetComponentInChildren<tk2dSprite>().color;
			float num14 = color22.b = b2;
			particles.GetComponentInChildren<tk2dSprite>().color = color22;
		}
		// The particle object receives these values by message; shotObjType sets both its texture
		// and its shot type.
		particles.SendMessage("SetXoffset", num2);
		particles.SendMessage("SetYoffset", num3);
		particles.SendMessage("SetTexture", shotObjType);
		particles.SendMessage("SetDirection", direction);
		particles.SendMessage("SetShotType", shotObjType);
		particles.SendMessage("SetGravity", true);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if( other.tag == "FocusPlane" )
		{
			inFocus = true;
		}
		// allowHit gives a short window of invulnerability: one weapon contact costs one health
		// point, and later contacts are ignored until UpdateHealth re-arms it.
		if( (other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb") && allowHit )
		{
			ShowHitParticles();
			ShowHitParticles();
			ShowHitParticles();
			ShowHitParticles();
			health--;
			allowHit = false;
			MainGameScript.QueSound("EnemyHit");
			StartCoroutine(UpdateHealth());
		}
		// Player contact calls ChangePlayerHealth(1) only while hits are armed, so the call is
		// also skipped in the window after a hit and after death.
		if( other.tag == "PlayerSprite" && allowHit )
		{
			PlayerScript.ChangePlayerHealth(1);
		}
		// Each contact with water lifts the beetle 0.5 up.
		if( other.tag == "WaterCollider" )
		{
			Vector3 position;
			float num2 = transform.position.y + 0.5f;
			Vector3 vector = position = transform.position;
			float z2 = vector.y = num2;
			Vector3 transformPosition;
			Vector3 vector2 = transformPosition = vector;
			transform.position = transformPosition;
		}
		// Bezel contacts push the beetle back inward, by 1 unit sideways or 0.5 vertically, but
		// not during a camera move or while it is out of focus.
		if( other.tag == "LeftBezel" && inFocus && !PlayerScript._CameraMoveInProgress )
		{
			Vector3 position;
			float num3 = transform.position.x + 1f;
			Vector3 vector = position = transform.position;
			float x = vector.x = num3;
			Vector3 transformPosition;
			Vector3 vector2 = transformPosition = vector;
			transform.position = transformPosition;
		}
		if( other.tag == "RightBezel" && inFocus && !PlayerScript._CameraMoveInProgress )
		{
			Vector3 position;
			float num4 = transform.position.x - 1f;
			Vector3 vector = position = transform.position;
			float x2 = vector.x = num4;
			Vector3 transformPosition;
			Vector3 vector2 = transformPosition = vector;
			transform.position = transformPosition;
		}
		if( other.tag == "TopBezel" && inFocus && !PlayerScript._CameraMoveInProgress )
		{
			Vector3 position;
			float num5 = transform.position.y - 0.5f;
			Vector3 vector = position = transform.position;
			float z3 = vector.y = num5;
			Vector3 transformPosition;
			Vector3 vector2 = transformPosition = vector;
			transform.position = transformPosition;
		}
		if( other.tag == "BottomBezel" && inFocus && !PlayerScript._CameraMoveInProgress )
		{
			Vector3 position;
			float num6 = transform.position.y + 0.5f;
			Vector3 vector = position = transform.position;
			float z = vector.y = num6;
			Vector3 transformPosition;
			Vector3 vector2 = transformPosition = vector;
			transform.position = transformPosition;
		}
	}

	public virtual IEnumerator UpdateHealth()
	{
		// Example: health 2 drops to 1 on the first hit, and hits re-arm after 0.3 seconds. The
		// second hit brings health to 0, which disables the collider and leaves allowHit false for
		// good.
		if( health <= 0 )
		{
			ShowHitParticles();
			GetComponent<Collider>().enabled = false;
			StartCoroutine(EnemyDied());
		}
		else
		{
			StartCoroutine(shake());
			SendMessageUpwards("TempFreeze");
			yield return new WaitForSeconds(0.3f);
			allowHit = true;
		}
	}

	/// <summary>
	/// The 0.2 second wait lets the shake and freeze show before the poof, the loot and the removal
	/// request.
	/// </summary>
	public virtual IEnumerator EnemyDied()
	{
		MainGameScript.QueSound("SndBatHit");
		ShowHitParticles();
		StartCoroutine(shake());
		SendMessageUpwards("TempFreeze");
		yield return new WaitForSeconds(0.2f);
		Instantiate(whitePoofPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		DropLoot();
		SendMessageUpwards("RemoveObject");
	}

	public virtual void DropLoot()
	{
		int num = 0;
		// Integer Random.Range excludes the upper bound 5, giving 0 to 4. Only 3 or 4 drop an
		// item, a 2 in 5 chance.
		num = Random.Range(0, 5);
		if( num > 2 )
		{
			Instantiate(smallItem, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		// Leaving the focus area also asks a parent to remove the beetle, not just to stop
		// focusing it.
		if( other.tag == "FocusPlane" )
		{
			inFocus = false;
			SendMessageUpwards("RemoveObject");
		}
	}
}
