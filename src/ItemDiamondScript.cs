/*
 * Pickup worth 50 points: Start sets the award, and a collision with an object tagged PlayerSprite
 * or PlayerController adds it through MainGameScript.AwardPoints and destroys the pickup.
 */
using UnityEngine;

[System.Serializable]
public class ItemDiamondScript : MonoBehaviour {
	[HideInInspector]
	public Transform diamond;
	public int pointsAward;
	public int awardPoints;
    public ItemDiamondScript() {
        return;
    }
    public virtual void  Start () {
		awardPoints = 50;

	}
    public virtual void  Update () {}
    public virtual void  OnCollisionEnter ( Collision collision  ) {
		if (collision.transform.tag == "PlayerSprite" || collision.transform.tag == "PlayerController") {
			MainGameScript.AwardPoints(awardPoints);
			Destroy(gameObject);
		}


	}
    public virtual void  Main () {}
}
