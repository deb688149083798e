/*
 * Removes its own game object three seconds after Start, and until then pins it to depth -6 on
 * every Update regardless of movement.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BreakableStatueParticleScript : MonoBehaviour
{
	
	
	public BreakableStatueParticleScript ()
	{
	}
	
			
	public virtual IEnumerator  Start ()
	{
		yield return new WaitForSeconds (3);
		Destroy (this.gameObject);
	}
	
	public virtual void  Update ()
	{
		Vector3 newPosition = this.transform.position;
		newPosition.z = -6;
		this.transform.position = newPosition;
	}
	
	public virtual void  Main ()
	{
	}
}
