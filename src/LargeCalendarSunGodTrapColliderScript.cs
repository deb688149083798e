/*
 * Runs a scripted sequence in which this object and a sun god prop slide down together with a
 * sideways judder, after which the prop bursts into poofs and particles, flickers out and the boss
 * song is queued. A trigger hook sets a static flag on SunGodScript when an object tagged
 * SunGodPrefab enters. The retry method skips the animation and places everything at the end
 * position of the slide. The public field i is the loop counter for every loop in the sequence.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LargeCalendarSunGodTrapColliderScript : MonoBehaviour
{
	public int i;
	public float tmpX;
	public float tmpY;
	public GameObject sunGodProp;

	public GameObject whitePoof;
	public GameObject breakingParticle;

	/// <summary>
	/// The collider is disabled on the first SunGodPrefab contact, so
	/// SunGodScript.trappingInProgress is set only once until the collider is enabled again.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "SunGodPrefab")
		{
			GetComponent<Collider>().enabled = false;
			SunGodScript.trappingInProgress = true;
		}
	}

	public IEnumerator BattleRoyalSlideInAnimation ()
	{
		// Starting point of the slide is x 333.4, y -23, z 3.3. The prop is shown and kept 0.4
		// below this object at z 1.
		transform.position = new Vector3(333.4f, transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, -23, transform.position.z);
		transform.position = new Vector3(transform.position.x, transform.position.y, 3.3f);

		sunGodProp.GetComponent<Renderer>().enabled = true;
		sunGodProp.transform.position = new Vector3(transform.position.x, sunGodProp.transform.position.y, sunGodProp.transform.position.z);
		sunGodProp.transform.position = new Vector3(sunGodProp.transform.position.x, transform.position.y - 0.4f, sunGodProp.transform.position.z);
		sunGodProp.transform.position = new Vector3(sunGodProp.transform.position.x, sunGodProp.transform.position.y, 1);

		// Each pass moves down 0.125, and its 0.2 step right is undone after a wait. Over 188
		// passes that is 23.5 down, so y goes from -23 to -46.5, the same y that
		// BattleRoyalRetryStart sets directly. With 0.03 s of waits per pass, the slide lasts at
		// least about 5.6 s.
		for (i = 1; i <= 188; i++)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y - 0.125f, transform.position.z);
			transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
			sunGodProp.transform.position = new Vector3(sunGodProp.transform.position.x, transform.position.y - 0.4f, sunGodProp.transform.position.z);
			sunGodProp.transform.position = new Vector3(transform.position.x, sunGodProp.transform.position.y, sunGodProp.transform.position.z);
			yield return new WaitForSeconds(0.01f);

			// The rumble sound is queued partway through the slide, on pass 75 of 188.
			if (i == 75)
				MainGameScript.QueSound("Snd_6SecRumble");

			transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
			sunGodProp.transform.position = new Vector3(transform.position.x, sunGodProp.transform.position.y, sunGodProp.transform.position.z);
			yield return new WaitForSeconds(0.02f);

		}

		yield return new WaitForSeconds(2.0f);

		MainGameScript.QueSound("bonewallbreak");

		// Fifteen bursts each spawn a poof and a breaking particle at a random point within 1.5 of
		// the prop at z -4, while the prop wiggles 0.1 right and back.
		for (i = 1; i <= 15; i++)
		{
			tmpX = Random.Range(sunGodProp.transform.position.x - 1.5f, sunGodProp.transform.position.x + 1.5f);
			tmpY = Random.Range(sunGodProp.transform.position.y - 1.5f, sunGodProp.transform.position.y + 1.5f);

			Instantiate(whitePoof, new Vector3(tmpX, tmpY, -4.0f), Quaternion.identity);
			Instantiate(breakingParticle, new Vector3(tmpX, tmpY, -4.0f), Quaternion.identity);

			sunGodProp.transform.position = new Vector3(sunGodProp.transform.position.x + 0.1f, sunGodProp.transform.position.y, sunGodProp.transform.position.z);
			yield return new WaitForSeconds(0.02f);
			sunGodProp.transform.position = new Vector3(sunGodProp.transform.position.x - 0.1f, sunGodProp.transform.position.y, sunGodProp.transform.position.z);
			yield return new WaitForSeconds(0.02f);

		}



		MainGameScript.QueSound("bombexplosion");
		// The prop flickers 12 times, and the last write hides it, so it stays invisible after the
		// boss song is queued.
		for (i = 1; i <= 12; i++)
		{
			sunGodProp.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.02f);
			sunGodProp.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.02f);

		}
		BGMManagerScript.QueSong("Boss1");

	}


	/// <summary>
	/// This jumps straight to the slide's end state, y -46.5, with the prop hidden and aligned 0.4
	/// below. It then destroys the object returned by FindGameObjectWithTag for SunGodPrefab.
	/// </summary>
	public void BattleRoyalRetryStart ()
	{
		Debug.Log("BattleRoyalRetryStart() Called...");

		sunGodProp.GetComponent<Renderer>().enabled = false;

		transform.position = new Vector3(333.4f, transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, -46.5f, transform.position.z);
		transform.position = new Vector3(transform.position.x, transform.position.y, 3.3f);

		sunGodProp.transform.position = new Vector3(transform.position.x, sunGodProp.transform.position.y, sunGodProp.transform.position.z);
		sunGodProp.transform.position = new Vector3(sunGodProp.transform.position.x, transform.position.y - 0.4f, sunGodProp.transform.position.z);

		Destroy(GameObject.FindGameObjectWithTag("SunGodPrefab"));
	}
}
