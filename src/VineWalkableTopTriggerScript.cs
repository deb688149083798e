/*
 * Sends UpdateColliderState up the hierarchy to turn the walkable vine top off when the player
 * enters this trigger, and back on when PlayerSprite leaves.
 */
using UnityEngine;
[System.Serializable]
public class VineWalkableTopTriggerScript : MonoBehaviour {
	public virtual void OnTriggerEnter (Collider other) {
		if(other.tag == "PlayerSprite" || other.tag == "PlayerCollider" ) this.SendMessageUpwards("UpdateColliderState",false);
	}
	
	public virtual void OnTriggerExit (Collider other) {
		if(other.tag == "PlayerSprite") this.SendMessageUpwards("UpdateColliderState",true);
	}
	
	public virtual void Main () {
		
	}
}
