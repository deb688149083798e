/*
 * Plays a one-shot ground-wave animation and can spawn the next wave beside it, forming a chain
 * that travels left or right. Start hides the object by zeroing its x and y scale, then the first
 * Update launches the UpdateThisTidleWave coroutine. The coroutine grows the object to full size,
 * pauses, shrinks and sinks it, and finally destroys it. At full size, a wave that is in focus
 * calls CheckBounds, which either ends the chain or spawns the next wave. The spawner passes the
 * direction along with SetDirection.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class FireWallTidleWaveScript : MonoBehaviour
{
	/// <summary>
	/// 1 spawns the next wave 1.75 units to the left and 2 spawns it to the right. 0 means unset,
	/// and Start turns it into 1. Any other value spawns nothing.
	/// </summary>
	private int SpawnDirection;
	public GameObject ObjectToSpawn;
	/// <summary>
	/// Seconds between animation steps, so each step lasts at least 0.015 s.
	/// </summary>
	private float AnimationFrameWaitTime;
	/// <summary>
	/// Makes Update start the coroutine only once.
	/// </summary>
	private bool DidJustStart;
	/// <summary>
	/// Set by OnTriggerStay. Only a wave in focus continues the chain.
	/// </summary>
	public bool inFocus;

	public virtual void Start()
	{
		inFocus = false;
		DidJustStart = true;
		AnimationFrameWaitTime = 0.015f;
		// Zero x and y scale keeps the wave invisible until the coroutine starts growing it.
		Vector3 scale = transform.localScale;
		scale.x = 0f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0f;
		transform.localScale = scale;
		// SetDirection, sent right after Instantiate, runs before Start, so a direction passed by
		// the spawner is kept here.
		if (SpawnDirection == 0)
		{
			SpawnDirection = 1;
		}
	}

	public virtual void SetDirection(int tmp)
	{
		SpawnDirection = tmp;
	}

	public virtual void Update()
	{
		if (DidJustStart && SpawnDirection > 0)
		{
			DidJustStart = false;
			StartCoroutine(UpdateThisTidleWave());
		}
	}

	public virtual IEnumerator UpdateThisTidleWave()
	{
		MainGameScript.QueSound("floorshake");
		// Saved so that the growth phase ends exactly at the starting height. The offsets -2, +0.6
		// and +0.9 leave the wave 0.5 below originY before the snap back.
		float originY = transform.position.y;
		Vector3 scale;
		Vector3 pos;

		scale = transform.localScale;
		scale.x = 0.2f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0.2f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = transform.position.y - 2f;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);

		scale = transform.localScale;
		scale.x = 0.5f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0.5f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = transform.position.y + 0.6f;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);

		scale = transform.localScale;
		scale.x = 0.9f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0.9f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = transform.position.y + 0.9f;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);

		scale = transform.localScale;
		scale.x = 1f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 1f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = originY;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);
		// Only at full size and back at originY can a wave spawn its neighbour, so the new wave
		// starts at the same height.
		if (inFocus)
		{
			CheckBounds();
		}
		// Holds the wave at full size for 0.2 s.
		yield return new WaitForSeconds(0.2f);

		// Shrink phase: scale falls by 0.1 per step from 0.9 to 0.2. The wave sinks 0.3 six times
		// and 0.2 twice, ending 2.2 below originY.
		scale = transform.localScale;
		scale.x = 0.9f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0.9f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = transform.position.y - 0.3f;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);

		scale = transform.localScale;
		scale.x = 0.8f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0.8f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = transform.position.y - 0.3f;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);

		scale = transform.localScale;
		scale.x = 0.7f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0.7f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = transform.position.y - 0.3f;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);

		scale = transform.localScale;
		scale.x = 0.6f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0.6f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = transform.position.y - 0.3f;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);

		scale = transform.localScale;
		scale.x = 0.5f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0.5f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = transform.position.y - 0.3f;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);

		scale = transform.localScale;
		scale.x = 0.4f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0.4f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = transform.position.y - 0.3f;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);

		scale = transform.localScale;
		scale.x = 0.3f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0.3f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = transform.position.y - 0.2f;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);

		scale = transform.localScale;
		scale.x = 0.2f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 0.2f;
		transform.localScale = scale;
		pos = transform.position;
		pos.y = transform.position.y - 0.2f;
		transform.position = pos;
		yield return new WaitForSeconds(AnimationFrameWaitTime);
		// Every wave that finishes its animation removes itself.
		GameObject.Destroy(gameObject);
	}

	public virtual void CheckBounds()
	{
		// Compares the x values; 40 or more units away ends the chain.
		if (!(Mathf.Abs(transform.position.x - GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x) < 40))
		{
			GameObject.Destroy(gameObject);
		}
		else
		{
			GameObject spawned = null;
			if (SpawnDirection == 1)
			{
				// The new wave copies this wave's current position, which is originY after the
				// snap, shifted 1.75 units along x.
				spawned = UnityEngine.Object.Instantiate(ObjectToSpawn, new Vector3(transform.position.x - 1.75f, transform.position.y, transform.position.z), Quaternion.identity);
				// Passes the same direction on, so the chain keeps moving one way.
				spawned.SendMessage("SetDirection", 1);
			}
			if (SpawnDirection == 2)
			{
				spawned = UnityEngine.Object.Instantiate(ObjectToSpawn, new Vector3(transform.position.x + 1.75f, transform.position.y, transform.position.z), Quaternion.identity);
				spawned.SendMessage("SetDirection", 2);
			}
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			if (!inFocus)
			{
				// Focus is not granted while the camera is moving. A wave that enters then gains
				// focus only on a later OnTriggerStay call.
				if (!PlayerScript._CameraMoveInProgress)
				{
					inFocus = true;
				}
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = false;
			// Leaving the focus plane removes the wave at once, even mid-animation.
			GameObject.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
