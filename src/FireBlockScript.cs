using UnityEngine;
using System.Collections;

[System.Serializable]

public class FireBlockScript : MonoBehaviour{
    /*This script is used to turn the fire on and off on a schedule*/
	public bool isVisible;
	public float VisibleTime;
	public float InvisibleTime;
	public float TimeOffset;
	public int FireType; //0 plays the start and stop animations; 1 does not.
	//Tooltip Start
	public bool inFocus;
	public float tt;
	public float elapsed;
	public float roundTimeLeft;
	//Tooltip End
	
	public tk2dSpriteAnimator anim;

	// Use this for initialization
	public virtual void  Start (){ 
		// Subtracting TimeOffset moves each block's cycle, so blocks placed next to each other can
		// fire at different times.
		this.tt = Time.time - TimeOffset;
		this.isVisible = true;
		this.inFocus = false;
	}
	
	
	// Update is called once per frame
	public virtual void  FixedUpdate (){
		if (PlayerScript._CameraMoveInProgress == true){ this.inFocus = false; } 
		
		//Force to the 3rd plane
		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -1);
		
		//schedule every X Number of seconds to turn on and off
		this.roundTimeLeft = Time.time -this.tt;
		
		// This starts the stop animation 0.3 seconds before the fire goes out, and it keeps
		// playing it through the hidden phase.
		if (this.FireType == 0 && this.roundTimeLeft - this.VisibleTime > -0.3f && anim.IsPlaying("FireBlockStopAnim") == false){ anim.Play("FireBlockStopAnim"); }
		
		if (this.roundTimeLeft >= this.VisibleTime && this.isVisible == true && this.FireType == 0){ 
			this.tt = Time.time;
			this.roundTimeLeft = 0;
			this.isVisible = false; 
			// While hidden, the collider is off too, so the block cannot hurt the player.
			this.GetComponent<Renderer>().enabled = false;
			this.GetComponent<Collider>().enabled = false;
			anim.Stop();
		}
		
		if(this.roundTimeLeft >= this.VisibleTime  && this.isVisible  == true && this.FireType == 1){ 
			this.tt = Time.time;
			this.roundTimeLeft = 0;
			this.isVisible = false; 
			this.GetComponent<Renderer>().enabled = false;
			this.GetComponent<Collider>().enabled = false;
			anim.Stop();
		}
		
		//Fist Frame - Just Start Animating While Fire Goes From Exstinguish To Ignited
		if (anim.IsPlaying("MainAnim") == false && this.roundTimeLeft > 0.2f && this.isVisible == true && this.FireType == 0 && this.roundTimeLeft - this.VisibleTime < -0.3f){ anim.Play("MainAnim"); }
		
		
		//Fire ignites
		if(this.roundTimeLeft >= this.InvisibleTime && this.isVisible  == false && this.FireType == 0){ 
			this.tt = Time.time;
			this.roundTimeLeft = 0;
			
			//Play Transition Start Anim
			if (this.FireType == 0 && this.roundTimeLeft == 0 && anim.IsPlaying("FireBlockStartAnim") == false){ anim.Play("FireBlockStartAnim"); }
			
			anim.Play();
			this.isVisible = true; 
			this.GetComponent<Renderer>().enabled = true;
			this.GetComponent<Collider>().enabled = true;
		}
		
		if(this.roundTimeLeft >= this.InvisibleTime && this.isVisible  == false && this.FireType == 1){  
			this.tt = Time.time;
			this.roundTimeLeft = 0;
			anim.Play();
			this.isVisible = true; 
			this.GetComponent<Renderer>().enabled = true;
			this.GetComponent<Collider>().enabled = true;
		}
	}
	
	public virtual IEnumerator  BlinkCollider (){ 
		this.GetComponent<Collider>().enabled = false;
		yield return new WaitForSeconds (1f);
		this.GetComponent<Collider>().enabled = true;
	} 
	
	//Deduct player health if there is a collision!
	public virtual void  OnCollisionEnter ( Collision collision  ){
		if(collision.transform.tag == "PlayerController" || collision.transform.tag == "PlayerSprite"){
			// A player who is whipping takes no damage from solid contact, but the trigger path
			// below does not check for this.
			if (PlayerScript.IsPlayerWhipping() == false){
				PlayerScript.ChangePlayerHealth(1);
				// The collider is off for one second after a hit, so the player only takes one
				// point of damage per second.
				StartCoroutine(BlinkCollider());
			}		
		}
	}
	

	//Deduct player health if there is a collision!
	public virtual void  OnTriggerEnter ( Collider other  ){ 
		
		if (other.tag == "FocusPlane") {
			//Set InFocus to TRUE
			this.inFocus = true;	
			//Play the Sound effect
			if (PlayerScript._CameraMoveInProgress == false){
				MainGameScript.QueSound("SndFireLong"); //Que the new sound for fire
   			}

		}
		
		if (other.tag == "PlayerController" || other.tag == "PlayerSprite"){
			PlayerScript.ChangePlayerHealth(1);
			StartCoroutine(BlinkCollider());
		}
	}
	
	//Trigger checking
	public virtual void  OnTriggerExit ( Collider other  ){
		
		if (other.tag == "FocusPlane") {
			//Set InFocus to FALSE
			this.inFocus = false;
		}
	}
	
	public virtual void Main (){
		// Main is not a Unity message, so anim is only set if something else calls this method or
		// assigns anim in the editor.
		anim = ((tk2dSpriteAnimator)(this.GetComponent(typeof(tk2dSpriteAnimator))));
	}
}
