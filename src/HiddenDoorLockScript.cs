/*
 * Hides a door barrier at startup and puts it back the first time the player stands in this
 * object's trigger, so the door locks behind them.
 */
using System;
using UnityEngine;

[Serializable]
public class HiddenDoorLockScript : MonoBehaviour
{
	public GameObject DoorBarrierObj;

	public Vector3 DoorOrigPos;

	public bool playerTouchedTrigger;

	public virtual void Start()
	{
		playerTouchedTrigger = false;
		int tempZ_ = 0;
		Vector3 tempPos_ = DoorBarrierObj.transform.position;
		float tempPF_ = tempZ_;
		tempPos_.z = tempPF_;
		DoorBarrierObj.transform.position = tempPos_;
		// The barrier's position with z flattened to 0 is saved as the place to restore it; it is
		// then moved to y -999 to hide it.
		DoorOrigPos = DoorBarrierObj.transform.position;
		float tempY_ = -999;
		Vector3 tempPos_2 = DoorBarrierObj.transform.position;
		float tempPF_2 = tempY_;
		tempPos_2.y = tempPF_2;
		DoorBarrierObj.transform.position = tempPos_2;
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.tag == "PlayerSprite" && !playerTouchedTrigger)
		{
			DoorBarrierObj.transform.position = DoorOrigPos;
			playerTouchedTrigger = true;
			// Disabling the collider, together with the flag, makes the barrier restore run only
			// once.
			this.GetComponent<Collider>().enabled = false;
			UnityEngine.Debug.Log("Triggered Locked Door.");
		}
	}

	public virtual void Main() {}
}
