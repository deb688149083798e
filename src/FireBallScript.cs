using UnityEngine;
using System.Collections;

[System.Serializable]

public class FireBallScript : MonoBehaviour{
	//Tooltip Start
	public float amplitudeX;
	public float amplitudeY;
	public float omegaX = 1.0f;
	public float omegaY;
	public float index; //iterator
	public float initWait; //The wait time - it is calculated in Start.
	public float x;
	public float y;
	public float height;
	public bool okToUpdate;
	public bool inFocus;
	public float originalAmplitubeY;
	public float lowestYFound;
	public bool okToCheckForBounceReset;
	public int speedType; //0 is SLOW; 1 is NORMAL; 2 is FAST.
	private float speed;
	//Tooltip End
	
	private int currDirection;
	private bool resetDirectionToUp;
	public GameObject parentObj;
	public int resetCounter; //Reset counter - used to reset direction. When above 120, set to zero and set resetDirectionToUp to false)
	
	
	public FireBallScript(){
		this.omegaX = 1.0f;
	}
	
	// Start is called once
	public virtual IEnumerator Start (){
		this.currDirection = 0; //init to 0
		this.resetDirectionToUp = false;
		this.resetCounter = 0; 
		
		this.amplitudeX = this.transform.position.x;
		this.amplitudeY = this.transform.position.y;
		
		this.lowestYFound = 999;
		
		this.okToCheckForBounceReset = true;
		
		this.originalAmplitubeY = this.amplitudeY;
		
		// The start delay grows with the parent's distance from x=0. For example, a parent at x=40
		// gives 40/2/4 = 5 seconds, and the first phase waits 5/1.75, about 2.86 seconds.
		this.initWait = Mathf.Abs(this.parentObj.transform.position.x / 2) / 4; //Magic number so they all start at same time.
		
		//Set InFocus to TRUE
		this.inFocus = true;
		
		this.okToUpdate = true;
		
		// The ball moves during this first wait, then holds still for 0.2 seconds before settling
		// into its normal bounce.
		yield return new WaitForSeconds(this.initWait / 1.75f);
		
		this.okToUpdate = false;
		
		yield return new WaitForSeconds(0.2f);
		
		
		this.okToUpdate = true;
		
		//Set speed type
		if (speedType <= 1){
			this.omegaY = 1.25f;
		}else{
			this.omegaY = 3f;
		}
		// Each step moves y by speed/5. That is 0.25 per fixed step for slow and normal, and 0.6
		// for fast.
		speed = this.omegaY;
		
		//Set Height
		if (this.height <= 0){ height = 10; } //Set default height to 10
		
		
	}
	
	public virtual void  FixedUpdate (){
		//Call move function
		MoveFireBall();
		
		//Find the lowest range INSIDE the game (any object the Fireballs are suppose to bounce off of, which is typically a BounceScreen object is considered as "scenery.")
		if (this.y < this.lowestYFound){ this.lowestYFound = this.y; }
	}
	
	public virtual void  MoveFireBall (){
		//Count up before allowing the direction to reset.
		if (this.okToUpdate && PlayerScript.AllowPlayerControl && this.resetDirectionToUp == true && PlayerScript._CameraMoveInProgress == false && this.resetCounter > 0){
				this.resetCounter += 1;
				if (this.resetCounter > 120){
					this.resetCounter = 0; 
					this.resetDirectionToUp = false;
				}
		}

		
		
		if (this.okToUpdate && PlayerScript.AllowPlayerControl && this.resetDirectionToUp == false && PlayerScript._CameraMoveInProgress == false){
			//Get x and y
			this.x = this.transform.position.x;
			this.y = this.transform.position.y;

			if (this.currDirection == 0){ 
				// The ball rises until it is height units above its start Y, then falls back to
				// the start Y.
				if (this.y < this.amplitudeY + this.height){
					this.y += this.speed / 5;
				}else{
					this.currDirection = 1;
				}
			}
			
			
			if (this.currDirection == 1){ 
				
				if (this.y > this.amplitudeY){
					this.y -= this.speed / 5;
				}else{
					this.currDirection = 0;
					// After landing, the ball pauses about 120 fixed steps before it rises again.
					// The counter only advances while the game allows movement.
					this.resetDirectionToUp = true;
					this.resetCounter = 1; //Set to one to enable the reset counter for the above RESET 
				}
			}
			
			//Set the new position.
			this.transform.position = new Vector3(this.x,this.y,0);


		}
	}
	
	//Trigger checking
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.tag == "FocusPlane") {
			//Set InFocus to TRUE
			this.inFocus = true;
		}
		
		if (other.tag == "PlayerSprite"){
			PlayerScript.ChangePlayerHealth(1);
		}
	}

}
