/*
 * Pickup that sets a 100-point award in Start; when an object tagged PlayerSprite or
 * PlayerController collides with it, the points go to MainGameScript.AwardPoints and the pickup is
 * destroyed.
 */
using UnityEngine;

[System.Serializable]
public class ItemRubyScript : MonoBehaviour {
	[HideInInspector]
	public Transform ruby;
	public int awardPoints;
    public ItemRubyScript() {
        return;
    }
    public virtual void  Start () {
		awardPoints = 100;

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
