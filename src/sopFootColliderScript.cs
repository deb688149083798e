/*
 * Marks the player dead when this collider hits an object tagged SpikesFloor.
 */
using System;
using UnityEngine;

[Serializable]
public class sopFootColliderScript : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.tag == "SpikesFloor")
			sopPlayerScript.SetPlayerDeadStatus(true);
	}

	public virtual void Main()
	{
	}
}
