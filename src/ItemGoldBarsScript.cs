/*
 * Pickup whose Start sets a 150-point award; colliding with an object tagged PlayerSprite or
 * PlayerController adds the points through MainGameScript.AwardPoints and destroys it, with no
 * sound.
 */
using UnityEngine;

[System.Serializable]
public class ItemGoldBarsScript : MonoBehaviour {
	[HideInInspector]
	public Transform goldBars;
	public int awardPoints;
    public ItemGoldBarsScript() {
        return;
    }
    public virtual void  Start () {
		awardPoints = 150;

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
