using UnityEngine;
using System.Collections;

[System.Serializable]

public class FireBall {
	public float speed;
	public float OriginX;
	public float OriginY;
	public Transform TargetPos;
}

[System.Serializable]
public class FireballHomingScript : MonoBehaviour{
	//Tooltip Start
	public GameObject poof;

	public float amplitudeX;
	public float amplitudeY;
	public float omegaX = 1.0f;
	public float omegaY;
	public float index; //iterator
	public float initWait = 0.25f; //You can change this in the editor.
	public float x;
	public float y;
	public FireBall fireBall;
	public float height;
	public bool okToUpdate;
	public bool inFocus;
	public float prevXPos; 
	public GameObject tmpTargetTransform;
	//Tooltip End
	public float speed;
	public Vector3 targetPos;
	public bool shootInStraightLineOnly;
	
	
	// Start is called once
	public virtual IEnumerator Start (){
		// This throws if no object is tagged PlayerSprite when the fireball spawns.
		targetPos = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position;
		speed = 25;
		this.okToUpdate = false;
		this.amplitudeX = this.transform.position.x;
		this.amplitudeY = this.transform.position.y;
		
		if (this.initWait <= 0){ this.initWait = .25f; }
		
		//Set InFocus to TRUE
		this.inFocus = true;
		
		if (!shootInStraightLineOnly){
			yield return new WaitForSeconds(this.initWait);
		}
		// The target has to be set before the Update loop runs, so movement stays off until then.
		this.okToUpdate = false;
		
		this.prevXPos = 0;
		
		//Get Original Values of X and Y.
		this.fireBall.OriginX = this.transform.position.x;
		this.fireBall.OriginY = this.transform.position.y;
		
		
		
		//Store Target Position in Another Empty Game Object
		this.fireBall.TargetPos = new GameObject().transform;


		// Homing fireballs aim 14 units past the player in x and 6 in y on whichever side they
		// start from. For example, spawning at x=0 with the player at x=10 gives a target x of 24.
		if (!shootInStraightLineOnly){
			//Get fireBall.TargetPos by calculation between this gameObject and the player location.
			//Set X TargetPos
			if (this.transform.position.x < GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x){
				// The position from Start is taken once, so the fireball does not follow the
				// player after that.
				this.fireBall.TargetPos.position = new Vector3(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x + 14, this.fireBall.TargetPos.position.y, this.fireBall.TargetPos.position.z);
			}else{
				this.fireBall.TargetPos.position = new Vector3(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x - 14, this.fireBall.TargetPos.position.y, this.fireBall.TargetPos.position.z);
			}
		
			//Set Y TargetPos
			if (this.transform.position.y < GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y){
				this.fireBall.TargetPos.position = new Vector3(this.fireBall.TargetPos.position.x, GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y + 6, this.fireBall.TargetPos.position.z);
			}else{
				this.fireBall.TargetPos.position = new Vector3(this.fireBall.TargetPos.position.x, GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y - 6, this.fireBall.TargetPos.position.z);
			}
		}else{
			// Straight shooters travel 100 units to the left at their own height and skip the
			// first initWait delay.
			targetPos.x = this.transform.position.x - 100;
			targetPos.y = this.transform.position.y;
		}
		
		//Set Speed if it is not set by the User in the Editor
		if (this.fireBall.speed == 0){ fireBall.speed = 8.5f; }
		
		if (shootInStraightLineOnly){
		 	fireBall.speed = 100;
			speed = 100;
		}

		//Set InFocus to FALSE
		this.inFocus = false;
		
		this.okToUpdate = false; //Init to false
						 
		yield return new WaitForSeconds(this.initWait);
	
		this.okToUpdate = true;
		
		//Set the Speed of The Up-Down
		this.omegaY = 1.25f;
		
		//Set Height
		if (this.height <= 0){ height = 10; } //Set default height to 10
		
		// The fireball lives about 2.4 seconds after it starts moving, then it leaves a poof and
		// removes itself.
		yield return new WaitForSeconds(2.4f);
		Instantiate (poof,new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z),Quaternion.identity);
		this.SendMessageUpwards("RemoveObject");
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if (this.okToUpdate && PlayerScript.AllowPlayerControl){
			// Movement uses targetPos, and speed is overwritten to 25 or 100 here, so
			// fireBall.TargetPos and fireBall.speed have no effect on how it moves.
			this.transform.position = Vector3.MoveTowards(this.transform.position, targetPos, speed * Time.deltaTime);
			
			//Force to the 3rd plane
			this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -3);
		}
		
		//Alway Check to see if PLayer Is Dead - remove if HE IS!
		if (PlayerScript._isTired == true){
			// This runs every frame while _isTired is set, so RemoveObject can be sent more than
			// once.
			this.SendMessageUpwards("RemoveObject");
		}
	}
	
	//Trigger checking
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.tag == "FocusPlane") {
			//Set InFocus to TRUE
			this.inFocus = true;
		}
		
		if (other.tag == "PlayerSprite" && PlayerScript._isTired == false){
			//One Hit Kill if it a straight line shooter.
			//Otherwise just remove 2 hits.
			if (!shootInStraightLineOnly)
				{ PlayerScript.ChangePlayerHealth(2);
				}else{
				 // A straight shooter takes 80 health in one hit, while a homing one takes 2.
				 PlayerScript.ChangePlayerHealth(80);
				}
			//Create Poof Effect then remove the Object.
			Instantiate (poof,new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z),Quaternion.identity);
			this.SendMessageUpwards("RemoveObject");
		}
	}
	
	
	//Trigger checking
	public virtual void  OnTriggerExit ( Collider other  ){
		
		if (other.tag == "FocusPlane") {
			//Set InFocus to FALSE
			this.inFocus = false;
		}
	}
	
}
