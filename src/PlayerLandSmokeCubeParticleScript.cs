/*
 * Shrinks a smoke cube left by a landing until it is gone. After an initial 0.05 seconds, each
 * shrink step pushes z to -25 and takes 0.02 off the x and y scale. It is destroyed after 30 steps
 * or once its x scale is no longer positive.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class PlayerLandSmokeCubeParticleScript : MonoBehaviour
{
	public int lifeCounter;

	public float timer;

	public PlayerLandSmokeCubeParticleScript()
	{
		timer = 0.05f;
	}

	public virtual void Start()
	{
		lifeCounter = 0;
	}

	public virtual void Update()
	{
		UpdateSmoke();
	}

	public virtual void UpdateSmoke()
	{
		timer -= Time.deltaTime;
		if (!(timer > 0f))
		{
			// The timer is reset rather than added to, so a frame runs at most one shrink step
			// however long the frame was.
			timer = 0.01f;
			lifeCounter++;
			Vector3 position = ((Component)this).transform.position;
			position.z = -25f;
			((Component)this).transform.position = position;
			float num = ((Component)this).transform.localScale.x - 0.02f;
			Vector3 vector = ((Component)this).transform.localScale;
			float num2 = vector.x = num;
			Vector3 vector3 = ((Component)this).transform.localScale = vector;
			float num3 = ((Component)this).transform.localScale.y - 0.02f;
			Vector3 vector4 = ((Component)this).transform.localScale;
			float num4 = vector4.y = num3;
			Vector3 vector5 = ((Component)this).transform.localScale = vector4;
			// lifeCounter is counted before this check, so a large cube ends on step 31. A cube
			// starting at x scale 0.5 reaches zero, and ends, at about step 25.
			if (lifeCounter <= 30 && ((Component)this).transform.localScale.x > 0f)
			{
			}
			else
			{
				UnityEngine.Object.Destroy(((Component)this).gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
