/*
 * Plays the scripted opening of a boss fight once the player sprite touches this trigger. Contact
 * turns the collider off and starts PlayerHitInitTrigger, which fades in cinema bars, moves the
 * door and sun god prop, freezes the player, makes smallK appear in a burst of poofs and queues
 * dialogue 83. SunGodEntersSeq and SunGodEnlarge have no caller in this class. They lower the sun
 * god to queue dialogue 84, then swap smallK for a growing largeK, fade the bars out and start the
 * power meter. All the coroutines write the same i, randX and randY fields.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KulkulkanBattleTriggerScript : MonoBehaviour {
	public GameObject door;
	public GameObject largeK;
	public GameObject smallK;
	public GameObject magicSparkle;
	public GameObject whitePoof;
	public GameObject lightning;
	public GameObject sunGodProp;
	public GameObject beam;
	public GameObject shield;
	public GameObject largeFireball;
	public GameObject cinemaBarTop;
	public GameObject cinemaBarBottom;

	/// <summary>
	/// Loop counter and random offsets kept as fields, so every coroutine here reuses the same
	/// three values rather than locals.
	/// </summary>
	public int i;
	public float randX;
	public float randY;

	/// <summary>
	/// Fades both bars' material alpha in steps of 0.1 every 0.07 s. True shows the renderers
	/// before fading in, and false hides them only after fading out, so the bars never pop.
	/// </summary>
	public virtual IEnumerator SetCinemaBars(bool tmp)
	{

		// Stops the current song on both fade in and fade out.
		BGMManagerScript.QueSong("StopSong");

		float x = 0;

		if( tmp )
		{
			cinemaBarTop.GetComponent<Renderer>().enabled = tmp;
			cinemaBarBottom.GetComponent<Renderer>().enabled = tmp;

			// Runs from alpha 0 until x passes 1.1. With float accumulation that is about twelve
			// steps, roughly 0.84 s.
			for(x = 0; x <= 1.1f;)
			{
				cinemaBarTop.GetComponent<Renderer>().material.color = new Color(cinemaBarTop.GetComponent<Renderer>().material.color.r, cinemaBarTop.GetComponent<Renderer>().material.color.g, cinemaBarTop.GetComponent<Renderer>().material.color.b, x);
				cinemaBarBottom.GetComponent<Renderer>().material.color = new Color(cinemaBarBottom.GetComponent<Renderer>().material.color.r, cinemaBarBottom.GetComponent<Renderer>().material.color.g, cinemaBarBottom.GetComponent<Renderer>().material.color.b, x);
				yield return new WaitForSeconds(0.07f);
				x += 0.1f;
			}
		}

		if( false == tmp )
		{
			// Mirrors the fade in, stepping down from 1 until x drops below -0.1.
			for(x = 1; x >= -0.1f;)
			{
				cinemaBarTop.GetComponent<Renderer>().material.color = new Color(cinemaBarTop.GetComponent<Renderer>().material.color.r, cinemaBarTop.GetComponent<Renderer>().material.color.g, cinemaBarTop.GetComponent<Renderer>().material.color.b, x);
				cinemaBarBottom.GetComponent<Renderer>().material.color = new Color(cinemaBarBottom.GetComponent<Renderer>().material.color.r, cinemaBarBottom.GetComponent<Renderer>().material.color.g, cinemaBarBottom.GetComponent<Renderer>().material.color.b, x);
				yield return new WaitForSeconds(0.07f);
				x -= 0.1f;
			}

			cinemaBarTop.GetComponent<Renderer>().enabled = tmp;
			cinemaBarBottom.GetComponent<Renderer>().enabled = tmp;
		}
	}

	public virtual IEnumerator PlayerHitInitTrigger()
	{
		StartCoroutine(SetCinemaBars(true));
		// Puts the prop at smallK's x, at y -39.59 and z -1, then shows it.
		sunGodProp.transform.position = new Vector3(smallK.transform.position.x, sunGodProp.transform.position.y, sunGodProp.transform.position.z);
		sunGodProp.transform.position = new Vector3(sunGodProp.transform.position.x, -39.59f, sunGodProp.transform.position.z);
		sunGodProp.transform.position = new Vector3(sunGodProp.transform.position.x, sunGodProp.transform.position.y, -1f);
		sunGodProp.GetComponent<Renderer>().enabled = true;
		// Drops the door to y -60. The sparkles below are placed relative to this new position.
		door.transform.position = new Vector3(door.transform.position.x, -60f, door.transform.position.z);
		// Three sparkles 0.1 s apart at door x + 1, each one unit lower than the last, at z -3 in
		// front of the scene.
		Instantiate(magicSparkle, new Vector3(door.transform.position.x + 1, door.transform.position.y, -3f), Quaternion.identity);

		yield return new WaitForSeconds(0.1f);

		Instantiate(magicSparkle, new Vector3(door.transform.position.x + 1, door.transform.position.y - 1, -3f), Quaternion.identity);

		yield return new WaitForSeconds(0.1f);

		Instantiate(magicSparkle, new Vector3(door.transform.position.x + 1, door.transform.position.y - 2, -3f), Quaternion.identity);

		// Freezes the player only after the sparkles are spawned.
		PlayerScript.SetPlayerMovement(false);

		yield return new WaitForSeconds((float)2);
		

		// Two lightning bolts at smallK's x, 10 and 3 units above the door.
		Instantiate(lightning, new Vector3(smallK.transform.position.x, door.transform.position.y + 10, -3f), Quaternion.identity);
		Instantiate(lightning, new Vector3(smallK.transform.position.x, door.transform.position.y + 3, -3f), Quaternion.identity);

		MainGameScript.QueSound("SndThunder");

		yield return new WaitForSeconds(0.4f);

		// i runs from 0 to 8 inclusive, so nine poofs 0.05 s apart, each within ±1.25 of smallK
		// and shifted down by 1.
		for(i = 0; i <= 8; i++)
		{
			randX = Random.Range(smallK.transform.position.x - 1.25f, smallK.transform.position.x + 1.25f); 
			randY = Random.Range(smallK.transform.position.y - 1.25f, smallK.transform.position.y + 1.25f); 

			Instantiate(whitePoof, new Vector3(randX, randY -1, -3f), Quaternion.identity);

			yield return new WaitForSeconds(0.05f);
		}
		// smallK becomes visible only after the poof burst.
		smallK.GetComponent<Renderer>().enabled = true;
		
		yield return new WaitForSeconds((float)2);

		((SmallKulkulkanScript)smallK.GetComponent(typeof(SmallKulkulkanScript))).StartAppearAnimSeq();


		yield return new WaitForSeconds((float)2);

		BGMManagerScript.QueSong("DialogueSong");
		
		// Dialogue 83 is queued last, after the dialogue music starts.
		DialogueScript.QueD(83);
	}

	public virtual IEnumerator SunGodEntersSeq()
	{
		Debug.Log("SunGodEntersSeq() Started...");
		// Lowers the prop 0.14 every 0.03 s until y is at or below -52. From -39.59 that is about
		// 89 steps. Each wait lasts at least a frame, so the descent takes roughly 2.7 s or
		// longer.
		while(sunGodProp.transform.position.y > -52)
		{
			sunGodProp.transform.position = new Vector3(sunGodProp.transform.position.x, sunGodProp.transform.position.y - 0.14f, sunGodProp.transform.position.z);
			yield return new WaitForSeconds(0.03f);
		}

		// Dialogue 84 is queued only once the prop has arrived.
		DialogueScript.QueD(84);
		Debug.Log("SunGodEntersSeq() Done...");
	}

	public virtual IEnumerator SunGodEnlarge()
	{
		Debug.Log("SunGodEnlarge() Started...");

		yield return new WaitForSeconds(0.25f);

		// The beam spawns 249 units below the prop at z 0, rotated by (0, 90, 270).
		Instantiate(beam, new Vector3(sunGodProp.transform.position.x, sunGodProp.transform.position.y - 249, (float)0), Quaternion.Euler(0,90,270));
		MainGameScript.QueSound("SndSunBeam");
		yield return new WaitForSeconds(0.04f);

		MainGameScript.QueSound("SndSunBeam");

		// i from 0 to 26 gives 27 poofs around smallK.
		for(i = 0; i <= 26; i++)
		{
			randX = Random.Range(smallK.transform.position.x - 1.25f, smallK.transform.position.x + 1.25f); 
			randY = Random.Range(smallK.transform.position.y - 1.25f, smallK.transform.position.y + 1.25f); 

			Instantiate(whitePoof, new Vector3(randX, randY -1, -3f), Quaternion.identity);

			yield return new WaitForSeconds(0.05f);
		}

		yield return new WaitForSeconds(0.15f);

		// Raises the prop 0.25 every 0.02 s until y reaches -39 or more.
		while(sunGodProp.transform.position.y < -39)
		{
			sunGodProp.transform.position = new Vector3(sunGodProp.transform.position.x, sunGodProp.transform.position.y + 0.25f, sunGodProp.transform.position.z);

			yield return new WaitForSeconds(0.02f);
		}

		// smallK is hidden but its transform still anchors the smoke poofs, which GrowSmokeEffect
		// spawns alongside the growth steps.
		smallK.GetComponent<Renderer>().enabled = false;

		MainGameScript.QueSound("SndGrowShrink");
		StartCoroutine(GrowSmokeEffect());

		// Four steps 0.1 s apart grow largeK at x 379.1. Its scale goes 3.5×4.5, then 5×6, 7×8 and
		// 10×12, while y goes -59.3, -58, -56.5 and -53.173.
		largeK.transform.position = new Vector3(379.1f, largeK.transform.position.y, largeK.transform.position.z);
		largeK.transform.position = new Vector3(largeK.transform.position.x, -59.3f, largeK.transform.position.z);
		largeK.transform.localScale = new Vector3(3.5f, largeK.transform.localScale.y, largeK.transform.localScale.z);
		largeK.transform.localScale = new Vector3(largeK.transform.localScale.x, 4.5f, largeK.transform.localScale.z);

		yield return new WaitForSeconds(0.1f);

		largeK.transform.position = new Vector3(379.1f, largeK.transform.position.y, largeK.transform.position.z);
		largeK.transform.position = new Vector3(largeK.transform.position.x, -58f, largeK.transform.position.z);
		largeK.transform.localScale = new Vector3(5, largeK.transform.localScale.y, largeK.transform.localScale.z);
		largeK.transform.localScale = new Vector3(largeK.transform.localScale.x, 6, largeK.transform.localScale.z);

		yield return new WaitForSeconds(0.1f);

		largeK.transform.position = new Vector3(379.1f, largeK.transform.position.y, largeK.transform.position.z);
		largeK.transform.position = new Vector3(largeK.transform.position.x, -56.5f, largeK.transform.position.z);
		largeK.transform.localScale = new Vector3(7, largeK.transform.localScale.y, largeK.transform.localScale.z);
		largeK.transform.localScale = new Vector3(largeK.transform.localScale.x, 8, largeK.transform.localScale.z);

		yield return new WaitForSeconds(0.1f);

		largeK.transform.position = new Vector3(379.1f, largeK.transform.position.y, largeK.transform.position.z);
		largeK.transform.position = new Vector3(largeK.transform.position.x, -53.173f, largeK.transform.position.z);
		largeK.transform.localScale = new Vector3(10, largeK.transform.localScale.y, largeK.transform.localScale.z);
		largeK.transform.localScale = new Vector3(largeK.transform.localScale.x, 12, largeK.transform.localScale.z);

		// The bar fade out, about 0.84 s, runs within the following 1 s wait.
		StartCoroutine(SetCinemaBars(false));
		yield return new WaitForSeconds(1f);

		// The power meter coroutine is started on largeK's LargeKScript component, not on this
		// object.
		StartCoroutine(((LargeKScript)largeK.GetComponent(typeof(LargeKScript))).FillPowerMeter());
	}

	public virtual IEnumerator GrowSmokeEffect()
	{
		// Three widening bursts 0.01 s apart around smallK. First 13 poofs within ±4.25, then 13
		// within x ±6.25 and y ±8.25, then 31 within x ±6.25 and y ±14.25.
		for(i = 0; i <= 12; i++)
		{
			randX = Random.Range(smallK.transform.position.x - 4.25f, smallK.transform.position.x + 4.25f); 
			randY = Random.Range(smallK.transform.position.y - 4.25f, smallK.transform.position.y + 4.25f); 

			Instantiate(whitePoof, new Vector3(randX, randY -1, -3f), Quaternion.identity);

			yield return new WaitForSeconds(0.01f);
		}
		for(i = 0; i <= 12; i++)
		{
			randX = Random.Range(smallK.transform.position.x - 6.25f, smallK.transform.position.x + 6.25f); 
			randY = Random.Range(smallK.transform.position.y - 8.25f, smallK.transform.position.y + 8.25f); 

			Instantiate(whitePoof, new Vector3(randX, randY -1, -3f), Quaternion.identity);

			yield return new WaitForSeconds(0.01f);
		}
		for(i = 0; i <= 30; i++)
		{
			randX = Random.Range(smallK.transform.position.x - 6.25f, smallK.transform.position.x + 6.25f); 
			randY = Random.Range(smallK.transform.position.y - 14.25f, smallK.transform.position.y + 14.25f); 

			Instantiate(whitePoof, new Vector3(randX, randY -1, -3f), Quaternion.identity);

			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// OnTriggerStay fires on every physics step while overlapping. Turning the collider off before
	/// starting the sequence keeps it from starting more than once.
	/// </summary>
	public virtual void OnTriggerStay(Collider other) {
		if(other.tag == "PlayerSprite")
		{
			GetComponent<Collider>().enabled = false;

			StartCoroutine(PlayerHitInitTrigger());
		}
	}

	public virtual void Main () {}
}
