/*
 * On start, enables the renderer, sets the material's _Color to black, forces the main colour's
 * alpha to 1, and logs that the script ran.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DarknessLayerForceBlackOnStartScript : MonoBehaviour
{
	public virtual void Start()
	{
		GetComponent<Renderer>().enabled = true;
		GetComponent<Renderer>().material.SetColor("_Color", Color.black);
		Color color = GetComponent<Renderer>().material.color;
		color.a = 1f;
		GetComponent<Renderer>().material.color = color;
		Debug.Log("New Darkness on Start Script is running .................................." + "");
	}

	public virtual void Main()
	{
	}
}
