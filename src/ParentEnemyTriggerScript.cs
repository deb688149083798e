/*
 * Handles an enemy taking hits. Contact with a "Boomerang", "WhipHitBox" or "ExplodingBomb" tag
 * spawns tinted hit particles and lowers health, destroying the enemy at zero. Leaving the
 * "FocusPlane" trigger also destroys it.
 */
using System;
using System.Collections.Generic;
[System.Serializable]
public class ParentEnemyTriggerScript : UnityEngine.MonoBehaviour
{
	public bool shotYN;
	public int shotObjType;
	public int direction;
	public UnityEngine.GameObject EnemyHitParticle;
	public UnityEngine.GameObject whitePoofPrefab;
	public string DeathParticleColor;
	public int DeathParticleMaxCount;
	public int health;
	public bool inFocus;
	public ParentEnemyTriggerScript() {}
	public virtual void Start()
	{
		// Health of zero or less becomes 1, so the first hit kills.
		if ((health <= 0))
		{
			health = 1;
		}
		inFocus = false;
	}
	/// <summary>
	/// Spawns a white poof at the enemy, then a hit particle 0.75 to the player's side and 0.5 up.
	/// The player at or right of the enemy gives direction 1, else 2. Offsets come from [0.1, 0.28]
	/// and [0, 0.22].
	/// </summary>
	public virtual System.Collections.IEnumerator ShowHitParticles()
	{
		UnityEngine.GameObject hitParticle;
		UnityEngine.Color particleColor;
		float xOffset = UnityEngine.Random.Range(0.1f, 0.28f);
		float yOffset = UnityEngine.Random.Range(0f, 0.22f);
		UnityEngine.Object.Instantiate(whitePoofPrefab, new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z), UnityEngine.Quaternion.identity);
		if ((UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x >= transform.position.x))
		{
			direction = 1;
			hitParticle = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(EnemyHitParticle, new UnityEngine.Vector3((transform.position.x + 0.75f), (transform.position.y + 0.5f), transform.position.z), UnityEngine.Quaternion.identity));
		}
		else
		{
			direction = 2;
			hitParticle = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(EnemyHitParticle, new UnityEngine.Vector3((transform.position.x - 0.75f), (transform.position.y + 0.5f), transform.position.z), UnityEngine.Quaternion.identity));
		}
		// Only the five listed strings change the tint, and only r, g and b change, so alpha is
		// kept; any other value leaves the prefab colour.
		if ((DeathParticleColor == "drkblue"))
		{
			particleColor = hitParticle.GetComponentInChildren<tk2dSprite>().color;
			particleColor.r = 0;
			particleColor.g = 0;
			particleColor.b = 1f;
			hitParticle.GetComponentInChildren<tk2dSprite>().color = particleColor;
		}
		if ((DeathParticleColor == "ltblue"))
		{
			particleColor = hitParticle.GetComponentInChildren<tk2dSprite>().color;
			particleColor.r = 0;
			particleColor.g = 0.4f;
			particleColor.b = 0.7f;
			hitParticle.GetComponentInChildren<tk2dSprite>().color = particleColor;
		}
		if ((DeathParticleColor == "red"))
		{
			particleColor = hitParticle.GetComponentInChildren<tk2dSprite>().color;
			particleColor.r = 1f;
			particleColor.g = 0;
			particleColor.b = 0;
			hitParticle.GetComponentInChildren<tk2dSprite>().color = particleColor;
		}
		if ((DeathParticleColor == "green"))
		{
			particleColor = hitParticle.GetComponentInChildren<tk2dSprite>().color;
			particleColor.r = 0;
			particleColor.g = 1f;
			particleColor.b = 0;
			hitParticle.GetComponentInChildren<tk2dSprite>().color = particleColor;
		}
		if ((DeathParticleColor == "brown"))
		{
			particleColor = hitParticle.GetComponentInChildren<tk2dSprite>().color;
			particleColor.r = 0.7f;
			particleColor.g = 0.5f;
			particleColor.b = 0;
			hitParticle.GetComponentInChildren<tk2dSprite>().color = particleColor;
		}
		// With default options, each SendMessage logs an error if no component on hitParticle has
		// that method; shotObjType is sent as both texture and shot type.
		hitParticle.SendMessage("SetXoffset", ((float)xOffset));
		hitParticle.SendMessage("SetYoffset", ((float)yOffset));
		hitParticle.SendMessage("SetTexture", ((int)shotObjType));
		hitParticle.SendMessage("SetDirection", ((int)direction));
		hitParticle.SendMessage("SetShotType", ((int)shotObjType));
		hitParticle.SendMessage("SetGravity", ((bool)true));
		yield return new UnityEngine.WaitForSeconds(0.5f);
	}
	public virtual void UpdateHealth()
	{
		// The sound plays on every hit, including the killing one.
		MainGameScript.QueSound("EnemyHit");
		health--;
		if ((health <= 0))
		{
			// The name matches a runtime clone of an object named "IdleSnakePrefab"; the static
			// counter spans all instances, so the unlock call runs only on the first such kill.
			if ((((UnityEngine.Object)this).name == "IdleSnakePrefab(Clone)"))
			{
				PlayerScript.SnakeKillCount++;
				if (((PlayerScript.SnakeKillCount == 1)))
				{
					Steam_Events.UnlockAchive("snakes");
				}
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		int i;
		i = default(int);
		if ((other.tag == "FocusPlane"))
		{
			inFocus = true;
		}
		if ((((((string)other.tag) == "Boomerang") || ((((string)other.tag) == "WhipHitBox") || ((((string)other.tag) == "ExplodingBomb"))))))
		{
			// The bound is inclusive: DeathParticleMaxCount 3 starts 4 particle coroutines, 0
			// starts one, and a negative value starts none.
			for (i = 0; i <= DeathParticleMaxCount; i++)
			{
				StartCoroutine(ShowHitParticles());
			}
			// Each qualifying trigger entry costs exactly one health, however many particles
			// spawn.
			UpdateHealth();
		}
	}
	public virtual void OnTriggerExit(UnityEngine.Collider other)
	{
		if ((((string)other.tag) == "FocusPlane"))
		{
			inFocus = false;
			// Leaving the focus plane removes the enemy outright, not just its focus flag.
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	public virtual void Main()
	{
	}
}
