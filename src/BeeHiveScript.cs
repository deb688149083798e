/*
 * Runs a bee hive that releases bees while a FocusPlane trigger overlaps it and takes damage from
 * boomerang or whip hits. Update starts SpawnBees when in focus, and spawnCounter lets only one
 * spawn cycle run at a time; leaving focus stops the cycle and reopens that gate. Each accepted
 * hit runs UpdateBeeHiveHealth, which uses allowHit to block further hits for half a second and
 * removes the hive once health is used up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BeeHiveScript : MonoBehaviour
{
	public bool inFocus;
	public int spawnCounter;
	public GameObject beeObj;
	public int health;
	public GameObject DeathPoofObj;
	public bool allowHit;
	
	public virtual void Start()
	{
		inFocus = false;
		spawnCounter = 0;
		health = 3;
		allowHit = true;
	}
	
	public virtual void Update()
	{
		if (inFocus && spawnCounter < 1)
		{
			spawnCounter++;
			StartCoroutine("SpawnBees");
		}
	}
	
	public virtual IEnumerator SpawnBees()
	{
		yield return new WaitForSeconds(2);
		
		StartCoroutine(ShakeHiveAnimation());
		// i runs 0 to 3, so four bees appear half a second apart, one unit below the hive.
		for (int i = 0; i <= 3; i++)
		{
			yield return new WaitForSeconds(0.5f);
			Instantiate(beeObj, new Vector3(transform.position.x, transform.position.y - 1, transform.position.z), Quaternion.identity);
		}
		yield return new WaitForSeconds(6);
		
		spawnCounter = 0;
	}
	
	public virtual IEnumerator UpdateBeeHiveHealth()
	{
		health--;
		allowHit = false;
		StartCoroutine(ShakeHiveAnimation());
		
		yield return new WaitForSeconds(0.5f);
		
		// Health starts at 3, so the third accepted hit brings it to 0 and ends the hive.
		if (health <= 0)
		{
			Instantiate(DeathPoofObj, new Vector3(transform.position.x, transform.position.y - 1, transform.position.z), Quaternion.identity);
			MainGameScript.QueSound("SndGhostHit");
			SendMessageUpwards("RemoveObject");
		}
		allowHit = true;
	}
	
	public virtual IEnumerator ShakeHiveAnimation()
	{
		for (int i = 0; i <= 5; i++)
		{
			var leftTransform = transform;
			var leftPos = leftTransform.position;
			var leftX = leftTransform.position.x - 0.2f;
			leftPos.x = leftX;
			transform.position = leftPos;
			yield return new WaitForSeconds(0.05f);
			
			var rightTransform = transform;
			var rightPos = rightTransform.position;
			var rightX = rightTransform.position.x + 0.2f;
			rightPos.x = rightX;
			transform.position = rightPos;
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Boomerang" || other.tag == "WhipHitBox")
		{
			if (health >= 0 && allowHit)
			{
				MainGameScript.QueSound("EnemyHit");
				StartCoroutine(UpdateBeeHiveHealth());
			}
		}
		
		if (other.tag == "PlayerSprite" || other.tag == "PlayerFootCollider")
		{
			if (health >= 0)
				PlayerScript.ChangePlayerHealth(1);
		}
		
		if (other.tag == "FocusPlane")
		{
			inFocus = true;
		}
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = false;
			// Stopping by name works because SpawnBees was started by its string name.
			StopCoroutine("SpawnBees");
			spawnCounter = 0;
		}
	}
}
