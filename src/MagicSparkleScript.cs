/*
 * Moves the object up by a shrinking step each frame, so it rises, slows, then falls; movement is
 * skipped while timeScale is at or below 0.1.
 */
using System;
using UnityEngine;

[Serializable]
public class MagicSparkleScript : MonoBehaviour
{
	public int direction;

	public float offset;

	public virtual void Start()
	{
		offset = 0.15f;
	}

	public virtual void Update()
	{
		if (!(Time.timeScale <= 0.1f))
		{
			transform.position = new Vector3(transform.position.x, transform.position.y + offset, transform.position.z);
			offset -= 0.005f;
		}
	}

	public virtual void Main()
	{
	}
}
