/*
 * Lets a black breakable block first become passable by disabling its collider, and later be
 * destroyed by a separate call.
 */
using UnityEngine;
using System;

[Serializable]
public class BreakableBlockBlackParentScript : MonoBehaviour
{
	public virtual void RemoveObject()
	{
		GetComponent<Collider>().enabled = false;
	}

	public virtual void DestroyObject()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
}
