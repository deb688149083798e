/*
 * Hurts the player once when this rock touches the player sprite or foot collider, then hides the
 * rock. HideRock removes the physics body and colliders and flickers the renderer three times,
 * leaving it invisible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class FallingLavaRockScript : MonoBehaviour {

    public int damage;

    public virtual IEnumerator HideRock() {
        // The colliders are disabled and the Rigidbody removed first, so the rock stops moving and
        // cannot trigger again.
        GetComponent<Rigidbody>().GetComponent<Collider>().enabled = false;
        Destroy(GetComponent<Rigidbody>());
        GetComponent<Collider>().enabled = false;
        int i;
        for (i = 0; i <= 2; i++)
        {
            GetComponent<Renderer>().enabled = true;
            yield return new WaitForSeconds(0.03f);
            GetComponent<Renderer>().enabled = false;
            yield return new WaitForSeconds(0.03f);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {

        // A damage value that is unset or negative becomes 1.
        if (damage <= 0)
            damage = 1;

        if (other.name == "PlayerSprite" || other.name == "FootCollider")
        {
            PlayerScript.ChangePlayerHealth(damage);
            StartCoroutine(HideRock());
        }
    }

}
