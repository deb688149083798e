/*
 * A self-destroying text popup. StartFloatingText lifts the object 1.1 units, shows the given text
 * and destroys the object after 1.5 s. Meanwhile Update raises it 0.03 units every frame, so its
 * drift speed follows the frame rate.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class sopFloatingTextScript : MonoBehaviour
{
	public virtual void Update()
	{
		var a = transform.position.y + 0.03f;
		float num = a;
		Vector3 vector;
		Vector3 position = vector = transform.position;
		float b;
		position.y = b = num;
		Vector3 a2;
		transform.position = a2 = position;
	}

	public virtual IEnumerator StartFloatingText(string tmpText)
	{
		var
			a = transform.position.y + 1.1f;
		float num = a;
		Vector3 vector;
		Vector3 position = vector = transform.position;
		float b;
		position.y = b = num;
		Vector3 a2;
		transform.position = a2 = position;
		Debug.Log(RuntimeServices.op_Addition("Floating Text : ", tmpText));
		((Renderer)GetComponent<Renderer>()).enabled = true;
		((TextMesh)GetComponent(typeof(TextMesh))).text = tmpText;
		yield return new WaitForSeconds(1.5f);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
