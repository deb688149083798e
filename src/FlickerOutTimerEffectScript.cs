/*
 * Waits 0.65 seconds after Start, then switches the MeshRenderer on and off 20 times at
 * 0.02-second steps (0.8 seconds), leaving it disabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

[System.Serializable]
public class FlickerOutTimerEffectScript : MonoBehaviour {
    
    public virtual void Start() {
        StartCoroutine(SetFlickerOutEffect());
    }
    
    public virtual IEnumerator SetFlickerOutEffect() {
        yield return new WaitForSeconds(0.65F);
        int i = default(int);
        i = 0;
        while ((i < 20)) {
            this.GetComponent<MeshRenderer>().enabled = true;
            yield return new WaitForSeconds(0.02F);
            this.GetComponent<MeshRenderer>().enabled = false;
            yield return new WaitForSeconds(0.02F);
            i++;
        }
    }
    
    public virtual void Main() {
    }
}
