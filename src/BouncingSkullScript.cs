/*
 * Moves a skull in straight lines while it is inside the focus plane, reversing its horizontal or
 * vertical direction on contact and spawning a particle each time. Bounce flips the x direction,
 * and ColliderReportedHit flips the y direction. Leaving the focus plane, or a camera move, snaps
 * the skull back to its parent's position.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class BouncingSkullScript : MonoBehaviour
{
	public float speed;
	public bool inFocus;
	/// <summary>
	/// 1 moves toward -x and 2 toward +x; yDirection uses 1 for up and 2 for down. Any other value
	/// leaves that axis still.
	/// </summary>
	public int direction;
	public int yDirection;
	public bool allowNextTrigger;
	public GameObject MagicParticle;
	public GameObject parentObj;

	public virtual void Update()
	{
		// Movement pauses while the camera is moving, during the 0.03 second lockout after a
		// vertical hit, and whenever timeScale is at or below 0.1.
		if (inFocus && !PlayerScript._CameraMoveInProgress && allowNextTrigger && !(Time.timeScale <= 0.1f))
		{
			if (direction == 1)
			{
				transform.Translate(Vector3.left * Time.deltaTime * speed, Space.World);
			}
			if (direction == 2)
			{
				transform.Translate(Vector3.right * Time.deltaTime * speed, Space.World);
			}
			if (yDirection == 1)
			{
				transform.Translate(Vector3.up * Time.deltaTime * speed, Space.World);
			}
			if (yDirection == 2)
			{
				transform.Translate(Vector3.down * Time.deltaTime * speed, Space.World);
			}
			// Z is pinned to -0.3 after every move.
			float num = -0.3f;
			Vector3 vector = transform.position;
			vector.z = num;
			transform.position = vector;
		}
		if (PlayerScript._CameraMoveInProgress && inFocus)
		{
			// A new ReCenterSkull starts on each frame the camera is moving, and each one snaps
			// the skull to its parent 0.5 seconds later.
			StartCoroutine(ReCenterSkull());
		}
	}

	public virtual IEnumerator ReCenterSkull()
	{
		yield return new WaitForSeconds(0.5f);
		transform.position = parentObj.transform.position;
	}

	public virtual IEnumerator ColliderReportedHit(bool tmp)
	{
		if (inFocus)
		{
			if (yDirection == 1)
			{
				yDirection = 2;
				// Besides reversing direction, the skull is nudged 0.4 units in its new direction.
				float value = transform.position.y - 0.4f;
				Vector3 vector = transform.position;
				vector.y = value;
				transform.position = vector;
			}
			else
			{
				yDirection = 1;
				float value3 = transform.position.y + 0.4f;
				Vector3 vector4 = transform.position;
				vector4.y = value3;
				transform.position = vector4;
			}
			UnityEngine.Object.Instantiate(MagicParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			// Clearing allowNextTrigger halts movement in Update and stops trigger entries from
			// bouncing the skull for 0.03 seconds.
			allowNextTrigger = false;
			yield return new WaitForSeconds(0.03f);
			allowNextTrigger = true;
		}
	}

	public virtual IEnumerator Bounce()
	{
		if (inFocus)
		{
			if (direction == 1)
			{
				direction = 2;
				float value = transform.position.x + 0.4f;
				Vector3 vector = transform.position;
				vector.x = value;
				transform.position = vector;
			}
			else
			{
				direction = 1;
				float value3 = transform.position.x - 0.4f;
				Vector3 vector4 = transform.position;
				vector4.x = value3;
				transform.position = vector4;
			}
			UnityEngine.Object.Instantiate(MagicParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			yield return new WaitForSeconds(0.03f);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = true;
		}
		if (other.tag == "PlayerSprite")
		{
			PlayerScript.ChangePlayerHealth(1);
		}
		// Any trigger, including the focus plane itself, bounces the skull horizontally while
		// allowNextTrigger is set; Bounce does nothing until inFocus is true.
		if (allowNextTrigger)
		{
			StartCoroutine(Bounce());
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		StartCoroutine(Bounce());
	}

	/// <summary>
	/// Unity runs this as a coroutine, so inFocus stays true for 0.75 seconds after leaving, and
	/// the skull snaps to its parent 0.5 seconds after that.
	/// </summary>
	public virtual IEnumerator OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			yield return new WaitForSeconds(0.75f);
			StartCoroutine(ReCenterSkull());
			inFocus = false;
		}
	}
}
