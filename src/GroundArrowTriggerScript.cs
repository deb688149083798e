/*
 * When the player's sprite or foot collider enters this object's box collider, which Start makes a
 * trigger, it plays the ground arrow animation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GroundArrowTriggerScript : MonoBehaviour
{
	public GameObject GroundArrowSprite;
	
	public tk2dSpriteAnimator anim;

	public virtual void Start()
	{
		anim = (tk2dSpriteAnimator)GroundArrowSprite.GetComponent(typeof(tk2dSpriteAnimator));

		((BoxCollider)GetComponent(typeof(BoxCollider))).isTrigger = true;
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		// The IsPlaying check keeps repeat entries from restarting the animation.
		if( other.name == "PlayerSprite" || other.name == "FootCollider")
    	if(!anim.IsPlaying("GroundArrow"))
    	{
    		anim.Play("GroundArrow");
			yield return new WaitForSeconds(0.2f);
			MainGameScript.QueSound("SndArrowTrap");
    	}
	}
}
