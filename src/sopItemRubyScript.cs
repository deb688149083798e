/*
 * Gives the player points on collision with a player-tagged object and then destroys this item.
 */
using System;
using UnityEngine;
[Serializable]
public class sopItemRubyScript : MonoBehaviour
{
#pragma warning disable 649
    public Transform ruby;
    public int awardPoints = 100;
#pragma warning restore 649
    void Start()
    {
        // Resets to 100 at start, replacing any value set in the inspector.
        awardPoints = 100;
    }
    
    void OnCollisionEnter(Collision collision) {
        if (collision.transform.tag == "PlayerSprite" || collision.transform.tag == "PlayerController")
        {
           sopMainGameScript.AwardPoints(awardPoints);
            
		   UnityEngine.Object.Destroy(gameObject);
        }
    }
}
