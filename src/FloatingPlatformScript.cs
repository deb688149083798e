/*
 * Holds a platform at its starting x and bobs it upward from its starting y. Start waits initWait
 * seconds (0.25 when not positive) before Update moves it, and defaults height to 10. While the
 * player's foot collider overlaps it, the platform reports this to PlayerScript.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class FloatingPlatformScript : MonoBehaviour {
    
    public bool MoveOnXCord;
    
    public bool MoveOnYCord;
    
    public float XCordDiameter;
    
    public float YCordDiameter;
    
    public float amplitudeX;
    
    public float amplitudeY;
    
    public float omegaX;
    
    public float omegaY;
    
    public float index;
    
    public float initWait;
    
    public float x;
    
    public float y;
    
    public float height;
    
    public bool okToUpdate;
    
    public bool inFocus;
    
    public FloatingPlatformScript() {
        this.omegaX = 1F;
    }
    
    public virtual IEnumerator Start() {
        this.amplitudeX = this.transform.position.x;
        this.amplitudeY = this.transform.position.y;
        if (!(initWait > 0)) {
            this.initWait = 0.25F;
        }
        inFocus = true;
        okToUpdate = false;
        yield return new WaitForSeconds(initWait);
        okToUpdate = true;
        if (!(height > 0)) {
            this.height = 10;
        }
    }
    
    public virtual void Update() {
        if (okToUpdate) {
            this.index += Time.deltaTime;
            this.x = this.amplitudeX;
            // Abs keeps the platform at or above its start, so it bounces rather than swings
            // below. Example: with height 10 and omegaY 1, it is 10 up at about 1.57 seconds and
            // back at the start at about 3.14.
            this.y = (Mathf.Abs((height * Mathf.Sin((omegaY * index)))) 
                        + amplitudeY);
            this.transform.position = new Vector3(x, y, 0);
        }
        // The 0 set above is overwritten in the same frame, so the platform always sits at z -5.
        Vector3 position = this.transform.position;
        position.z = -5;
        this.transform.position = position;
    }
    
    public virtual void OnTriggerStay(Collider other) {
        if (other.tag == "PlayerFootCollider") {
            // This script only ever passes true; nothing here clears it when the foot leaves.
            PlayerScript.SetTouchingPlatform(true);
        }
    }
    
    public virtual void OnTriggerExit(Collider other) {
        if (other.tag == "FocusPlane") {
            this.inFocus = false;
        }
    }
    
    public virtual void Main() {
    }
}
