/*
 * Makes a breakable target that takes whip hits only while the "KShield" shield's health is zero
 * or below and at most one "LargeKFireBallPrefab" object exists. Each hit disables the collider,
 * starts a frame-based stun, shakes the object with smoke and reports the new health upward. At
 * zero health it stops the music, disables the shield, then sinks, blinks and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class kNecklaceScript : MonoBehaviour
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

	public virtual void Start ()
	{
		allowhit = false;
		// Overrides any inspector value, so five hits always break it.
		maxHealth = 5;
		health = maxHealth;
		stunCounter = 0;
		allowhit = true;
		return;
	}
	public virtual void Update ()
	{
		UpdateRenderer();
		return;
	}
	public virtual void UpdateRenderer ()
	{
		// stunCounter counts frames, not seconds: a hit's value of 15 keeps the collider off for
		// about 15 frames unless ResetCollider re-enables it first.
		if ( stunCounter > 0 )
		{
			stunCounter--;
		}
		// Because of the health check, a broken necklace keeps its collider off.
		if ( stunCounter == 0 && health > 0 )
		{
			GetComponent<Collider>().enabled = true;
		}
		return;
	}
	public virtual IEnumerator Shake ()
	{
		StartCoroutine( SmokeEffect ( 1 ) );
		for (int i = 0; i < 3; i++)
		{
			this.transform.position = new Vector3( this.transform.position.x - 0.2f, this.transform.position.y, this.transform.position.z);
			yield return new WaitForSeconds(0.02f);
			this.transform.position = new Vector3( this.transform.position.x + 0.2f, this.transform.position.y, this.transform.position.z);
			yield return new WaitForSeconds(0.02f);
		}
	}
	public virtual IEnumerator SmokeEffect ( int tmp )
	{
		// Runs tmp + 1 times: SmokeEffect(25) spawns 26 puffs about 0.05 s apart and plays the
		// explosion sound five times, at i = 0, 5, 10, 15 and 20.
		for( int i = 0; i <= tmp; i++ )
		{
			randX = Random.Range(this.transform.position.x - 1,this.transform.position.x + 1);
			randY = Random.Range(this.transform.position.y - 1.25f,this.transform.position.y + 1.25f);
			Instantiate( poofObj, new Vector3( randX, randY - 1, -3), Quaternion.identity );
			yield return new WaitForSeconds(0.05f);

			if( i == 0 || i == 5 || i == 10 || i == 15 || i == 20 )
			{
				MainGameScript.QueSound("bombexplosion");
			}
		}
	}
	public virtual IEnumerator UpdateHealth ()
	{
		health--;
		StartCoroutine( Shake () );
		if ( health <= 0 )
		{
			BGMManagerScript.QueSong("StopSong");
			StartCoroutine( SmokeEffect(25) );
			yield return new WaitForSeconds(0.35f);
			( GameObject.FindGameObjectWithTag("KShield").GetComponent( typeof(LargeKShieldScript) ) as LargeKShieldScript ).DisableShield();
			SendMessageUpwards("NecklaceJustBroke", true);
			StartCoroutine( NecklaceBreakSeq() );
		}
		// At zero health ResetCollider is skipped, so no further hits register while the break
		// sequence runs.
		if( health  > 0 )
		{
			StartCoroutine ( ResetCollider() );
		}
		SendMessageUpwards("NecklaceHealthUpdate", health);
	}
	public virtual IEnumerator ResetCollider ()
	{
		
		yield return new WaitForSeconds(0.2f);
		GetComponent<Collider>().enabled = true;
		Debug.Log("Necklace - ResetCollider() ");
	}
	public virtual IEnumerator NecklaceBreakSeq ()
	{
		// Twenty-six steps of 0.07 lower it by 1.82 units over about 2.6 s.
		for ( int i = 0; i <= 25; i++ )
		{
			this.transform.position = new Vector3( this.transform.position.x, this.transform.position.y - 0.07f, this.transform.position.z );
			yield return new WaitForSeconds(0.1f);
		}

		yield return new WaitForSeconds(0.5f);

		StartCoroutine( DestroyObj () );
	}
	public virtual IEnumerator DestroyObj ()
	{
		// Uses the field i, not a local; 23 off/on cycles take about 1.84 s.
		for ( i = 0; i <= 22; i++ )
		{
			GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.04f);

			GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.04f);
		}
		GetComponent<Renderer>().enabled = false;
		StartCoroutine( SmokeEffect(8) );
		yield return new WaitForSeconds(0.5f);

		Destroy( gameObject );
	}
	public virtual void OnTriggerEnter ( Collider other )
	{
		int i = default(int);
		GameObject[] kfireballObjs = default(GameObject[]);
		if( other.tag == "WhipHitBox"  &&  stunCounter <= 0  &&  health > 0  &&  allowhit  &&  GameObject.FindGameObjectWithTag("KShield").GetComponent<LargeKShieldScript>().shieldHealth <= 0 )
		{
			GetComponent<Collider>().enabled = false;
			kfireballObjs = GameObject.FindGameObjectsWithTag("LargeKFireBallPrefab");
			i = 0;
			// Counts the fireballs found; with two or more, the hit is ignored but the collider
			// stays disabled until the next Update.
			foreach(GameObject kfireballObj in kfireballObjs)
			{
				i++;
			}
			if( i <= 1 )
			{
				stunCounter = 15;
				MainGameScript.QueSound("SndBlockAppearing");
				StartCoroutine( UpdateHealth () );
			}
		}
		return;
	}
	public virtual void Main ()
	{
	}
}
