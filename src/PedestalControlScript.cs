/*
 * Keeps a pedestal's mode string, which starts as "lowered". Raise, run as a coroutine, lifts the
 * pedestal in small steps and then sets mode to "raised".
 */
using Boo.Lang;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class PedestalControlScript : MonoBehaviour
{
	public string mode;

    public PedestalControlScript()
    {
    }

    public virtual void Start()
    {
        mode = "lowered";
    }

    //Raise
    public virtual IEnumerator Raise()
    {
		Debug.Log("Raise...");

		// Each pass adds 0.04 to y and waits about 0.01 seconds (at least one frame), so the last
		// step can carry y a little past 10.4.
		while (transform.position.y < 10.4f) {
			float num = transform.position.y + 0.04f;
			Vector3 vector = transform.position;
			float num2 = vector.y = num;
			Vector3 vector3 = transform.position = vector;

			yield return new WaitForSeconds(0.01f);
		}

		mode = "raised";
    }
    public virtual void Main()
    {
    }
}
