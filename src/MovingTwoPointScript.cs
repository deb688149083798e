/*
 * Moves the object back and forth between PositionA and PositionB on every unpaused frame: it
 * faces the current target, steps forward, and flips CurrentState once it is within 0.1 of that
 * target on x and y. CheckTimerOffset holds off a second flip for about ten frames after each
 * switch. While inFocus and shotYN are set, it spawns one projectile at a time. shotframeCounter
 * is cleared by Spit two seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MovingTwoPointScript : MonoBehaviour
{
	public Vector3 PositionA;
	public Vector3 PositionB;
	
	//speed from A and B
	public bool PingPongLoop;
	public float Speed;
	
	/// <summary>
	/// Zero means arrival checks are live. A switch sets it to 1, Update then counts 2, 3 … 11, and
	/// at 11 it resets to 0, so roughly ten frames pass before the next flip.
	/// </summary>
	public int CheckTimerOffset;
	
	/// <summary>
	/// "A" means the object is heading toward PositionB; "B" means it is heading back toward
	/// PositionA.
	/// </summary>
	public string CurrentState;
	
	public bool RotateOnDirChange;
	
	public bool shotYN;
	public GameObject spitObj;
	public int shotObjType;
	public int direction;
	/// <summary>
	/// Zero allows a shot. Update sets it to 1 when a shot starts, and Spit clears it after its
	/// two-second wait.
	/// </summary>
	private int shotframeCounter;
	
	public bool inFocus;

	public virtual void  Start (){
		
		CurrentState = "A";
		
		CheckTimerOffset = 0;
		
		int RotationVal = 0;
		Quaternion startRotation = transform.rotation;
		startRotation.y = RotationVal;
		transform.rotation = startRotation;
			
		direction = 1;
		shotframeCounter = 0;
		
		// Zero or negative means unset, so the projectile type falls back to 37.
		if(shotObjType <= 0) shotObjType = 37;	
	}
	
	public virtual void  Update (){
		// The whole frame is skipped while paused, in a sub-menu, at a time scale of 0.1 or less,
		// or without player control.
		if(((PlayerScript.gamePaused ) || ((PlayerScript.subMenuVisible ) || ((Time.timeScale <= 0.1f ) || !(PlayerScript.AllowPlayerControl ))))) { } 
		else {
			//shoot only when shooting is enabled and the enemy is in focus
			if(shotYN && inFocus && shotframeCounter == 0 ) {
				shotframeCounter ++;
				StartCoroutine( Spit());
			}
			
			
			if(CurrentState == "A") {
				transform.LookAt(PositionB);
			} else {
				transform.LookAt(PositionA);
			}

			// LookAt has just turned forward toward the target, so this moves Speed units per
			// second straight at it.
			transform.Translate(Vector3.forward * Speed * Time.deltaTime);
			
			RotateObject();
			
			CheckForTargetReached();
			
			if(CheckTimerOffset > 0) CheckTimerOffset ++;
			if(CheckTimerOffset > 10) CheckTimerOffset = 0;
			
			// Pins z to PositionA.z so the movement cannot drift in depth; arrival checks compare
			// only x and y.
			transform.position = ((Vector3)(Vector3.zero + new Vector3((((float)(transform.position.x)) ) ,(((float)(transform.position.y)) ) , ((float)(PositionA.z )  ) ) ));
			
		}
	}
	
	
	//the spi hoarizontal star strait across the board
	public virtual IEnumerator UpdateEnemyShooting (){
		
		yield return new WaitForSeconds((float)2);
		StartCoroutine( Spit());
		yield return new WaitForSeconds((float)2);
		
	}
	
	
	
	public virtual void  RotateObject (){
		
		if(RotateOnDirChange == true ) { 
			if(CurrentState == "A") {
			Quaternion rotationA = transform.rotation;
			rotationA.y = 0;
			transform.rotation = rotationA;
			// Heading to B gives direction 2, so Spit spawns to the right (+0.75 x). Heading to A
			// gives direction 1, which spawns to the left.
			direction = 2;
			} else {
			Quaternion rotationB = transform.rotation;
			rotationB.y = 180;
			transform.rotation = rotationB;
			direction = 1;
			}	
		} else {
			// Clears the x, y and z quaternion components, undoing the turn LookAt made earlier
			// this frame.
			Quaternion rotationX = transform.rotation;
			rotationX.x = 0;
			transform.rotation = rotationX;
			Quaternion rotationY = transform.rotation;
			rotationY.y = 0;
			transform.rotation = rotationY;
			Quaternion rotationZ = transform.rotation;
			rotationZ.z = 0;
			transform.rotation = rotationZ;	
		}
	}
	
	public virtual void  CheckForTargetReached (){
		//is the timer active? do not check until it is complete
		
		//start check when object reach point B
		if(CurrentState == "A" ) {
			// The coordinates are compared, so only the point itself counts as reached; a tolerance
			// of 0.1 is used on x and y only.
			if( Mathf.Abs(PositionB.x - transform.position.x) <= 0.1f && Mathf.Abs(PositionB.y - transform.position.y) <= 0.1f) {
				// Flips only once the debounce counter is idle, so the object cannot flip twice
				// within the same stretch of frames.
				if(CheckTimerOffset == 0) {
					CurrentState = "B";
					RotateObject();
					CheckTimerOffset ++;
				}
			}
		} else if(CurrentState == "B") {
			if( Mathf.Abs(PositionA.x - transform.position.x) <= 0.1f) {
				if(Mathf.Abs(PositionA.y - transform.position.y) <= 0.1f) {
					if(CheckTimerOffset == 0) {
						CurrentState = "A";
						RotateObject();
						CheckTimerOffset ++;
					}
				}
			}
		}
		
	}
	
	public virtual IEnumerator Spit (){
		if(inFocus) { 
			int i = default(int);
			GameObject go = null;
			if(direction == 1) go = (GameObject)(GameObject.Instantiate(spitObj,new Vector3(transform.position.x -( 0.75f ),transform.position.y + 0.5f,transform.position.z),Quaternion.identity));
			else go = (GameObject)(GameObject.Instantiate(spitObj,new Vector3(transform.position.x + 0.75f,transform.position.y + 0.5f,transform.position.z),Quaternion.identity));

			// Each of these messages configures the spawned projectile; a receiver for each name
			// is expected on spitObj.
			go.SendMessage("SetYoffset",((float)(0.25f)));
			go.SendMessage("SetTexture",shotObjType);
			go.SendMessage("SetDirection",direction);
			go.SendMessage("SetShotType",shotObjType);
			go.SendMessage("SetGravity",true);

			yield return new WaitForSeconds((float)2);
			shotframeCounter = 0;
		}
	}
	
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.tag == "FocusPlane") inFocus = true;
	}
	
	public virtual void  OnTriggerExit ( Collider other  ){
		if(other.tag == "FocusPlane") inFocus = false;
	}	
	
	public virtual void  Main (){}
}
