/*
 * Starts a climb down from the walkable top of a vine. Pressing Down while the player sprite is
 * inside and not climbing turns the top's collider off through UpdateColliderState, marks
 * PlayerScript as climbing and touching, and records the vine's climb centre and top. On exit, the
 * shared VineTouchCount decides whether the climb ends.
 */
using UnityEngine;
[System.Serializable]
public class VineWalkableTopVineObjScript : MonoBehaviour {
	public Transform vine;
	public bool PlayerInFocus;	
	public virtual void OnTriggerStay (Collider other) {
		if(other.tag == "PlayerSprite") 
		{
			if(InControlMapper.GetButton("Down")&& !PlayerScript._isClimbing)
			{
				this.SendMessageUpwards("UpdateColliderState",false);	
				PlayerScript.SetPlayerClimbingStatus(true);
				PlayerScript.SetPlayerTouchingClimable(true);
				PlayerScript.VineTouchCount += 1;
				this.PlayerInFocus = true;
				PlayerScript.SetClimableItemXCenter(this.vine.transform.position.x + 0.05f);
				PlayerScript.SetClimableItemYMax(this.vine.transform.position.y + ((this.vine.GetComponent<Collider>().bounds.size.y + 0.1f) / 3));
			}
			// Runs every stay frame while not climbing, so the count goes down but never below zero.
			if(!PlayerScript._isClimbing && PlayerScript.VineTouchCount > 0) PlayerScript.VineTouchCount -= 1;
				
		}
	}
	public virtual void OnTriggerExit (Collider other) {
		if(other.tag == "PlayerSprite") 
		{			
			// Leaving upward while this object holds focus sets the count to zero, so the check
			// below always ends the climb and turns this collider back on.
			if(this.PlayerInFocus && InControlMapper.GetButton("Up"))
			{
				this.PlayerInFocus = false;
				PlayerScript.VineTouchCount = 0;
			}
			if(PlayerScript.VineTouchCount <= 0)
			{
				PlayerScript.SetPlayerClimbingStatus(false);
				PlayerScript.SetPlayerTouchingClimable(false);
				this.GetComponent<Collider>().enabled = true;
			}		
		}
	}
	public virtual void Main () {
	}
}
