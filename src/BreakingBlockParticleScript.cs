/*
 * Debris particle that keeps its depth at -4 each frame and destroys itself three seconds after it
 * spawns.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BreakingBlockParticleScript : MonoBehaviour
{
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds (3);
		Destroy(this.gameObject);
	}
	
	public virtual void  Update ()
	{
		float newZ = -4;
		Vector3 newPosition = transform.position;
		newPosition.z = newZ;
		transform.position = newPosition;
	}
	
	public virtual void Main () {}
}
