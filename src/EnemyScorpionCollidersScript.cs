/*
 * Sends every trigger entry, except from SandCollider-tagged objects, upwards as
 * ColliderReportedHit with true.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EnemyScorpionCollidersScript : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "SandCollider")
		{
			return;
		}
		SendMessageUpwards("ColliderReportedHit", true);
	}

	public virtual void OnTriggerExit(Collider other)
	{
	}

	public virtual void Main()
	{
	}
}
