/*
 * Latches two one-way flags for SpiderScript to poll: TriggerWasHit once the player touches the
 * trigger, and PrevInFocusState once the trigger leaves the focus plane. Neither is reset after
 * Start.
 */
using System;
using UnityEngine;

[Serializable]
public class SpiderFallingTriggerScript : MonoBehaviour
{
	public bool TriggerWasHit;
	public bool inFocus;
	public bool PrevInFocusState;

	public virtual void Start()
	{
		TriggerWasHit = false;
		inFocus = false;
		PrevInFocusState = false;
	}

	public virtual bool GetTriggerState()
	{
		return ((bool)TriggerWasHit);
	}

	public virtual bool GetLostFocusState()
	{
		return ((bool)PrevInFocusState);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (((UnityEngine.Component)other).tag == "FocusPlane")
		{
			inFocus = true;
		}
		if (((UnityEngine.Component)other).tag == "PlayerSprite" || ((UnityEngine.Component)other).tag == "PlayerController")
		{
			// Disabling this collider makes the trigger fire only once.
			TriggerWasHit = true;
			((Collider)((UnityEngine.Component)this).gameObject.GetComponent<Collider>()).enabled = false;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (((UnityEngine.Component)other).tag == "FocusPlane")
		{
			inFocus = false;
			// Stays true even if focus returns.
			PrevInFocusState = true;
		}
	}

	public virtual void Main()
	{
	}
}
