/*
 * Moves a projectile sideways and removes it through a RemoveObject message sent up the hierarchy.
 * Direction 1 moves it left and direction 2 moves it right, at speed units per second, and only
 * while player control is allowed. Each frame it is pinned to z = -3.2. It is removed when it
 * touches the player sprite, an object named Sprite, one whose name starts with Chunk, or a bezel
 * while it is in focus. It is also removed during any camera move.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ArrowScript : MonoBehaviour
{
	public float speed;

	public bool inFocus;

	public int direction;

	public virtual void Update()
	{
		// Any direction other than 1 or 2 leaves the arrow standing still.
		if (direction == 1 && PlayerScript.AllowPlayerControl)
		{
			transform.Translate(Vector3.left * Time.deltaTime * speed);
		}
		if (direction == 2 && PlayerScript.AllowPlayerControl)
		{
			transform.Translate(Vector3.right * Time.deltaTime * speed);
		}

		float depth = -3.2f;
		Vector3 position = transform.position;
		position.z = depth;
		transform.position = position;

		// Sent every frame of a camera move, so no arrow survives a screen transition.
		if (PlayerScript._CameraMoveInProgress)
		{
			SendMessageUpwards("RemoveObject");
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
			// Passes 1 to ChangePlayerHealth before removing itself.
			PlayerScript.ChangePlayerHealth(1);
			SendMessageUpwards("RemoveObject");
		}

		if (other.name == "Sprite")
		{
			SendMessageUpwards("RemoveObject");
		}

		// An ordinal prefix match, so "Chunk", "Chunk1", "ChunkA" and the like all remove the
		// arrow.
		if (other.name.StartsWith("Chunk", StringComparison.Ordinal))
		{
			SendMessageUpwards("RemoveObject");
		}

		// Bezel hits count only while inFocus is true, so an arrow outside the FocusPlane passes
		// through the screen edges.
		if (other.tag == "LeftBezel" && inFocus && !PlayerScript._CameraMoveInProgress)
		{
			SendMessageUpwards("RemoveObject");
		}

		if (other.tag == "RightBezel" && inFocus && !PlayerScript._CameraMoveInProgress)
		{
			SendMessageUpwards("RemoveObject");
		}

		if (other.tag == "BottomBezel" && inFocus && !PlayerScript._CameraMoveInProgress)
		{
			SendMessageUpwards("RemoveObject");
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = false;
		}
	}

	public virtual void Main()
	{
	}
}
