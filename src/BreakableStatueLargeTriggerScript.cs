/*
 * Forwards weapon hits to a separate statue object: a Boomerang or WhipHitBox trigger sends
 * UpdateHealth with true to mainStatueObj, then ignores further hits for half a second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BreakableStatueLargeTriggerScript : MonoBehaviour
{
	public bool allowHit;
	public GameObject mainStatueObj;
	public BreakableStatueLargeTriggerScript ()
	{
		allowHit = true;
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		if ((other.tag == "Boomerang" || other.tag == "WhipHitBox")) {
			if (allowHit) {
				allowHit = false;
				mainStatueObj.SendMessage("UpdateHealth", true);
				yield return new WaitForSeconds (0.5f);
				allowHit = true;
				
				yield break;
			}
		}
	}
	
	public virtual void  Main ()
	{
	}
}
