/*
 * Awards points when a player-tagged object collides with this item, then removes the item's game
 * object.
 */
using System;
using UnityEngine;
[Serializable]
public class sopItemDiamondScript : MonoBehaviour
{
#pragma warning disable 649
    public Transform diamond;
    public int pointsAward;
    public int awardPoints = 50;
#pragma warning restore 649
    void Start()
    {
        // Overwrites any inspector value, so each diamond awards 50.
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
