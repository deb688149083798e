/*
 * Serializable per-frog state: movement, death and stun flags, counters, target and speed.
 */
using UnityEngine;

[System.Serializable]
public class FrogState
{
	public bool isMoving;
	public bool isDead;
	public bool isStunned;
	public int stunnedCounter;
	public int deathSeqCounter;
	public string targetTag;
	public Transform target;
	public float speed;
	public int frameCounter;
}
