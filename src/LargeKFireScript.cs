/*
 * Drives an enemy with three hit points that appears after a short burst effect and hurts the
 * player on contact. It can be damaged by boomerang or whip hits only while the KShield object's
 * shieldHealth is 0. A frame-counted stun window spaces out hits. Each hit shakes the enemy and
 * puffs smoke, and at zero health it vanishes in a larger cloud before being destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LargeKFireScript : MonoBehaviour
{
	public int i;
	public float randX;
	public float randY;
	public int health;
	public int maxHealth;
	public int stunCounter;
	public GameObject poofObj;
	public GameObject whiteCircleBurstObj;

	public bool allowhit;

	public GameObject blockerCollider;

	/// <summary>
	/// While hidden the enemy cannot be hit. It spawns three bursts 0.07 s apart and then waits 0.2
	/// s more, so it becomes visible and hittable about 0.41 s after Start.
	/// </summary>
	IEnumerator Start ()
	{
		GetComponent<Renderer>().enabled = false;
		allowhit = false;

		maxHealth = 3;
		health = maxHealth;
		stunCounter = 0;

		for (i = 0; i <= 2; i++)
		{
			randX = Random.Range(transform.position.x - 1.0f, transform.position.x + 1.0f);
			randY = Random.Range(transform.position.y - 1.25f, transform.position.y + 1.25f);

			Instantiate(whiteCircleBurstObj, new Vector3(randX, randY - 1, -3.0f), Quaternion.identity);

			yield return new WaitForSeconds(0.07f);
		}


		yield return new WaitForSeconds(0.2f);


		GetComponent<Renderer>().enabled = true;

		allowhit = true;
	}

	void Update ()
	{
		UpdateRenderer();
	}

	/// <summary>
	/// The stun window counts down once per frame, so the 15 set on a hit blocks further hits for
	/// 15 frames rather than a fixed time.
	/// </summary>
	void UpdateRenderer ()
	{
		if (stunCounter > 0)
		{
			stunCounter -= 1;
		}
	}

	IEnumerator Shake ()
	{
		StartCoroutine(SmokeEffect(3));

		for (i = 0; i < 3; i++)
		{
			transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
			yield return new WaitForSeconds(0.02f);

			transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
			yield return new WaitForSeconds(0.02f);

		}

	}

	IEnumerator SmokeEffect (int tmp)
	{
		// The loop is inclusive, so tmp + 1 poofs are spawned: 4 from Shake on a hit and 10 on
		// death.
		for (i = 0; i <= tmp; i++)
		{
			randX = Random.Range(transform.position.x - 1.0f, transform.position.x + 1.0f);
			randY = Random.Range(transform.position.y - 1.25f, transform.position.y + 1.25f);

			Instantiate(poofObj, new Vector3(randX, randY - 1, -3.0f), Quaternion.identity);

			yield return new WaitForSeconds(0.05f);

		}
	}

	IEnumerator UpdateHealth ()
	{
		health -= 1;
		StartCoroutine(Shake());

		// The renderer hides at once, but Destroy waits 0.35 s. Meanwhile health <= 0 stops
		// further hits and contact damage.
		if(health <= 0)
		{
			StartCoroutine(SmokeEffect(9));
			GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.35f);
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Boomerang" || other.tag == "WhipHitBox")
			if (stunCounter <= 0 && health > 0 && allowhit
			&& GameObject.FindGameObjectWithTag("KShield").GetComponent<LargeKShieldScript>().shieldHealth == 0)
			{
				stunCounter = 15;
				MainGameScript.QueSound("EnemyHit");
				StartCoroutine(UpdateHealth());

			}

		// Contact damage has no stun check, so it applies on each entry while the enemy is alive
		// and hittable.
		if (other.tag == "PlayerSprite" && health > 0 && allowhit)
		{
			PlayerScript.ChangePlayerHealth(2);
		}
	}
}
