/*
 * On start, queues the ghost-hit sound, then moves the object up 0.1 units every 0.03 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GhostDeathBlackPrefabScript : MonoBehaviour
{
	public void Start ()
	{
		StartCoroutine (moveGhostUp ());
	}

	public IEnumerator moveGhostUp ()
	{
		MainGameScript.QueSound ("SndGhostHit");
		// Runs i from 0 to 90, which is 91 steps, so the object rises 9.1 units over at least
		// about 2.7 seconds.
		for (var i = 0; i <= 90; i++) {
			Vector3 pos = transform.position;
			pos.y += 0.1f;
			transform.position = pos;
			yield return new WaitForSeconds (0.03f);
		}
	}
}
