/*
 * Removes a floor piece with effects. StartRemoveSequence disables the piece's collider, spawns a
 * sparkle prefab loaded from Resources twice with queued explosion sounds, starts fall, then
 * blinks the renderer and destroys the object. fall drops the piece every 0.02 s using fallSpeed,
 * which StartRemoveSequence randomizes just before, and grows that speed each step.
 * StartSmokeEffect runs on its own and spawns puffs from smokeParticleObj.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class FallingFloorPieceScript : MonoBehaviour {

    public float fallSpeed;
    public GameObject poofObj;
    public GameObject smokeParticleObj;

    public virtual IEnumerator StartRemoveSequence(bool tmp) {

        poofObj = (GameObject)Resources.Load("MagicSparklePrefab", typeof(GameObject));
        int i;
        // With the collider off, nothing collides with the piece while it falls.
        GetComponent<Collider>().enabled = false;
        // This is set before fall starts because fall reads it on its first step.
        fallSpeed = Random.Range(0.02f, 0.35f);
        Instantiate(poofObj, new Vector3(transform.position.x, transform.position.y, -5), Quaternion.identity);
        MainGameScript.QueSound("SndBombExplosion");
        StartCoroutine(fall());
       
        Instantiate(poofObj, new Vector3(transform.position.x, transform.position.y, -5), Quaternion.identity);
        MainGameScript.QueSound("SndBombExplosion");
        yield return new WaitForSeconds(0.4f);
        // Six blink cycles of 0.06 s follow the 0.4 s wait, so the object is destroyed about 0.76
        // s in. Destroying it also stops the fall coroutine.
        for (i = 0; i <= 5; i++)
        {
            GetComponent<Renderer>().enabled = false;
            yield return new WaitForSeconds(0.03f);
            GetComponent<Renderer>().enabled = true;
            yield return new WaitForSeconds(0.03f);
        }

        Destroy(gameObject);
    }

    public virtual IEnumerator StartSmokeEffect() {
        int i;
        for (i = 0; i <= 2; i++)
        {
            // Puffs step right one unit each (x, x+1, x+2), one unit above the piece and 0.5 s
            // apart.
            Instantiate(smokeParticleObj, new Vector3(transform.position.x + i, transform.position.y + 1, -5), Quaternion.Euler(0, 0, 0));
            yield return new WaitForSeconds(0.5f);
        }
    }

    public virtual IEnumerator fall() {
        int i;
        // This runs 101 steps of at least 0.02 s, and speed grows 0.015 per step. For example, a
        // start of 0.1 reaches 1.6 per step by the end, although destruction usually ends the loop
        // sooner.
        for (i = 0; i <= 100; i++)
        {
            Vector3 _tmp3;
            float _tmp2;
            float _tmp1;
            // transform.position is a struct copy, so the lowered y is written into a copy that is
            // then assigned back.
            _tmp1 = gameObject.transform.position.y-fallSpeed;
            _tmp2 = _tmp1;
            Vector3 _tmp;
            _tmp3 =  _tmp = gameObject.transform.position;
            _tmp2 = _tmp3.y = _tmp1;
            gameObject.transform.position = _tmp3;

            yield return new WaitForSeconds(0.02f);
            fallSpeed += 0.015f;
        }
    }


	
}
