/*
 * Runs a helper bird sprite. The Start coroutine sets idle mode, waits two seconds, then destroys
 * the bird in the Challenge1 scene if the current profile's saved flags say it is no longer
 * needed. While mode is "idle", Update keeps the bird facing the player. StartAction switches the
 * mode, facing and animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class HelperBirdScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim;

	/// <summary>
	/// Start replaces zero or negative values with 1; StartAction sets 2 for flying right and 1 for
	/// flying left.
	/// </summary>
	public int direction;

	public string mode;

	public HelperBirdScript() {}

	public virtual IEnumerator Start()
	{
		mode = "idle";
		if (direction <= 0)
		{
			direction = 1;
		}
		yield return new WaitForSeconds(2);
		// Both Challenge1 checks read PlayerPrefs keys that begin with the current profile index,
		// and they match only the exact string "True".
		if (SceneIDScript._thisSceneFileName == "Challenge1" && PlayerPrefs.GetString(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_MaskUpgrade")) == "True")
		{
			UnityEngine.Debug.Log("Helper Bird is on Challenge1 level and player already has Mask Relic - Hide Bird.....");
			UnityEngine.Object.Destroy(gameObject);
		}
		if (PlayerPrefs.GetString(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_hasHelperBird")) == "True" && SceneIDScript._thisSceneFileName == "Challenge1")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		if (SceneIDScript._thisSceneFileName == "SkyPortal")
		{
			UnityEngine.Debug.Log("Helper Bird still alive for Cinema...");
		}
	}

	/// <summary>
	/// An unrecognised action string changes nothing, and each branch starts its clip only if it is
	/// not already playing, so repeated calls don't restart the animation.
	/// </summary>
	public virtual void StartAction(string actionToStart)
	{
		if (actionToStart == "getRelicFlyRight")
		{
			Quaternion tempRotate_ = transform.rotation;
			float tempRF_ = 0;
			tempRotate_.y = tempRF_;
			transform.rotation = tempRotate_;
			mode = "getRelicFlyRight";
			direction = 2;
			if (!anim.IsPlaying("HelperBirdFly"))
			{
				anim.Play("HelperBirdFly");
			}
		}
		if (actionToStart == "getRelicFlyLeft")
		{
			Quaternion tempRotate_2 = transform.rotation;
			float tempRF_2 = 180;
			tempRotate_2.y = tempRF_2;
			transform.rotation = tempRotate_2;
			mode = "getRelicFlyRight";
			direction = 1;
			if (!anim.IsPlaying("HelperBirdFly"))
			{
				anim.Play("HelperBirdFly");
			}
		}
		if (actionToStart == "idle")
		{
			mode = "idle";
			if (!anim.IsPlaying("HelperBirdIdle"))
			{
				anim.Play("HelperBirdIdle");
			}
		}
	}

	public virtual void Update()
	{
		if (mode == "idle")
		{
			// Finds the player by tag every frame. If the bird's x is greater than the player's,
			// the rotation's y component becomes 180; otherwise, including equal x, it becomes 0.
			if (!(transform.position.x <= GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x))
			{
				Quaternion tempRotate_ = transform.rotation;
				float tempRF_ = 180;
				tempRotate_.y = tempRF_;
				transform.rotation = tempRotate_;
			}
			else
			{
				Quaternion tempRotate_2 = transform.rotation;
				float tempRF_2 = 0;
				tempRotate_2.y = tempRF_2;
				transform.rotation = tempRotate_2;
			}
		}
	}

	public virtual void AnimationManager()
	{
		if (!anim.IsPlaying("Walk"))
		{
			anim.Play("Walk");
		}
	}

	public virtual void SetForceLand()
	{
		UnityEngine.Debug.Log("SetForceLand() from helperBird started.");
	}

	public virtual void Main()
	{
		anim = (tk2dSpriteAnimator)gameObject.GetComponent(typeof(tk2dSpriteAnimator));
	}
}
