/*
 * Spins around its y axis by 0.15 plus speedOffset degrees every frame, in the negative direction.
 */
using UnityEngine;

[System.Serializable]
public class WaterFallScript : MonoBehaviour {
	
	public float speedOffset;
	
	
	void Start () {
	
	 
	}
	
	void Update () {
		transform.Rotate(0,-0.15f - speedOffset,0);
	}
}
