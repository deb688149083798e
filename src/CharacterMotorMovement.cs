using System;
using UnityEngine;

/// <summary>
/// The walking settings of a CharacterMotor.
/// </summary>
[Serializable]
public class CharacterMotorMovement
{
	/// <summary>
	/// The player's walking speed (units per second) in either direction. It is static so that
	/// PlayerScript's animation loop can change it from anywhere: playerSpeed (7) while walking,
	/// 0.1 to 2 while catching, throwing, spearing or in sand. A negative value, written during a
	/// grounded whip, is a small push back against the way the player is heading.
	/// </summary>
	[NonSerialized]
	public static float maxSidewaysSpeed = 10f;

	// How fast the speed can change, on the ground and in the air (units per second squared).
	public float maxGroundAcceleration = 60f;

	public float maxAirAcceleration = 40f;

	public float gravity = 40f;

	public float maxFallSpeed = 20f;

	// The velocity the motor really moved with in its last step.
	[NonSerialized]
	public Vector3 velocity;
}
