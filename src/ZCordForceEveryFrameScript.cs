/*
 * Overwrites world z with zCordToForce at Start and again every frame, leaving x and y unchanged.
 */
using UnityEngine;

[System.Serializable]
public class ZCordForceEveryFrameScript : MonoBehaviour {
	public float zCordToForce;
	
	void Start () {
		float tmp = zCordToForce;
		Vector3 tmp2 = transform.position;
		tmp2.z = tmp;
		transform.position = tmp2;
	}
	
	void Update () {
		float tmp = zCordToForce;
		Vector3 tmp2 = transform.position;
		tmp2.z = tmp;
		transform.position = tmp2;
	}
}
