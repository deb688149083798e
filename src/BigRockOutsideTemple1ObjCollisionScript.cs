/*
 * Checks each collision for the player's tag but takes no action.
 */
using UnityEngine;

[System.Serializable]
public class BigRockOutsideTemple1ObjCollisionScript : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collision)
	{
		if( collision.transform.tag == "PlayerSprite" )
		{
		}
	}
}
