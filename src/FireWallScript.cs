/*
 * Picks one of four fire-wall animation clips from the object's x position, then after one second
 * pins the object at the position it had then, with z forced to -1 every frame.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FireWallScript : MonoBehaviour
{
    public tk2dSpriteAnimator anim;

    public Vector3 origPosition;

    public bool okToUpdatePos;

    public virtual IEnumerator Start()
    {
        this.okToUpdatePos = false;
        // The clip index is the rounded absolute remainder of x by 4; x 6 gives 2 (FireWallClip2),
        // while x 3.6 rounds to 4 and plays only FireWallClip3.
        if (!(Mathf.Round(Mathf.Abs(base.transform.position.x % 4)) > 0))
        {
            this.anim.Play("FireWallClip");
        }
        if (Mathf.Round(Mathf.Abs(base.transform.position.x % 4)) == 1)
        {
            this.anim.Play("FireWallClip1");
        }
        if (Mathf.Round(Mathf.Abs(base.transform.position.x % 4)) == 2)
        {
            this.anim.Play("FireWallClip2");
        }
        if (!(Mathf.Round(Mathf.Abs(base.transform.position.x % 4)) <= 2))
        {
            this.anim.Play("FireWallClip3");
        }
        yield return new WaitForSeconds(1f);
        this.origPosition = base.transform.position;
        this.okToUpdatePos = true;
        yield break;
    }

    public virtual void Update()
    {
        if (this.okToUpdatePos)
        {
            // Any movement after the one-second lock is undone each frame.
            base.transform.position = this.origPosition;
            Vector3 position = base.transform.position;
            position.z = -1f;
            base.transform.position = position;
        }
    }

    public virtual void Main()
    {
        this.anim = base.GetComponent<tk2dSpriteAnimator>();
    }
}
