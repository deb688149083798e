using System;
using UnityEngine;

/// <summary>
/// The bosses' copy of the character motor (BossVersion2Script, BossVersion3Script and
/// ShadowSydneyBossScript feed its inputMoveDirection and inputJump). It walks at its own speed and
/// is always under control, and it leaves the player's static motor state alone.
/// </summary>
[Serializable]
[RequireComponent(typeof(CharacterController))]
[AddComponentMenu("Character/Boss Character Motor")]
public class BossCharacterMotor : CharacterMotor
{
	public float maxSidewaysSpeed = 10f;

	public override float GetMaxSidewaysSpeed()
	{
		return maxSidewaysSpeed;
	}

	public override bool IsControllable()
	{
		return true;
	}

	public override bool IsUsingFixedUpdate()
	{
		return true;
	}

	public override void SetMotorState(bool jumpingNow, bool fallingNow)
	{
	}
}
