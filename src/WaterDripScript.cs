/*
 * Cycles a drip through start, falling and splash states. It first hangs for 1.8 s with gravity
 * and collider off, then falls under gravity, and on its first collision plays a splash before
 * snapping back to its spawn position to start again. Update launches each cycle when
 * dripObj.frameCounter is 0, and splash sets it back to 0 to trigger the next one. While the drip
 * is in start or splash, Update pins its y coordinate so it stays put.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaterDripScript : MonoBehaviour {
	
	public tk2dSpriteAnimator anim; 
	
	public GameObject drip;
	public GameObject HitCubeParticle;
	/// <summary>
	/// Shared cycle state: currState selects the phase, and frameCounter is 0 only when a new cycle
	/// is due.
	/// </summary>
	public DripState dripObj;
	/// <summary>
	/// World position captured in Start and restored after every splash.
	/// </summary>
	public float originX, originY, originZ;
	/// <summary>
	/// Height where the splash hit, held for the whole splash phase.
	/// </summary>
	public float splashOriginY;
	public int i;
	public int awardPoints;
	public bool inFocus;
	void Start () {
		inFocus = false;
		awardPoints = 10; 
		dripObj.currState="start";
		dripObj.frameCounter=0;
	 	GetComponent<Rigidbody>().useGravity = false;
		originX = transform.position.x;
		originY = transform.position.y;
		originZ = transform.position.z;
		(GetComponent(typeof(BoxCollider)) as BoxCollider).size =  new Vector3(0.25f, 0.45f, 7);
	}
	
	void Update () {
		if(dripObj.frameCounter==0){
		 	StartCoroutine(RunAnimation());
			// Incrementing right after starting the coroutine keeps it from launching again on the
			// next frame.
			dripObj.frameCounter = dripObj.frameCounter + 1;
		}
			
		if(dripObj.currState=="start"){
			float tmp =originY;  
			Vector3 tmp2 = transform.position;  
			tmp2.y = tmp;  
			transform.position = tmp2;
		}
		
		
		if(dripObj.currState == "splash"){
			float tmp =splashOriginY;  
			Vector3 tmp2 = transform.position;  
			tmp2.y = tmp;  
			transform.position = tmp2;
		}
	}
	
	void SetFocus (bool tmp ){
		inFocus = tmp;
	}
	
	IEnumerator RunAnimation (){
		// The collider stays off until falling, so the drip cannot splash while it hangs.
		GetComponent<Collider>().enabled = false;
		if(!anim.IsPlaying("WaterDripStart")){
			anim.Play("WaterDripStart");
		}
		yield return new WaitForSeconds(1.8f);
		
		(GetComponent(typeof(BoxCollider)) as BoxCollider).size =  new Vector3(0.25f, 0.45f, 7);
		dripObj.currState="falling";
		anim.Stop();
		anim.Play("WaterDripIdle");
		GetComponent<Rigidbody>().useGravity = true;
		GetComponent<Collider>().enabled = true;
	}
	
	IEnumerator splash(){
		splashOriginY = transform.position.y;
		dripObj.currState="splash";
		if(!anim.IsPlaying("WaterDripSplash")){
			anim.Play("WaterDripSplash");
			// The sound plays only when the splash animation was not already running and the drip
			// is inside the focus plane.
			if(inFocus){
				MainGameScript.QueSound("WaterDrip");
			}
		}
		yield return new WaitForSeconds(0.3f);
		GetComponent<Rigidbody>().useGravity = false;
		GetComponent<Collider>().enabled = false;
		// Resetting to 0 makes Update start the next cycle.
		dripObj.frameCounter = 0;
		dripObj.currState="start";
		float tmpX =originX;  
		Vector3 tmpPos = transform.position;  
		tmpPos.x = tmpX;  
		transform.position = tmpPos;
		
		float tmpY =originY;  
		Vector3 tmpPos2 = transform.position;  
		tmpPos2.y = tmpY;  
		transform.position = tmpPos2;
		
		float tmpZ =originZ;  
		Vector3 tmpPos3 = transform.position;  
		tmpPos3.z = tmpZ;  
		transform.position = tmpPos3;
		
		
		anim.Play("WaterDripStart");
	}
	
	void OnCollisionEnter (Collision collision) {
		if(dripObj.currState == "falling"){
			StartCoroutine(splash());
		}
	}
	
	void OnTriggerExit (Collider other) {
		if(other.tag=="FocusPlane"){
			inFocus = false;
		}
	}
	
	void Main () {
		anim = GetComponent(typeof(tk2dSpriteAnimator)) as tk2dSpriteAnimator;
	}
}
