/*
 * Pickup worth 50 points that writes a debug log line every frame and, on colliding with a
 * PlayerSprite or PlayerController object, awards its points and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class ItemSmallEmeraldScript : MonoBehaviour {
	[HideInInspector]
	public Transform smallEmerald;
	public int awardPoints;
    public ItemSmallEmeraldScript() {
        return;
    }
    public virtual void  Start () {
		awardPoints = 50;

	}
    public virtual void  Update () {
		Debug.Log("ItemSmallEmeraldScript() ");

	}
    public virtual void  OnCollisionEnter ( Collision collision  ) {
		if (collision.transform.tag == "PlayerSprite" || collision.transform.tag == "PlayerController") {
			MainGameScript.AwardPoints(awardPoints);
			Destroy(gameObject);
		}


	}
    public virtual void  Main () {}
}
