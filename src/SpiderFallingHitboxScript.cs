/*
 * Handles damage for a falling spider's hitbox. Contact with a boomerang, a whip hitbox or the
 * player starts UpdateHealth, which removes one health point and, at zero, starts five particle
 * bursts and may drop an item. A short lockout keeps one contact from counting twice. SpiderScript
 * polls GetHealth and destroys the spider once health reaches zero. inFocus only gates the hit
 * sound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SpiderFallingHitboxScript : MonoBehaviour
{
	public GameObject smallItem;
	public int i;
	public int health;
	public int awardPoints;
	public float speed;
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
	public bool inFocus;

	public virtual void Start()
	{
		inFocus = false;
		speed = 2.25f;
		allowColliderDetection = true;
		allowHit = true;
		OriginalZPos = ((UnityEngine.Component)this).transform.position.z;
	}

	public virtual int GetHealth()
	{
		return health;
	}

	public virtual IEnumerator UpdateHealth()
	{
		int ii;
		ii = default(int);
		// allowHit is the lockout: it goes false here and back to true 0.3 seconds later, so any
		// hit arriving in between is ignored.
		if (allowHit)
		{
			if (inFocus)
			{
				MainGameScript.QueSound("SndRatHit");
			}
			allowHit = false;
			health--;
			if (health <= 0)
			{
				// ii runs 0 through 4, so five particle coroutines start in the same frame, each
				// with its own random offsets.
				ii = 0;
				for (; ii <= 4; ii++)
				{
					StartCoroutine(ShowHitParticles());
				}
				DropLoot();
			}
			((UnityEngine.Component)this).GetComponent<Collider>().enabled = false;
			// The collider stays off for 0.1 seconds, then speed rises to 8, and allowHit stays
			// false for a further 0.2 seconds.
			yield return new WaitForSeconds(0.1f);
			((UnityEngine.Component)this).GetComponent<Collider>().enabled = true;
			speed = 8f;
			yield return new WaitForSeconds(0.2f);
			allowHit = true;
		}
	}

	public virtual void DropLoot()
	{
		int i;
		i = 0;
		// Range with int bounds excludes the upper bound, so i is 0 to 4 and only 3 or 4 drop the
		// item: a 2-in-5 chance.
		i = UnityEngine.Random.Range(0, 5);
		if (i > 2)
		{
			UnityEngine.Object.Instantiate(smallItem, new Vector3(((UnityEngine.Component)this).transform.position.x, ((UnityEngine.Component)this).transform.position.y, ((UnityEngine.Component)this).transform.position.z), Quaternion.identity);
		}
	}

	public virtual IEnumerator ShowHitParticles()
	{
		int i;
		i = default(int);
		UnityEngine.GameObject go = null;
		float randXoffset;
		randXoffset = default(float);
		float randYoffset;
		randYoffset = default(float);
		randXoffset = UnityEngine.Random.Range(0.1f, 0.28f);
		randYoffset = UnityEngine.Random.Range((float)0, 0.22f);
		UnityEngine.Object.Instantiate(whitePoofPrefab, new Vector3(((UnityEngine.Component)this).transform.position.x, ((UnityEngine.Component)this).transform.position.y, ((UnityEngine.Component)this).transform.position.z - 4), Quaternion.identity);
		// Needs an object tagged PlayerSprite. If the player is left of the spider, the particle
		// spawns 0.75 units left with direction 2; otherwise, including equal x, it spawns 0.75
		// right with direction 1. Example: player x 3 and spider x 5 give direction 2 and particle
		// x 4.25.
		if (!(((double)(GameObject.FindGameObjectWithTag("PlayerSprite")).transform.position.x) >= ((double)((UnityEngine.Component)this).transform.position.x)))
		{
			direction = 2;
			go = (GameObject)UnityEngine.Object.Instantiate(EnemyHitParticle, new Vector3(((UnityEngine.Component)this).transform.position.x - 0.75f, ((UnityEngine.Component)this).transform.position.y + 0.5f, ((UnityEngine.Component)this).transform.position.z - 4), Quaternion.identity);
		}
		else
		{
			direction = 1;
			go = (GameObject)UnityEngine.Object.Instantiate(EnemyHitParticle, new Vector3(((UnityEngine.Component)this).transform.position.x + 0.75f, ((UnityEngine.Component)this).transform.position.y + 0.5f, ((UnityEngine.Component)this).transform.position.z - 4), Quaternion.identity);
		}
		// Each channel is set through its own read-modify-write, ending with a tint of r 0.7, g
		// 0.5, b 0 while alpha is kept.
		if (DeathParticleColor == "brown")
		{
			float a = 0.7f;
			Color color2 = ((tk2dBaseSprite)go.GetComponentInChildren<tk2dSprite>()).color;
			float r2 = a;
			color2.r = r2;
			((tk2dBaseSprite)go.GetComponentInChildren<tk2dSprite>()).color = color2;
			float g = 0.5f;
			Color color3 = ((tk2dBaseSprite)go.GetComponentInChildren<tk2dSprite>()).color;
			float g2 = g;
			color3.g = g2;
			((tk2dBaseSprite)go.GetComponentInChildren<tk2dSprite>()).color = color3;
			float b = 0;
			Color color4 = ((tk2dBaseSprite)go.GetComponentInChildren<tk2dSprite>()).color;
			float b2 = b;
			color4.b = b2;
			((tk2dBaseSprite)go.GetComponentInChildren<tk2dSprite>()).color = color4;
		}
		// The particle is configured by message, and shotObjType is sent both as texture and as
		// shot type.
		go.SendMessage("SetXoffset", randXoffset);
		go.SendMessage("SetYoffset", randYoffset);
		go.SendMessage("SetTexture", shotObjType);
		go.SendMessage("SetDirection", direction);
		go.SendMessage("SetShotType", shotObjType);
		go.SendMessage("SetGravity", true);
		yield return new WaitForSeconds(0.5f);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (((UnityEngine.Component)other).tag == "FocusPlane")
		{
			inFocus = true;
		}
		if (((UnityEngine.Component)other).tag == "Boomerang" || ((UnityEngine.Component)other).tag == "WhipHitBox")
		{
			StartCoroutine(UpdateHealth());
		}
		// Player contact passes 1 to PlayerScript.ChangePlayerHealth and also costs the spider a
		// health point under the same lockout.
		if (((UnityEngine.Component)other).tag == "PlayerSprite")
		{
			PlayerScript.ChangePlayerHealth(1);
			StartCoroutine(UpdateHealth());
		}
	}

	public virtual void Main()
	{
	}
}
