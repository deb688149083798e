/*
 * Each physics step that this trigger overlaps an object named PlayerSprite or FootCollider, it
 * passes damage to PlayerScript.ChangePlayerHealth; a damage of zero or below is first raised to
 * 1.
 */
using UnityEngine;

/*************************************************************************************

	A swinging object that hits the player

 *************************************************************************************/
[System.Serializable]
public class ShadowWhipColliderScript : MonoBehaviour
{
	public int damage = 0;
	
	public virtual void OnTriggerStay (Collider other)
	{
		if(damage <= 0)
			damage = 1;
		if(other.name == "PlayerSprite" || other.name == "FootCollider")
			PlayerScript.ChangePlayerHealth(damage); 
	}

	public virtual void Main () {}
}
