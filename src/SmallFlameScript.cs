/*
 * Runs a short-lived flame projectile whose collider is off for its first second and which
 * destroys itself five seconds later. Touching the player passes 1 to ChangePlayerHealth, spawns a
 * poof and removes the flame. Hitting a Chunk, an IdolB object other than IdolBossObj, or a bezel
 * while in focus with no camera move in progress freezes it in place. One second later it flickers
 * by moving z between 20 and -1 seven times, then it is destroyed.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SmallFlameScript : MonoBehaviour
{

	public bool inFocus = false;
	public GameObject poofObj; 
 
	public virtual IEnumerator Start () 
	{
		inFocus = true; 
		GetComponentInChildren<Collider>().enabled = false; 

		yield return new WaitForSeconds(1); 
		GetComponentInChildren<Collider>().enabled = true;

		yield return new WaitForSeconds(5); 
		Destroy(gameObject); 
	}

	public virtual IEnumerator FlameHitSomething(bool disableGravity)
	{
		// With disableGravity false the object is destroyed at once, and the rest of this
		// coroutine ends with it.
		if(disableGravity)
		{
			gameObject.GetComponent<Rigidbody>().useGravity = false;
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			GetComponentInChildren<Collider>().enabled = false; 
		}		
		else
			Destroy(gameObject); 
		
		yield return new WaitForSeconds(1); 
		
		int i = 0; 
		for(i = 0; i <= 6; i++)
		{
			 transform.position = new Vector3 (transform.position.x, transform.position.y, 20);
			 yield return new WaitForSeconds(0.05f);
			 transform.position = new Vector3 (transform.position.x, transform.position.y, -1);
			 yield return new WaitForSeconds(0.05f);
		}
		Destroy(gameObject);
	}

	public virtual void OnTriggerStay (Collider other)
	{		
		// Check for player hit... 
		if(other.tag == "PlayerSprite")
		{
			PlayerScript.ChangePlayerHealth(1);
			StartCoroutine(FlameHitSomething(false));
			Instantiate (poofObj, new Vector3(transform.position.x,transform.position.y,-3), Quaternion.identity);
		}

		if(other.name.StartsWith("Chunk", System.StringComparison.Ordinal))
			StartCoroutine(FlameHitSomething(true));
		else if(other.name.StartsWith("IdolB", System.StringComparison.Ordinal))
			if(other.name != "IdolBossObj")
				StartCoroutine(FlameHitSomething(true));
		
		if((other.tag == "LeftBezel") && inFocus && (!PlayerScript._CameraMoveInProgress))
			StartCoroutine(FlameHitSomething(true));
		if((other.tag == "RightBezel") && inFocus && (!PlayerScript._CameraMoveInProgress))
			StartCoroutine(FlameHitSomething(true));
		if((other.tag == "BottomBezel") && inFocus && (!PlayerScript._CameraMoveInProgress))
			StartCoroutine(FlameHitSomething(true));
	}

	public virtual void Main () {}
}
