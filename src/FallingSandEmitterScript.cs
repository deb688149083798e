/*
 * Emits sand clumps at intervals. Start fills in defaults for initWait and waitBetweenCycles,
 * waits initWait, then sets okToUpdate. After that, Update accumulates frame time and calls
 * emitSand each time the total passes waitBetweenCycles. Update also pins the emitter's z to -3
 * every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class FallingSandEmitterScript : MonoBehaviour {

    public GameObject SandObj;
    public float initWait;
    public float timer;
    public float waitBetweenCycles;
    public bool okToUpdate;
    public bool inFocus;

    // Use this for initialization
    public FallingSandEmitterScript()
    {
        // A timer starting at 0.05 makes the first emission come slightly early, about 1.95 s
        // after okToUpdate with the 2 s default.
        timer = 0.05f;
    }

    /// <summary>
    /// Start runs as a coroutine, so Update runs during the wait but emits nothing until okToUpdate
    /// is set.
    /// </summary>
    public virtual IEnumerator Start() {
        if (initWait <= 0)
            initWait = 0.25f;

        if (waitBetweenCycles <= 0)
            waitBetweenCycles = 2.0f;

        inFocus = true;
        yield return new WaitForSeconds(initWait);
        okToUpdate = true;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (okToUpdate)
        {
            timer += Time.deltaTime;
            // Resetting the timer to 0 drops any overshoot past the interval, so each gap is at
            // least waitBetweenCycles.
            if (timer > waitBetweenCycles)
            {
                timer = 0;
                emitSand();
            }
        }
        {
            Vector3 _tmp3;
            float _tmp2;
            Vector3 _tmp1;
            _tmp1 = transform.position;
            float _tmp;
            _tmp2 = _tmp = -3.0f;
            _tmp3 =  _tmp1;
            _tmp2 = _tmp3.z = _tmp;
            transform.position = _tmp3;
        }

        
    }

    public virtual void emitSand() {
        // Three clumps spawn at x-2, x-1 (0.3 lower) and x.
        Instantiate(SandObj, new Vector3(transform.position.x - 2.0f, transform.position.y, transform.position.z), Quaternion.identity);
        Instantiate(SandObj, new Vector3(transform.position.x - 1.0f, transform.position.y - 0.3f, transform.position.z), Quaternion.identity);
        Instantiate(SandObj, new Vector3(transform.position.x + 0f, transform.position.y, transform.position.z), Quaternion.identity);
    }
}
