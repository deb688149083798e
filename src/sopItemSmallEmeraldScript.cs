/*
 * Adds points to the score when a player-tagged object collides with this emerald, then destroys
 * it.
 */
using System;
using UnityEngine;
[Serializable]
public class sopItemSmallEmeraldScript : MonoBehaviour
{
#pragma warning disable 649
    public Transform smallEmerald;
    public int awardPoints = 50;
#pragma warning restore 649
    void Start()
    {
        // Start resets the award to 50, overriding inspector values.
        awardPoints = 50;
    }
    
    void OnCollisionEnter(Collision collision) {
        if (collision.transform.tag == "PlayerSprite" || collision.transform.tag == "PlayerController")
        {
           sopMainGameScript.AwardPoints(awardPoints);
            
		   UnityEngine.Object.Destroy(gameObject);
        }
    }
}
