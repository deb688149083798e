/*
 * Turns this object's collider on or off when the vine triggers send UpdateColliderState, writing
 * only when the state changes.
 */
using UnityEngine;
[System.Serializable]
public class VineWalkableTopScript : MonoBehaviour {
	public Transform vine;
	public virtual void UpdateColliderState (bool tmp) {
		if(this.GetComponent<Collider>().enabled != tmp) this.GetComponent<Collider>().enabled = tmp;
	}
	
	public virtual void Main () {
		
	}
}
