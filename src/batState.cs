/*
 * Holds serializable state for a bat. The constructor sets only isAppearing; all other fields keep
 * their default values.
 */
using UnityEngine;
using System;


[Serializable]
public class batState
{
	public bool isAppearing;
	public bool isMoving;
	public bool isDead;
	public int stunnedCounter;
	public int direction;
	public int health;
	public string targetTag;
	public float speed;
	public float OriginY;
	public float OriginX;
	public bool didFindTarget;
	public Transform TargetPos;
	public batState()
	{
		this.isAppearing = true;
	}
}
