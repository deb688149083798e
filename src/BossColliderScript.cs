/*
 * Tracks whether the boss's left or right side collider is touching anything other than the boss.
 * It sets a static flag on BossScript when a collision starts and clears it when that collision
 * ends.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BossColliderScript : MonoBehaviour
{
	public string ColliderSideType;

	public BossColliderScript()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// Contacts with objects tagged BossSprite are ignored, so the boss's own body never sets
		// the flags.
		bool flag = collision.transform.tag != "BossSprite";
		if (flag)
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Boss ", ColliderSideType), " Collider Hit : "), collision.transform.tag));
			// ColliderSideType must be exactly Left or Right; any other value only logs.
			bool flag2 = ColliderSideType == "Left";
			if (flag2)
			{
				BossScript.BossLeftColliderHit = true;
			}
			bool flag3 = ColliderSideType == "Right";
			if (flag3)
			{
				BossScript.BossRightColliderHit = true;
			}
		}
	}

	public virtual void OnCollisionExit(Collision collision)
	{
		bool flag = collision.transform.tag != "BossSprite";
		if (flag)
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Boss ", ColliderSideType), " Collider Exit : "), collision.transform.tag));
			bool flag2 = ColliderSideType == "Left";
			if (flag2)
			{
				BossScript.BossLeftColliderHit = false;
			}
			bool flag3 = ColliderSideType == "Right";
			if (flag3)
			{
				BossScript.BossRightColliderHit = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
