/*
 * Starts honey animations after a random delay, so tiles don't play in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class HoneyOozeTimingScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim;

	public bool isFloorTile;

	public virtual IEnumerator Start()
	{
		float tdelay;
		tdelay = default(float);
		tdelay = UnityEngine.Random.Range(0.5f, 2.0f);
		yield return new WaitForSeconds(tdelay);
		// Floor tiles always play "HoneyFloor". Other tiles choose a clip from the delay: 0.8 s
		// gives "HoneyOoze2", and 1.5 s gives "HoneyOoze3".
		if (isFloorTile)
		{
			anim.Play("HoneyFloor");
		}
		else if (tdelay <= 1)
		{
			anim.Play("HoneyOoze2");
		}
		else
		{
			anim.Play("HoneyOoze3");
		}
	}

	public virtual void Main()
	{
		anim = (tk2dSpriteAnimator)gameObject.GetComponent(typeof(tk2dSpriteAnimator));
	}
}
