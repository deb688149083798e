/*
 * Passes trigger contacts up to parent objects: whip or boomerang hits send HitDetected, and
 * entering or leaving the focus plane sends InFocus true or false.
 */
using UnityEngine;

[System.Serializable]
public class GateHeadSpriteScript : MonoBehaviour
{
	public void OnTriggerEnter (Collider other)
	{
		if (other.tag == "WhipHitBox" || other.tag == "Boomerang")
			gameObject.SendMessageUpwards ("HitDetected", true);

		if (other.tag == "FocusPlane")
			gameObject.SendMessageUpwards ("InFocus", true);
	}

	public void OnTriggerExit (Collider other)
	{
		if (other.tag == "FocusPlane")
			gameObject.SendMessageUpwards ("InFocus", false);
	}
}
