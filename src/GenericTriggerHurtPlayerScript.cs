/*
 * Hurts the player when the PlayerSprite or FootCollider object enters this trigger; a damage of
 * zero or less is raised to 1 first.
 */
using UnityEngine;

[System.Serializable]
public class GenericTriggerHurtPlayerScript : MonoBehaviour
{
	public int damage;

	public void OnTriggerEnter (Collider other)
	{
		if (damage <= 0)
			damage = 1;

		if (other.name == "PlayerSprite" || other.name == "FootCollider")
			PlayerScript.ChangePlayerHealth (damage);
	}
}
