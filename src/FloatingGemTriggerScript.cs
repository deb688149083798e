using UnityEngine;
using System;

[System.Serializable]
public class FloatingGemTriggerScript : MonoBehaviour {
    
    public GameObject ParentObj;
    
    public int awardPoints;
    
    public GameObject CollectSpark;
    private bool collected = false;
    
    public virtual void CollectSparkAnim(float x, float y, float z) {
        Instantiate(CollectSpark, new Vector3(x, y, z), Quaternion.identity);
    }
    
    /// <summary>
    /// Any of the three player colliders can trigger a pickup; only the first one counts.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other) {
        if (!collected && ((other.tag == "PlayerSprite" 
                    || other.tag == "PlayerController") 
                    || other.tag == "PlayerFootCollider")) {
            collected = true;
            if (PlayerScript.hasLuckyCoin) {
                // Doubling changes the field itself; later touches before the parent is destroyed
                // are ignored.
                awardPoints *= 2;
            }
            else {
                awardPoints = awardPoints;
            }
            MainGameScript.NewFloatingText(awardPoints.ToString(), this.transform.position.x, (this.transform.position.y + 1.25F));
            MainGameScript.AwardPoints(awardPoints);
            // The spark is placed 5 units closer to the camera on z so it draws in front of the
            // gem.
            this.CollectSparkAnim(this.transform.position.x, this.transform.position.y, (this.transform.position.z - 5));
            MainGameScript.QueSound("SND_GemPickUp");
            ParentObj.SendMessage("DestroyParentObj", (object)0);
        }
    }
    
    public virtual void Main() {
    }
}
