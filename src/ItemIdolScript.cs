/*
 * Pickup worth 150 points; on collision with a PlayerSprite or PlayerController object it records
 * the idol in PlayerScript, awards the points, queues the collected-item sound, then destroys
 * itself.
 */
using UnityEngine;

[System.Serializable]
public class ItemIdolScript : MonoBehaviour {
	[HideInInspector]
	public Transform idol;
	public int awardPoints;
    public ItemIdolScript() {
        return;
    }
    public virtual void  Start () {
		awardPoints = 150;

	}
    public virtual void  Update () {}
    public virtual void  OnCollisionEnter ( Collision collision  ) {
		if (collision.transform.tag == "PlayerSprite" || collision.transform.tag == "PlayerController") {
			PlayerScript.SetPlayerCollectedItem("idol");
			MainGameScript.AwardPoints(awardPoints);
			MainGameScript.QueSound("CollectedItem");
			Destroy(gameObject);
		}


	}
    public virtual void  Main () {}
}
