/*
 * Pickup worth 100 points; a player-tagged collision queues the collected-item sound, reports the
 * emerald to PlayerScript, awards the points and destroys the pickup.
 */
using UnityEngine;

[System.Serializable]
public class ItemEmeraldScript : MonoBehaviour {
	[HideInInspector]
	public Transform gem;
	public int awardPoints;
    public ItemEmeraldScript() {
        return;
    }
    public virtual void  Start () {
		awardPoints = 100;

	}
    public virtual void  Update () {}
    public virtual void  OnCollisionEnter ( Collision collision  ) {
        // Every collision, even one with a non-player object, first puts the gem Transform at z =
        // 0.
        Vector3 gemPosition = gem.transform.position;
        gemPosition.z = 0;
        gem.transform.position = gemPosition;
        if (collision.transform.tag == "PlayerSprite" || collision.transform.tag == "PlayerController") {
			MainGameScript.QueSound("CollectedItem");
			PlayerScript.SetPlayerCollectedItem("emerald");
			MainGameScript.AwardPoints(awardPoints);
			Destroy(gameObject);
		}


	}
    public virtual void  Main () {}
}
