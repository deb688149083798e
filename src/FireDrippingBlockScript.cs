/*
 * Drops fire on a timer: FixedUpdate measures game time since the last drop and, once 4 seconds
 * have passed, restarts the timer and starts DropFlame, which spawns two FireDripObj copies 0.2
 * seconds apart.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FireDrippingBlockScript : MonoBehaviour
{
    public GameObject FireDripObj;

    private float tt;

    private float elapsed;

    private float roundTimeLeft;

    public float TimeOffset;

    public virtual void Start()
    {
        // Backdating the timer by TimeOffset shortens the first wait; with TimeOffset 1 the first
        // drop comes about 3 seconds after Start.
        this.tt = UnityEngine.Time.time - this.TimeOffset;
    }

    public virtual void Update()
    {
    }

    public virtual void FixedUpdate()
    {
        this.roundTimeLeft = UnityEngine.Time.time - this.tt;
        if (this.roundTimeLeft >= 4)
        {
            this.tt = UnityEngine.Time.time;
            this.roundTimeLeft = 0;
            base.StartCoroutine(this.DropFlame());
        }
    }

    public virtual IEnumerator DropFlame()
    {
        int i = 0;
        while (i < 2)
        {
            // Each drip lands up to 0.2 units left or right of this object.
            float xOffset = UnityEngine.Random.Range(-0.2f, 0.2f);
            UnityEngine.Object.Instantiate<GameObject>(this.FireDripObj, new Vector3(base.transform.position.x + xOffset, base.transform.position.y, base.transform.position.z), Quaternion.identity);
            yield return new WaitForSeconds(0.2f);
            i++;
        }
        yield break;
    }
}
