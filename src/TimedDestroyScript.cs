/*
 * Destroys its own GameObject after TimeTillDestroy seconds, counted from Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimedDestroyScript : MonoBehaviour
{
    public float TimeTillDestroy;

    public IEnumerator Start()
    {
        yield return new WaitForSeconds(TimeTillDestroy);
        Destroy(gameObject);
    }

    public void Main()
    {
    }
}
