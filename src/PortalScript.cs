/*
 * Shows one portal at a time, chosen through static fields that every PortalScript instance
 * shares, raises it slowly, and warps the player on contact. A caller sets _VerifyPortalID through
 * VerifyThisPortalID and _isVisible through SetVisibility, and each instance's FixedUpdate copies
 * the visibility only if its PortalID matches. The trigger coroutine hides the player sprite,
 * spawns the effect, fades the screen and then flags the warp in MainGameScript.
 */
using System;
using UnityEngine;

[Serializable]
public class PortalScript : MonoBehaviour
{
	public int PortalID;

	public int VerifyPortalID;

	[NonSerialized]
	public static int _VerifyPortalID;

	private float OrigYCord;

	private bool isVisible;

	[NonSerialized]
	public static bool _isVisible;

	public GameObject WarpEffect;

	public bool WarpEffectAnimInProgress;

	public PortalScript()
	{
		OrigYCord = 9f;
	}

	static PortalScript()
	{
	}

	public virtual void FixedUpdate()
	{
		// The renderer uses isVisible from the previous step, so a shown portal appears one fixed
		// step after the flag changes.
		GetComponent<Renderer>().enabled = isVisible;
		VerifyPortalID = _VerifyPortalID;
		// Portals whose ID doesn't match keep whatever isVisible they last had.
		if (VerifyPortalID == PortalID)
		{
			isVisible = _isVisible;
			if (isVisible)
			{
				UpdateMovement();
			}
		}
	}

	public virtual void UpdateMovement()
	{
		// Rises 0.02 per fixed step from 9 until it reaches 10.4, which takes about 70 steps.
		if (!(transform.position.y >= OrigYCord + 1.4f))
		{
			float num = transform.position.y + 0.02f;
			Vector3 position = transform.position;
			float num2;
			position.y = (num2 = num);
			Vector3 vector;
			transform.position = (vector = position);
		}
	}

	public virtual void SetVisibility(bool tmp)
	{
		_isVisible = tmp;
		// Hiding resets only this instance's height to OrigYCord, even though the flag is shared.
		if (!_isVisible)
		{
			float origYCord = OrigYCord;
			Vector3 position = transform.position;
			float num;
			position.y = (num = origYCord);
			Vector3 vector;
			transform.position = (vector = position);
		}
	}

	public virtual void VerifyThisPortalID(int tmp)
	{
		_VerifyPortalID = tmp;
	}

	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
	{
		float OriginalXSize = GameObject.FindGameObjectWithTag("PlayerSprite").transform.localScale.x;
		if (other.tag == "PlayerSprite")
		{
			if (isVisible)
			{
				if (!WarpEffectAnimInProgress)
				{
					// Zeroing the x scale makes the player sprite invisible while leaving the
					// object active.
					Vector3 scale = GameObject.FindGameObjectWithTag("PlayerSprite").transform.localScale;
					scale.x = 0f;
					GameObject.FindGameObjectWithTag("PlayerSprite").transform.localScale = scale;
					Instantiate(WarpEffect, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
					WarpEffectAnimInProgress = true;
                    Vector3 position = transform.position;
                    float num;
                    // Moves the portal far above its resting height, out of the player's way
                    // during the warp.
                    position.y = (num = 1000f);
                    Vector3 vector;
                    transform.position = (vector = position);
					yield return new WaitForSeconds(1f);
					StartCoroutine(MainGameScript.FadeOutScreen());
					yield return new WaitForSeconds(3f);
					MainGameScript.PlayerWarpToStatueRoomInProgress = true;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
