/*
 * Moves an object toward the player sprite after a short delay, clears its rotation each frame,
 * and turns its renderer on at even counts.
 */
using System;
using UnityEngine;

[Serializable]
public class PortalTrailObjScript : MonoBehaviour
{
	public int tmpCounter;

	public virtual void Update()
	{
		// The counter starts at 0 and is checked before it is incremented, so movement begins on
		// the seventh Update.
		if (tmpCounter > 5)
		{
			transform.LookAt(GameObject.FindGameObjectWithTag("PlayerSprite").transform);
			transform.Translate(Vector3.forward * 0.75f * Time.deltaTime);
			int num = 0;
            Quaternion rotation = transform.rotation;
			int num2;
			// Translate has already moved along the look direction, and zeroing x, y and z then
			// strips that rotation.
			rotation.x = (num2 = num);
            Quaternion quaternion;
			transform.rotation = (quaternion = rotation);
			num = 0;
            rotation = transform.rotation;
			float num3;
            rotation.y = (num3 = num);
            Quaternion quaternion2;
			transform.rotation = (quaternion2 = rotation);
			num = 0;
            rotation = transform.rotation;
			float num4;
            rotation.z = (num4 = num);
            Quaternion quaternion3;
			transform.rotation = (quaternion3 = rotation);
		}
		tmpCounter++;
		// Even values after the increment enable the renderer, and nothing here disables it.
		if (tmpCounter % 2 != 1)
		{
			GetComponent<Renderer>().enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}
