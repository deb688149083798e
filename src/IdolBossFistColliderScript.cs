/*
 * Calls ChangePlayerHealth(2) when a collider named "PlayerSprite" or "FootCollider" enters this
 * trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class IdolBossFistColliderScript : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.name == "PlayerSprite" || other.name == "FootCollider")
		{
			PlayerScript.ChangePlayerHealth(2);
		}
	}

	public virtual void Main() {}
}
