using System;
using UnityEngine;

/// <summary>
/// The arcade cabinet game's copy of the character motor, fed by sopFPSInputController. It walks
/// at its own speed, takes no input while the arcade player is dead or the arcade is paused, and
/// leaves the main player's static motor state alone.
/// </summary>
[Serializable]
[RequireComponent(typeof(CharacterController))]
[AddComponentMenu("Character/sop Character Motor")]
public class sopCharacterMotor : CharacterMotor
{
	public float maxSidewaysSpeed = 6f;

	public override float GetMaxSidewaysSpeed()
	{
		return maxSidewaysSpeed;
	}

	public override bool IsControllable()
	{
		return !sopPlayerScript._isDead && !sopPlayerScript.gamePaused;
	}

	public override bool IsUsingFixedUpdate()
	{
		return true;
	}

	public override void SetMotorState(bool jumpingNow, bool fallingNow)
	{
	}
}
