/*
 * Shows a points label and drifts it upward: AwardPoints sets the text, then makes 91 steps of
 * 0.02, about 1.82 units in total, waiting at least 0.01 s between steps.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class sopAwardPointsPrefabScript : MonoBehaviour
{
	public virtual IEnumerator AwardPoints(string awardPoints)
	{
		int i = new int();
		((TextMesh)GetComponent(typeof(TextMesh))).text = awardPoints;
		for (i = 0; i <= 90; i++)
		{
			var a = transform.position.y + 0.02f;
			float num = a;
			Vector3 vector;
			Vector3 position = vector = transform.position;
			float b;
			position.y = b = num;
			Vector3 a2;
			transform.position = a2 = position;
			yield return new WaitForSeconds(0.01f);
		}
	}

	public virtual void Main()
	{
	}
}
