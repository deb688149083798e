/*
 * Destroys its own object two seconds after spawning.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaterSplashParticleScript : MonoBehaviour {
	IEnumerator Start () {
		yield return new WaitForSeconds(2);
		Destroy(gameObject);	
	}

}
