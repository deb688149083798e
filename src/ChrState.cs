/*
 * Serializable set of flags and counters describing a character's movement, attacks, climbing and
 * death; a fresh instance has isIdle true and every other field at its default (false or 0).
 */
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class ChrState
{
	public bool isIdle;

	public bool isWalking;

	public bool isJumping;

	public bool isAttacking;

	public bool isThrowingBoomerang;

	public bool isWhipping;

	public bool isSpearing;

	public bool isGrounded;

	public bool isDucking;

	public bool isTouchingClimable;

	public bool isClimbing;

	public float climableItemXCenter;

	public float climableItemYMax;

	public bool isTouchingVineTop;

	public bool isDead;

	public int deathCounter;

	public int direction;

	public int attackCounter;

	public ChrState()
	{
		isIdle = true;
	}
}
