/*
 * Each frame, copies the x and y position of parentObj onto this object and leaves z unchanged, so
 * parentObj must be assigned.
 */
using UnityEngine;

[System.Serializable]
public class GenericBindPOSToParentScript : MonoBehaviour
{
	public GameObject parentObj;

	public void Update ()
	{
		Vector3 pos = transform.position;
		pos.x = parentObj.transform.position.x;
		transform.position = pos;

		pos = transform.position;
		pos.y = parentObj.transform.position.y;
		transform.position = pos;
	}
}
