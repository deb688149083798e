/*
 * Lets the player grab a vine. While the player sprite stays in the trigger and is airborne or
 * holding Up, it gives PlayerScript the vine's climb centre and top and adds one to the shared
 * VineTouchCount. Each claim gives that count back after 0.1 seconds or on exit.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class VinePrefabScript : MonoBehaviour {
	public Transform vine;
	public bool PlayerInFocus;
	public virtual IEnumerator OnTriggerStay (Collider other) {
		if(other.tag == "PlayerSprite" && !PlayerInFocus ) 
		{
			bool claimed = false;
			PlayerScript.SetClimableItemXCenter(this.vine.transform.position.x + 0.17f);
			// The top is the vine's y plus a third of its collider height padded by 0.1; a vine at
			// y 2 with height 2.9 gives 3.0.
			PlayerScript.SetClimableItemYMax(this.vine.transform.position.y + ((this.vine.GetComponent<Collider>().bounds.size.y + 0.1f) / 3));
			if(!PlayerScript._isGrounded || InControlMapper.GetButton("Up"))
			{
				PlayerScript.SetPlayerTouchingClimable(true);
				PlayerScript.VineTouchCount += 1;
				this.PlayerInFocus = true;
				claimed = true;
			}
			yield return new WaitForSeconds(0.1f);
			// Released only if this stay claimed it and OnTriggerExit has not already released it.
			if(claimed && this.PlayerInFocus)
			{
				PlayerScript.VineTouchCount -= 1;
				this.PlayerInFocus = false;
			}
		}
	}
	public virtual void OnTriggerExit (Collider other) {
		if(other.tag == "PlayerSprite" && this.PlayerInFocus) 
		{			
		   this.PlayerInFocus = false;
		   PlayerScript.VineTouchCount -= 1;
		}
	}
	public virtual void Main () {
		
	}
	
}
