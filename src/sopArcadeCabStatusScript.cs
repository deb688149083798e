/*
 * An arcade cabinet that starts hidden 6 units below its placed height with its collider off, then
 * rises back into place. After 2 s, Start checks a per-profile saved flag and, if it is set,
 * raises the cabinet at once through QuickAppear. AppearAnimation does the same rise over time,
 * and animIsRunning stops Start from repeating a rise already under way.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class sopArcadeCabStatusScript : MonoBehaviour
{
	public bool animIsRunning;

	public virtual IEnumerator Start()
	{
		animIsRunning = false;
		float a;
		float num = a = transform.position.y - 6f;
		Vector3 vector;
		Vector3 position = vector = transform.position;
		float b;
		position.y = b = num;
		Vector3 a2;
		transform.position = a2 = position;
		GetComponent<Collider>().enabled = false;
		float a3;
		float num2 = a3 = 0.79f;
		Vector3 vector2;
		Vector3 position2 = vector2 = transform.position;
		float b2;
		position2.z = b2 = num2;
		Vector3 a4;
		transform.position = a4 = position2;
		// The key is the current profile index followed by _EventCalendarCompleted, and the stored
		// value must be exactly the string true.
		yield return new WaitForSeconds(2f);
		if (PlayerPrefs.GetString(RuntimeServices.op_Addition((object)MainGameScript.CurrentProfileIndex, "_EventCalendarCompleted")) == "true" && !animIsRunning)
			QuickAppear();
	}

	public virtual IEnumerator AppearAnimation()
	{
		animIsRunning = true;
		int i = new int();
		Debug.Log("sop Arcade appear started......");
		yield return new WaitForSeconds(5f);
		// Sixty steps of 0.1 undo the 6-unit drop from Start, taking about 3.9 s at 0.065 s per
		// step, with z pinned to 0.79 on each step.
		for (i = 0; 
			i <= 59; 
			i++)
		{var
			a = transform.position.y + 0.1f;
			float num = a;
			Vector3 vector;
			Vector3 position = vector = transform.position;
			float b;
			position.y = b = num;
			Vector3 a2;
			transform.position = a2 = position;
			var
				a3 = 0.79f;
			float num2 = a3;
			Vector3 vector2;
			Vector3 position2 = vector2 = transform.position;
			float b2;
			position2.z = b2 = num2;
			Vector3 a4;
			transform.position = a4 = position2;
			yield return new WaitForSeconds(0.065f);
		}
		MainGameScript.QueSound("SndSecretFound");
		GetComponent<Collider>().enabled = true;
	}

	public virtual void QuickAppear()
	{
		Debug.Log("QuickAppear() sop Arcade appear......");
		animIsRunning = true;
		int i = new int();
		// The same 60 steps as AppearAnimation but within one call, so the cabinet jumps into
		// place in a single frame.
		for (i = 0; 
			i <= 59; 
			i++)
		{
			var a = transform.position.y + 0.1f;
			float num = a;
			Vector3 vector;
			Vector3 position = vector = transform.position;
			float b;
			position.y = b = num;
			Vector3 a2;
			transform.position = a2 = position;
			var a3 = 0.79f;
			float num2 = a3;
			Vector3 vector2;
			Vector3 position2 = vector2 = transform.position;
			float b2;
			position2.z = b2 = num2;
			Vector3 a4;
			transform.position = a4 = position2;
		}
		GetComponent<Collider>().enabled = true;
	}

	public virtual void Main()
	{
	}
}
