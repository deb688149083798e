/*
 * Drives a sun beam that follows the object tagged SunGodPrefab and flickers its depth scale each
 * frame. Frames switch between a thin state with the collider off and a thicker state with it on.
 * After maxCounter counted frames, or once a player camera move is in progress, RemoveThisObject
 * shrinks the beam and destroys it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SunBeamScript : MonoBehaviour
{
    public int counter;
    public int maxCounter;
    public float origYscale;
    public bool isPropForSmallK;

    public SunBeamScript()
    {
    }

    public virtual void Start()
    {
        // 65 counted frames by default, or 90 when isPropForSmallK is set; that mode also skips
        // the follow step in Update.
        maxCounter = 65;
        origYscale = transform.localScale.y;
        if (isPropForSmallK)
            maxCounter = 90;
        return;
    }

    public virtual void Update()
    {
        // While the game is paused or nearly so, nothing runs, and that includes the counter.
        if (Time.timeScale <= 0.1f)
            return;
        if (PlayerScript._PlayerCameraMoveInProgress)
            StartCoroutine(RemoveThisObject());
        if (!isPropForSmallK)
        {
            Vector3 position = transform.position;
            position.x = GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position.x;
            transform.position = position;
            position = transform.position;
            // Keeps the beam 24 units below the sun god on the same x.
            position.y = GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position.y - 24;
            transform.position = position;
        }

        // counter rises by one per frame, so one frame in three (counter 1, 4, 7, …) is thin with
        // the collider off, up to maxCounter; the other frames are thick with the collider on.
        if (counter % 3 == 1 && counter < maxCounter)
        {
            Vector3 localScale = transform.localScale;
            localScale.z = 0.2f;
            transform.localScale = localScale;
            counter++;
            GetComponent<Rigidbody>().GetComponent<Collider>().enabled = false;
        }
        else
        {
            Vector3 localScale = transform.localScale;
            localScale.z = 0.3f;
            transform.localScale = localScale;
            counter++;
            GetComponent<Rigidbody>().GetComponent<Collider>().enabled = true;
        }

        // With maxCounter 65, removal starts on the 66th counted frame, when counter reaches 66.
        if (counter > maxCounter)
            StartCoroutine(RemoveThisObject());
    }

    /// <summary>
    /// Steps the depth scale through 0.3, 0.2 and 0.1 at 0.03 s intervals, then destroys the
    /// object, about 0.12 s in all.
    /// </summary>
    public virtual System.Collections.IEnumerator RemoveThisObject()
    {
        yield return new WaitForSeconds(0.03f);
        Vector3 localScale = transform.localScale;
        localScale.z = 0.3f;
        transform.localScale = localScale;
        yield return new WaitForSeconds(0.03f);
        localScale = transform.localScale;
        localScale.z = 0.2f;
        transform.localScale = localScale;
        yield return new WaitForSeconds(0.03f);
        localScale = transform.localScale;
        localScale.z = 0.1f;
        transform.localScale = localScale;
        yield return new WaitForSeconds(0.03f);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
