/*
 * Flickers the glare's renderer. A coroutine starts every physics step, hides the renderer, and
 * shows it again 0.02 s later.
 */
using UnityEngine;
using System.Collections;


public class EndingSunGlareFlickerScript : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		this.StartCoroutine(this.UpdateFlicker());
	}

	public virtual IEnumerator UpdateFlicker()
	{
		( this.GetComponent<Renderer>() as Renderer ).enabled = false;
		yield return new UnityEngine.WaitForSeconds(0.02f);
		( this.GetComponent<Renderer>() as Renderer ).enabled = true;
		yield return new UnityEngine.WaitForSeconds(0.02f);
	}

	public virtual void Main()
	{
	}
}
