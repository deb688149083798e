/*
 * Zeroes its local z once at start.
 */
using UnityEngine;

[System.Serializable]
public class WaterSpriteScript : MonoBehaviour {

	
	
	void Start (){
		float tmp4 = 0;
		Vector3 tmp5 = transform.localPosition;
		tmp5.z = tmp4;
		transform.localPosition = tmp5;
	}

}
