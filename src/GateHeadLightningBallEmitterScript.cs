/*
 * Waits 3.75 seconds, then fires a burst of objects, shakes the screen and destroys itself 0.75
 * seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GateHeadLightningBallEmitterScript : MonoBehaviour
{
    public tk2dSpriteAnimator anim;
    public UnityEngine.GameObject LightningBallObj;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(.75f + 3);
        StartCoroutine(StartEmitter());
        MainGameScript.ShakeScreen(15);
        yield return new WaitForSeconds(.75f);
        Destroy(gameObject);
    }
	
    public virtual IEnumerator StartEmitter()
    {
        MainGameScript.QueSound("SndBlueBlast");
        // The loop runs for i from 0 through 15, giving 16 spawns, each 15 units to the right of
        // the emitter. Each wait lasts at least one frame.
        for(int i=0; i<= 15; i++)
        {
            Instantiate(LightningBallObj, new Vector3(transform.position.x+15, transform.position.y, transform.position.z), Quaternion.Euler(0,0,0));
            yield return new WaitForSeconds(.01f);
        }
    }

    public virtual void Main () {
        anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator)) ;
    }
}
