using System;
using UnityEngine;
using Boo.Lang.Runtime;

/// <summary>
/// The version 1 boss (Temple1-2, Temple2 and Temple4 set it in progress, see DialogueScript.5.cs
/// events 74, 75 and 77). BossVersion2Script grew out of it and still handles every version 1
/// boss type, so this boss is that script under its first name. Its statics are the same fields as
/// BossVersion2Script's: BossColliderScript's BossLeftColliderHit/BossRightColliderHit, the boss
/// type of GetBossType and the health and state that BattleRoyalFillPowerMeter fills.
/// </summary>
[Serializable]
public class BossScript : BossVersion2Script
{
	/// <summary>
	/// In the boss rush the version 1 gods (Jaguar 1, Bee 2) end like the others: once the death
	/// sequence has raised the just-died flag, their prefab root (tagged Boss1/Boss2) is removed, as
	/// versions 2 and 3 remove Boss4, Boss5 and Boss6, so the next god finds its own BossController.
	/// </summary>
	public override System.Collections.IEnumerator UpdateBossDeathSeq(bool tmp)
	{
		yield return StartCoroutine(base.UpdateBossDeathSeq(tmp));
		if (MainGameScript._battleRoyalForceBossFight && BossState == "Dead" && (this.bossType == 1 || this.bossType == 2))
		{
			Destroy(GameObject.FindGameObjectWithTag(RuntimeServices.op_Addition("Boss", this.bossType)));
		}
	}
}
