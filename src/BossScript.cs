using System;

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
}
