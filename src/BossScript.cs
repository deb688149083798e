using System;
using UnityEngine;
using Boo.Lang.Runtime;

/// <summary>
/// The version 1 boss (Temple1-2, Temple2 and Temple4 set it in progress, see DialogueScript.EventScenes.cs
/// events 74, 75 and 77). BossVersion2Script grew out of it and still handles every version 1
/// boss type but queues attacks only for types 3 and 5, so this boss is that script under its
/// first name plus the version 1 attack choice of the Jaguar (1) and the Bee (2). Its statics are
/// the same fields as BossVersion2Script's: BossColliderScript's BossLeftColliderHit/
/// BossRightColliderHit, the boss type of GetBossType and the health and state that
/// BattleRoyalFillPowerMeter fills.
/// </summary>
[Serializable]
public class BossScript : BossVersion2Script
{
	/// <summary>
	/// After the version 2 frame, the Jaguar and the Bee queue and start their attacks as types 3
	/// and 5 do: only while live, idle and not teleporting. The Jaguar claws (attack 2, the
	/// Jaguar_Claw clip) when the player is within 5; the Bee, with the player within 8, sends
	/// homing bees (attack 1, the BeeAttack clip) and at 50 or less health takes turns with the
	/// jump that shakes stingers down (JumpShakeAttack, attack 4).
	/// </summary>
	public override void Update()
	{
		base.Update();
		if (Time.timeScale > 0.100000f && this.okToStart && this.inProgress && BossState == "Live" && !this.DisappearReappearInProgress && (this.bossType == 1 || this.bossType == 2))
		{
			if (this.AttackTypeQue == 0 && this.AttackType == 0 && this.AllowAttack)
			{
				if (this.bossType == 1 && MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x, ((Component)(this)).transform.position.x, 5))
				{
					this.AttackTypeQue = 2;
				}
				if (this.bossType == 2 && MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x, ((Component)(this)).transform.position.x, 8))
				{
					if (health > 50 || this.LastAttackType == 4)
					{
						this.AttackTypeQue = 1;
					}
					else
					{
						this.AttackTypeQue = 4;
					}
				}
			}
			if (this.AttackTypeQue == 1)
			{
				StopBossMovement();
				this.AttackTypeQue = 0;
				this.AttackType = 1;
				global::UnityEngine.Debug.Log("AttackTypeQue == 1 : Summon Bees");
				StartCoroutine("SummonBees", 3);
			}
			if (this.AttackTypeQue == 2)
			{
				StopBossMovement();
				this.AttackTypeQue = 0;
				this.AttackType = 2;
				StartCoroutine("ClawAttack");
			}
			if (this.AttackTypeQue == 4)
			{
				StopBossMovement();
				this.AttackTypeQue = 0;
				global::UnityEngine.Debug.Log("AttackTypeQue == 4 : JumpShakeAttack");
				StartCoroutine("StingerRain");
			}
		}
	}

	/// <summary>
	/// Jaguar: the claw effect lands 2 units in front of the boss a quarter second into the clip;
	/// the boss stands for the strike and, as after ThrowCorn, rests 3 s before it attacks again.
	/// </summary>
	public virtual System.Collections.IEnumerator ClawAttack()
	{
		this.AllowAttack = false;
		this.AllowBossMovement = false;
		yield return new WaitForSeconds(0.2500f);
		if (this.CurrentDirection == 0)
		{
			Instantiate(ClawEffectObj, new Vector3(((Component)(this)).transform.position.x - 2, ((Component)(this)).transform.position.y, ((Component)(this)).transform.position.z), Quaternion.identity);
		}
		else
		{
			Instantiate(ClawEffectObj, new Vector3(((Component)(this)).transform.position.x + 2, ((Component)(this)).transform.position.y, ((Component)(this)).transform.position.z), Quaternion.identity);
		}
		yield return new WaitForSeconds(0.7500f);
		this.AllowBossMovement = true;
		yield return new WaitForSeconds(3);
		this.LastAttackType = 2;
		this.AttackType = 0;
		this.AllowAttack = true;
	}

	/// <summary>
	/// Bee: tmpCount homing bees (BossBeeHomingScript) appear 2 units above the boss, 0.4 s apart;
	/// none once the death sequence has begun. Movement comes back after the last one, attacks 5 s
	/// later.
	/// </summary>
	public virtual System.Collections.IEnumerator SummonBees(int tmpCount)
	{
		int i;
		this.AllowAttack = false;
		this.AllowBossMovement = false;
		for (i = 0; i < tmpCount && this.DeadCounter == 0; i++)
		{
			Instantiate(beePrefab, new Vector3(((Component)(this)).transform.position.x, ((Component)(this)).transform.position.y + 2, ((Component)(this)).transform.position.z), Quaternion.identity);
			yield return new WaitForSeconds(0.4000f);
		}
		this.AllowBossMovement = true;
		yield return new WaitForSeconds(5);
		this.LastAttackType = 1;
		this.AttackType = 0;
		this.AllowAttack = true;
	}

	/// <summary>
	/// Bee: JumpShakeAttack sets attack 4 and leaves it set; it is cleared here 3 s after the last
	/// stinger.
	/// </summary>
	public virtual System.Collections.IEnumerator StingerRain()
	{
		this.AllowAttack = false;
		yield return StartCoroutine(this.JumpShakeAttack());
		yield return new WaitForSeconds(3);
		this.LastAttackType = 4;
		this.AttackType = 0;
		this.AllowAttack = true;
	}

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
