/*
 * Moves a spike block between PositionA and PositionB as a two-state machine in CurrentState. In
 * "A" it heads to PositionB at 14 units/s; in "B" it returns to PositionA at 2.
 * CheckForTargetReached flips the state on arrival and toggles SpikesTrigger's collider. Update
 * compares against PrevFramePositionState to catch each flip and start ShakeAnimation, which halts
 * movement while running. CheckTimerOffset keeps a flip from repeating right away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class FallingSpikeBlockScript : MonoBehaviour {
    public Vector3 PositionA;
    public Vector3 PositionB;
    public float Speed;
    public int CheckTimerOffset;
    public string CurrentState;
    public bool RotateOnDirChange;
    public int direction;

    public bool inFocus;
    public float InitWaitTimer;
    public bool OkToMove;
    public bool ShakeAnimInProcess;
    public string PrevFramePositionState;
    public GameObject SpikesTrigger;
    public GameObject whitePoofObj;
    public float randTmp;

    // Use this for initialization
    public virtual IEnumerator Start()
    {
        ShakeAnimInProcess = false;
        OkToMove = false;
        CurrentState = "A";
        CheckTimerOffset = 0;

        // This writes the quaternion's raw y component, not an angle.
        Quaternion rot = transform.rotation;
        rot.y = 0;
        transform.rotation = rot;
        direction = 1;

        // A negative wait becomes 0, so movement starts after a single yield.
        if (InitWaitTimer <= 0)
            InitWaitTimer = 0;

        yield return new WaitForSeconds(InitWaitTimer);
        OkToMove = true;
    }



    // Update is called once per frame
    public virtual void Update()
    {
        if (OkToMove)
        {
            if (CurrentState == "A")
            {
                // LookAt turns local forward toward the target each frame, so the Translate below
                // moves straight at it.
                transform.LookAt(PositionB);
                Speed = 14;
            }
            else
            {
                transform.LookAt(PositionA);
                Speed = 2;
            }

            // Movement pauses while a shake is running, which holds the block at PositionB until
            // the shake ends.
            if (ShakeAnimInProcess == false)
                transform.Translate(Vector3.forward * Speed * Time.deltaTime);

            // RotateObject runs after Translate, so movement uses the LookAt facing and only the
            // rotation left afterward changes.
            RotateObject();
            CheckForTargetReached();
            // PrevFramePositionState is updated at the end of Update, so this is true only on the
            // frame CheckForTargetReached flipped the state.
            if (PrevFramePositionState != CurrentState)
            {
                ShakeAnimInProcess = true;
                StartCoroutine(ShakeAnimation());
            }


            // After a flip sets it to 1, this counts up each frame until it passes 10 and returns
            // to 0. ShakeAnimation may clear it sooner.
            if (CheckTimerOffset > 0)
                CheckTimerOffset += 1;

            if (CheckTimerOffset > 10)
                CheckTimerOffset = 0;

            {
                // z is pinned to PositionA.z because LookAt toward a target at another depth would
                // drift the block in z.
                Vector3 _tmp3;
                float _tmp2;
                Vector3 _tmp1;
                _tmp1 = transform.position;
                float _tmp;
                _tmp2 = _tmp = PositionA.z;
                _tmp3 =  _tmp1;
                _tmp2 = _tmp3.z = _tmp;
                transform.position = _tmp3;
            }
        }
        // This sits outside the OkToMove check, so it also tracks the state during the initial
        // wait.
        PrevFramePositionState = CurrentState;
    }

    public virtual void RotateObject() {
        // With RotateOnDirChange set, this writes raw quaternion y (0 or 180) and direction.
        // Otherwise it zeroes the x, y and z components one by one.
        if (RotateOnDirChange == true)
            if (CurrentState == "A")
            {
                Quaternion rot = transform.rotation;
                rot.y = 0;
                transform.rotation = rot;
                direction = 2;
            }
            else
            {
                Quaternion rot = transform.rotation;
                rot.y = 180;
                transform.rotation = rot;
                direction = 1;
            }
        else
        {
            Quaternion rot = transform.rotation;
            rot.x = 0;
            transform.rotation = rot;
            rot = transform.rotation;
            rot.y = 0;
            transform.rotation = rot;
            rot = transform.rotation;
            rot.z = 0;
            transform.rotation = rot;
        }
    }

    public virtual void CheckForTargetReached() {
        // Only y distance counts. For example, target y 0 and block y 0.12 counts as reached,
        // whatever x is.
        if ((CurrentState == "A" && Mathf.Abs(PositionB.y - transform.position.y) <= 0.15f) || (CurrentState == "B" && Mathf.Abs(PositionA.y - transform.position.y) <= 0.15f))
        {
            // A flip requires CheckTimerOffset to be 0, so none happens while the counter runs.
            if (CheckTimerOffset == 0)
            {
                if (CurrentState == "A")
                {
                    CurrentState = "B";
                    // The spikes turn harmless while the block returns to PositionA and are armed
                    // again for the next trip toward PositionB.
                    SpikesTrigger.GetComponent<Collider>().enabled = false;
                }
                else
                {
                    CurrentState = "A";
                    SpikesTrigger.GetComponent<Collider>().enabled = true;
                }
                CheckTimerOffset += 1;
            }
        }
    }



    public virtual IEnumerator ShakeAnimation() {
        int i;
        // On a flip to "A" this branch is skipped, so the coroutine ends inside StartCoroutine and
        // clears both flags in the same frame.
        if (ShakeAnimInProcess && CurrentState == "B")
        {
            if (inFocus)
            {
                MainGameScript.QueSound("floorshake");
                
                for (i = 0; i <= 3; i++)
                {
                    // The int overload returns -2, -1, 0 or 1, so dust lands at whole-unit x
                    // offsets.
                    randTmp = Random.Range(-2, 2);
                    Instantiate(whitePoofObj, new Vector3(transform.position.x + randTmp, transform.position.y - 1.2f, transform.position.z - 0.75f), Quaternion.identity);
                    yield return new WaitForSeconds(0.07f);
                }
            }

            // Seven right-then-left moves of 0.1 units, 0.06 s each, end back at the starting x.
            for (i = 0; i <= 6; i++)
            {
                {
                    Vector3 _tmp3;
                    float _tmp2;
                    Vector3 _tmp1;
                    _tmp1 = transform.position;
                    float _tmp;
                    _tmp2 = _tmp = transform.position.x + 0.1f;
                    _tmp3 =  _tmp1;
                    _tmp2 = _tmp3.x = _tmp;
                    transform.position = _tmp3;
                }
                yield return new WaitForSeconds(0.03f);
                {
                    Vector3 _tmp3;
                    float _tmp2;
                    Vector3 _tmp1;
                    _tmp1 = transform.position;
                    float _tmp;
                    _tmp2 = _tmp = transform.position.x - 0.1f;
                    _tmp3 =  _tmp1;
                    _tmp2 = _tmp3.x = _tmp;
                    transform.position = _tmp3;
                }
                yield return new WaitForSeconds(0.03f);
            }
        }
        CheckTimerOffset = 0;
        ShakeAnimInProcess = false;
    }

    /// <summary>
    /// inFocus only gates the dust and the sound in ShakeAnimation.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "FocusPlane")
            inFocus = true;

    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "FocusPlane")
            inFocus = false;
    }
}
