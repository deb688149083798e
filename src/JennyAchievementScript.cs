/*
 * Player-sprite trigger that unlocks the "Jenny" achievement; the collider is disabled first so
 * later entries cannot repeat the unlock.
 */
using UnityEngine;

[System.Serializable]
public class JennyAchievementScript : MonoBehaviour {
    public JennyAchievementScript() {
        return;
    }
    public virtual void  OnTriggerEnter ( Collider other  ) {
		if (other.tag == "PlayerSprite") {
			gameObject.GetComponent<Collider>().enabled = false;
			Steam_Events.UnlockAchive("Jenny");
		}
	}
    public virtual void  Main () {}
}
