/*
 * Waits two and a half seconds after the object starts, then loads the TitleScreen scene.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BootSceneTimerScript : MonoBehaviour
{
	public BootSceneTimerScript()
	{
	}

	public virtual System.Collections.IEnumerator Start()
	{
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel("TitleScreen");
	}

	public virtual void Main()
	{
	}
}
