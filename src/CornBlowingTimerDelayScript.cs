/*
 * After a random delay of 0.5 to 1.5 seconds from start, plays the CornBlowingAnim clip on anim
 * and then sets the object's local scale to 2 on every axis.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CornBlowingTimerDelayScript : MonoBehaviour
{
	public float i;

	public tk2dSpriteAnimator anim;

	public virtual IEnumerator Start()
	{
		i = UnityEngine.Random.Range(0.5f, 1.5f);
		yield return new WaitForSeconds(i);
		anim.Play("CornBlowingAnim");
		// localScale returns a copy, so each axis is changed on a local Vector3 and written back;
		// any scale set earlier is replaced.
		Vector3 localScale = transform.localScale;
		localScale.x = 2f;
		transform.localScale = localScale;
		Vector3 localScale2 = transform.localScale;
		localScale2.y = 2f;
		transform.localScale = localScale2;
		Vector3 localScale3 = transform.localScale;
		localScale3.z = 2f;
		transform.localScale = localScale3;
	}

	public virtual void Main()
	{
		anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}
}
