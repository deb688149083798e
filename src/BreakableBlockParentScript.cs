/*
 * Makes a breakable block passable by disabling its own collider, and hides and disables the
 * separate cracked sprite object, which must be assigned.
 */
using UnityEngine;
using System;

[Serializable]
public class BreakableBlockParentScript : MonoBehaviour
{
	public GameObject CrackedSprite;

	public virtual void RemoveObject()
	{
		GetComponent<Collider>().enabled = false;
		CrackedSprite.GetComponent<Renderer>().enabled = false;
		CrackedSprite.GetComponent<Collider>().enabled = false;
	}
}
