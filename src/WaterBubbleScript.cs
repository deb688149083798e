/// <summary>
/// Moves a bubble up 0.05 units per frame and destroys it after 200 frames, when it leaves a
/// WaterCollider trigger, or after 10 frames if it never entered one. On the first two exits, if
/// PlayerScript reports the player in water, it first asks PlayerScript for a new bubble at the
/// player's position, so bubbles keep coming.
/// </summary>
[System.Serializable]
public class WaterBubbleScript : UnityEngine.MonoBehaviour {
    public int bubbleLifeCounter;
    public bool bubbleIsInWater;
    public virtual void Main() {
    }
    public virtual void Start() {
    }

    public virtual void Update() {
        // Counted per frame, so the bubble's lifetime and rise speed in seconds depend on the
        // frame rate.
        bubbleLifeCounter++;
        float a = (transform.position.y + 0.05f);
        UnityEngine.Vector3 b = transform.position;
        b.y = a;
        transform.position = b;
        if (bubbleLifeCounter > 200) {
            if (PlayerScript._isInWater == true) {
                PlayerScript.CreateWaterBubble(UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x, UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y);
            }
            UnityEngine.Object.Destroy(gameObject);
        }
        // A bubble that has touched no WaterCollider by its 11th frame is removed without spawning
        // a replacement.
        if (bubbleIsInWater == false && bubbleLifeCounter > 10) {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void OnTriggerStay( UnityEngine.Collider other ) {
        if (((UnityEngine.Component)other).tag == "WaterCollider") {
            bubbleIsInWater = true;
        }
    }

    public virtual void OnTriggerExit( UnityEngine.Collider other ) {
        if (((UnityEngine.Component)other).tag == "WaterCollider") {
            if (PlayerScript._isInWater == true) {
                PlayerScript.CreateWaterBubble(UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x, UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y);
            }
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
