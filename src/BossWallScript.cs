/*
 * Opens a door when the grounded player first touches it, then closes it behind them. A touch
 * starts RaiseWall, which lifts the door and then sets the shared lowerWall flag to 1. Update on
 * an instance sees that flag, moves it to 2 and starts LowerWall, which drops the door and queues
 * the boss music. Both coroutines move the transform stored in the static wallTransform, not
 * necessarily their own.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class BossWallScript : MonoBehaviour
{
	/// <summary>
	/// Cleared once the first touch starts a raise and set again only in Start, so later touches
	/// push the player instead of raising again.
	/// </summary>
	public bool AllowPlayerTouch;
	[NonSerialized]
	public static Transform wallTransform;
	/// <summary>
	/// Shared by all instances: 0 is idle, 1 means a raise has finished and a lowering is due, and
	/// 2 means the lowering has been started.
	/// </summary>
	[NonSerialized]
	public static int lowerWall;
	public bool isBattleRoyalDoor;
	public bool RaiseWallInProgress;

	public virtual void Start()
	{
		// The static transform is set here and again when a door starts rising, so the raise and
		// lower coroutines move the door that was touched.
		BossWallScript.wallTransform = transform;
		AllowPlayerTouch = true;
		BossWallScript.lowerWall = 0;
		RaiseWallInProgress = false;
		// While the forced boss fight flag is set, every door that is not the battle royal door is
		// hidden and made passable.
		if (!isBattleRoyalDoor && MainGameScript._battleRoyalForceBossFight)
		{
			gameObject.GetComponent<Renderer>().enabled = false;
			gameObject.GetComponent<Collider>().enabled = false;
		}
	}

	public virtual void Update()
	{
		if (BossWallScript.lowerWall == 1)
		{
			// Moving the flag to 2 before starting the coroutine means only the first Update to
			// see 1 starts LowerWall, even with several doors in the scene.
			BossWallScript.lowerWall++;
			StartCoroutine(LowerWall());
		}
	}

	public virtual IEnumerator RaiseWall()
	{
		RaiseWallInProgress = true;
		BossWallScript.wallTransform = transform;
		int i = 0;
		Debug.Log("------------ RaiseWall() ");
		PlayerScript.SetPlayerMovement(false);
		yield return new WaitForSeconds(0.15f);
		BGMManagerScript.QueSong("StopSong");
		MainGameScript.QueSound("SndBossDoorOpen");
		// Ten steps of 0.5 units, 0.1 seconds apart, lift the door 5 units in about one second;
		// the lowering flag is set 2 seconds after the last step.
		for (;;)
		{
			if (i >= 10)
			{
				PlayerScript.PlayerWalkingIntoBossRoom = true;
				RaiseWallInProgress = false;
				yield return new WaitForSeconds(2f);
				BossWallScript.lowerWall = 1;
				yield break;
			}
			yield return new WaitForSeconds(0.1f);
			float a = BossWallScript.wallTransform.transform.position.y + 0.5f;
			Vector3 b = BossWallScript.wallTransform.transform.position;
			b.y = a;
			BossWallScript.wallTransform.transform.position = b;
			i++;
		}
	}

	public virtual IEnumerator LowerWall()
	{
		int i = 0;
		Debug.Log("------------ LowerWall() ");
		PlayerScript.PlayerWalkingIntoBossRoom = true;
		yield return new WaitForSeconds(1f);
		// This instance's box collider grows 9 units along z before the door drops.
		float value = GetComponent<BoxCollider>().size.z + 9;
		Vector3 vector = GetComponent<BoxCollider>().size;
		vector.z = value;
		GetComponent<BoxCollider>().size = vector;
		MainGameScript.QueSound("SndBossDoorOpen");
		// Ten steps of 0.5 units lower the door by the same 5 units that RaiseWall lifted it.
		for (;;)
		{
			if (i >= 10)
			{
				// Boss1 is queued unless the stored boss rush value is something other than
				// "false" and the scene is SkyPortal.
				if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BossRushComplete") == "false")
				{
					BGMManagerScript.QueSong("Boss1");
				}
				else if (SceneIDScript._thisSceneFileName != "SkyPortal")
				{
					BGMManagerScript.QueSong("Boss1");
				}
				break;
			}
			yield return new WaitForSeconds(0.1f);
			float a = BossWallScript.wallTransform.transform.position.y - 0.5f;
			Vector3 r = BossWallScript.wallTransform.transform.position;
			r.y = a;
			BossWallScript.wallTransform.transform.position = r;
			i++;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// StartCoroutine runs RaiseWall up to its first yield, so RaiseWallInProgress is already
		// true when the next check runs in this same call.
		if ((collision.transform.tag == "PlayerSprite" || collision.transform.tag == "PlayerController" || collision.transform.tag == "PlayerFootCollider") && PlayerScript._isGrounded && AllowPlayerTouch && !RaiseWallInProgress)
		{
			StartCoroutine(RaiseWall());
			AllowPlayerTouch = false;
		}
		// After the raise has finished, any player touch nudges the player 0.6 units toward +x.
		if ((collision.transform.tag == "PlayerSprite" || collision.transform.tag == "PlayerController" || collision.transform.tag == "PlayerFootCollider") && !AllowPlayerTouch && !RaiseWallInProgress)
		{
			float num = GameObject.FindGameObjectWithTag("PlayerController").transform.position.x + 0.6f;
			Vector3 vector = GameObject.FindGameObjectWithTag("PlayerController").transform.position;
			vector.x = num;
			GameObject.FindGameObjectWithTag("PlayerController").transform.position = vector;
		}
		else if (!PlayerScript.PlayerWalkingIntoBossRoom && collision.transform.tag == "PlayerFootCollider")
		{
			// Until the player is walking into the boss room, for example during the raise, a foot
			// collider touch pushes the player 0.5 units toward -x.
			float num2 = GameObject.FindGameObjectWithTag("PlayerController").transform.position.x - 0.5f;
			Vector3 vector5 = GameObject.FindGameObjectWithTag("PlayerController").transform.position;
			vector5.x = num2;
			GameObject.FindGameObjectWithTag("PlayerController").transform.position = vector5;
		}
	}
}
