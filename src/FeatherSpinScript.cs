using UnityEngine;
using System.Collections;

[System.Serializable]

public class FeatherSpinScript : MonoBehaviour{
	public int featherNbr; //Used in UpdatePositions routine to then update position.
	public float movementInc; //Used to determine how much to change the position. 
	public tk2dSprite featherTk2dSprite;
			
	
	public virtual void  Start (){ 
		this.movementInc = 0.1f; //Init to .1 in the init function.
		this.featherTk2dSprite = ((tk2dSprite)(this.GetComponent(typeof(tk2dSprite)))); 
		StartCoroutine(this.BlinkColor());
	}
	
	
	public virtual void  Update (){ 
		//Abort if game is paused
		if (Time.timeScale <= 0.1f){ return; }

		// A new coroutine starts every frame, and its step runs at once, so the feather moves
		// movementInc per frame. The wait at the end only delays the coroutine's exit.
		StartCoroutine(this.UpdatePosition());
	}
	
	public virtual IEnumerator  BlinkColor (){ 
		/*Making the sprite blink to the eye */
		
		for (var i = 1;i <= 300; i++){ 
			// Each loop iteration takes 0.1 seconds, so the blinking lasts about 30 seconds and
			// then the red channel stays at 1.
			Color tmpColor = this.featherTk2dSprite.color; tmpColor.r = 0.75f; this.featherTk2dSprite.color = tmpColor; yield return new WaitForSeconds(0.05f);
			tmpColor = this.featherTk2dSprite.color; tmpColor.r = 1f; this.featherTk2dSprite.color = tmpColor; yield return new WaitForSeconds(0.05f);
		}
	}
	
	public virtual IEnumerator  UpdatePosition (){ 
		if (this.featherNbr == 1){ 
			this.transform.position -= new Vector3(this.movementInc, 0, 0); 
		}
		
		if (this.featherNbr == 2){ 
			//Pos X
			this.transform.position -= new Vector3(this.movementInc, 0, 0);
			//Pos Y
			this.transform.position -= new Vector3(0, this.movementInc / 2, 0);
		}
		
		if (this.featherNbr == 3){ 
			//Pos X
			this.transform.position -= new Vector3(this.movementInc / 1.25f, 0, 0);
			//Pos Y 
			this.transform.position -= new Vector3(0, this.movementInc / 1.25f, 0);
		}
		
		if (this.featherNbr == 4){ 
			//Pos Y 
			this.transform.position -= new Vector3(0, this.movementInc, 0);
		}
		
		if (this.featherNbr == 5){ 
			//Pos X
			this.transform.position += new Vector3(this.movementInc / 1.25f, 0, 0);
			//Pos Y 
			this.transform.position -= new Vector3(0, this.movementInc / 1.25f, 0);
		}
		
		if (this.featherNbr == 6){ 
			//Pos X
			this.transform.position += new Vector3(this.movementInc, 0, 0);
			//Pos Y 
			this.transform.position -= new Vector3(0, this.movementInc / 2, 0);
		}
		
		if (this.featherNbr == 7){ 
			//Pos X
			this.transform.position += new Vector3(this.movementInc, 0, 0);
		}
		
		yield return new WaitForSeconds(0.05f);
	}
	
	//Deduct player health if there is a collision!
	public virtual void  OnTriggerEnter ( Collider other  ){ 
		if (other.tag == "PlayerSprite") { PlayerScript.ChangePlayerHealth (2); }
	}
	
	
}
