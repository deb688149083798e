/*
 * Spawns sparkle copies at random offsets around this object, one every 0.3 seconds for 9901
 * iterations, with Start running as a coroutine.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class HiddenSeaBossDoorScript : MonoBehaviour
{
    public GameObject sparkleObj;
    public int i;
    public float tmpX;
    public float tmpY;
    public virtual IEnumerator Start()
    {
        for (i = 0; (i <= 9900); i++)
        {
            // The integer overload excludes the max, so x offsets are only -1 or 0, and y offsets
            // are whole numbers from -3 to 2.
            tmpX = UnityEngine.Random.Range(-1, 1);
            tmpY = UnityEngine.Random.Range(-3, 3);
            Instantiate(sparkleObj, new Vector3(transform.position.x + tmpX, transform.position.y + tmpY, (float)-3), Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
        }
    }
}
