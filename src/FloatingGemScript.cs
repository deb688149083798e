/*
 * Sets a floating gem's sprite, point value and scale from prizeType. Every 80 frames it snaps the
 * gem back to its start position with z at 0, and it destroys the gem with a poof on colliding
 * with FireWall or SpikesFloor.
 */
using UnityEngine;
using System;

[System.Serializable]
public class FloatingGemScript : MonoBehaviour {
    
    public int awardPoints;
    
    [System.NonSerialized()] 
    public static int _awardPoints;
    
    public int prizeType;
    
    public tk2dSprite tmpSprite;
    
    public GameObject Poof;
    
    public GameObject TriggerObj;
    
    public bool inFocus;
    
    public Vector3 origPOS;
    
    public int refreshCounter;
    
    public virtual void Start() {
        // The base scale is 0.5, and type 4 overrides it to 2.5, five times larger. Types 1 to 3
        // give sprites 0, 1 and 2 worth 2, 3 and 5 points. Type 4 reuses sprite 2 and keeps the
        // inspector's awardPoints, and any other value leaves both the sprite and awardPoints
        // unchanged.
        Vector3 scale = this.transform.localScale;
        scale.x = 0.5F;
        this.transform.localScale = scale;
        scale = this.transform.localScale;
        scale.y = 0.5F;
        this.transform.localScale = scale;
        this.refreshCounter = 0;
        this.inFocus = true;
        if ((prizeType == 1)) {
            GetComponentInChildren<tk2dSprite>().SetSprite(0);
            awardPoints = 2;
        }
        if ((prizeType == 2)) {
            GetComponentInChildren<tk2dSprite>().SetSprite(1);
            awardPoints = 3;
        }
        if ((prizeType == 3)) {
            GetComponentInChildren<tk2dSprite>().SetSprite(2);
            awardPoints = 5;
        }
        if ((prizeType == 4)) {
            GetComponentInChildren<tk2dSprite>().SetSprite(2);
            scale = this.transform.localScale;
            scale.x = 2.5F;
            this.transform.localScale = scale;
            scale = this.transform.localScale;
            scale.y = 2.5F;
            this.transform.localScale = scale;
        }
        // origPOS is read after the scale changes, so the snap-back target is the spawn position.
        origPOS = this.transform.position;
    }
    
    public virtual void Update() {
        refreshCounter++;
        // The snap runs on counter values 1, 81, 161 and so on, and z is forced to 0 whatever
        // origPOS.z was.
        if (((refreshCounter % 80) == 1)) {
            Vector3 position = this.transform.position;
            position.x = origPOS.x;
            this.transform.position = position;
            position = this.transform.position;
            position.y = origPOS.y;
            this.transform.position = position;
            position = this.transform.position;
            position.z = 0;
            this.transform.position = position;
        }
        // The counter wraps from 5001 to 0. The last snap is at 4961 and the next at 1, 41 frames
        // later.
        if ((this.refreshCounter > 5000)) {
            this.refreshCounter = 0;
        }
    }
    
    /// <summary>
    /// This uses a physical collision, not a trigger, so the gem needs a non-trigger collider and a
    /// Rigidbody on one side.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision) {
        if ((collision.transform.tag == "FireWall" 
                    || collision.transform.tag == "SpikesFloor")) {
            Instantiate(Poof, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void Main() {
    }
}
