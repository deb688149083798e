/*
 * Keeps a block hidden, and after a random delay of 0.25 to 2.75 seconds it starts its animation.
 * It is shown only while the player-surrounding collider overlaps it and the player has the mask
 * upgrade.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MysticBlockAnimScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim;
	
	//are we standing here?
	public bool inPlayerFocus;

	public virtual IEnumerator Start (){
		
		setVisibility(false) ;	
		
		inPlayerFocus = false;
		
		// Start uses anim directly, so the animator has to be assigned before Start runs.
		anim.Stop() ;
		
		float randTimer = default(float);
		randTimer =  Random.Range(0.25f,2.75f) ;
		
		yield return new WaitForSeconds((float)randTimer);
		
		anim.Play("MysticBlockAnim1");
	}
	
	public virtual void  setVisibility (bool tmp){
		GetComponent<Renderer>().enabled = tmp; 
	}
	
	
	public virtual void  OnTriggerStay ( Collider other  ){
		// Runs on every physics step during overlap, so the block appears even if the upgrade is
		// gained mid-stay.
		if(other.tag == "PlayerSurroundingCollider" && PlayerScript.hasMaskUpgrade ) {
			setVisibility(true) ;
			inPlayerFocus = true;
		}
	}
	
	public virtual void  OnTriggerExit ( Collider other  ){
		if (other.tag == "PlayerSurroundingCollider") {
			setVisibility(false) ;
			inPlayerFocus = false;
		}
	}
	
	public virtual void  Main (){
		anim = ((tk2dSpriteAnimator)(GetComponent(typeof(tk2dSpriteAnimator))));
	}
	
	
}
