/*
 * Starts the final boss sequence once, when an object tagged PlayerSprite enters this trigger; a
 * forced boss fight switches the trigger off at start instead.
 */
using System;
using UnityEngine;

[Serializable]
public class BossStartBattleColliderScript : MonoBehaviour
{
	public Transform OriginalPosition;

	public GameObject FinalBossSmall;

	[NonSerialized]
	public static bool StartBattleTriggerHit;

	public virtual void Start()
	{
		if (MainGameScript._battleRoyalForceBossFight)
		{
			StartBattleTriggerDisable();
		}
		OriginalPosition = gameObject.transform;
		// Static, so shared by all instances; each Start clears it.
		StartBattleTriggerHit = false;
	}

	public virtual void Update()
	{
		gameObject.transform.position = OriginalPosition.transform.position;
	}

	public virtual void StartBattleTriggerDisable()
	{
		GetComponent<Collider>().enabled = false;
		GetComponent<Collider>().isTrigger = false;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag != "PlayerSprite")
		{
			return;
		}
		StartBattleTriggerHit = true;
		// Turning the collider off keeps the sequence from firing twice.
		GetComponent<Collider>().enabled = false;
		GetComponent<Collider>().isTrigger = false;
		FinalBossSmall.GetComponent<BossFinalBossSmallScript>().StartAnimation();
		PlayerScript.AllowPlayerControl = false;
	}

	public virtual void Main()
	{
	}
}
