/*
 * Pickup worth 250 points; a collision with a player-tagged object records the skull in
 * PlayerScript, awards the points, queues the collected-item sound and destroys the pickup.
 */
using UnityEngine;

[System.Serializable]
public class ItemSkullScript : MonoBehaviour {
	[HideInInspector]
	public Transform skull;
	public int awardPoints;
    public ItemSkullScript() {
        return;
    }
    public virtual void  Start () {
		awardPoints = 250;

	}
    public virtual void  Update () {}
    public virtual void  OnCollisionEnter ( Collision collision  ) {
        // Runs on every collision, before the tag check, setting the skull Transform to z = 0.
        Vector3 skullPosition = skull.transform.position;
        skullPosition.z = 0;
        skull.transform.position = skullPosition;
        if (collision.transform.tag == "PlayerSprite" || collision.transform.tag == "PlayerController") {
			PlayerScript.SetPlayerCollectedItem("skull");
			MainGameScript.AwardPoints(awardPoints);
			MainGameScript.QueSound("CollectedItem");
			Destroy(gameObject);
		}


	}
    public virtual void  Main () {}
}
