/*
 * Deals 90 damage through PlayerScript.ChangePlayerHealth whenever the player's sprite or foot
 * collider enters this spike trigger.
 */
using UnityEngine;

[System.Serializable]
public class FallingSpikeBlockSpikeTriggerScript : MonoBehaviour {

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.name == "PlayerSprite" || other.name == "FootCollider")
            PlayerScript.ChangePlayerHealth(90);
    }
   
}
