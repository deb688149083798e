/*
 * Sets the player's water state on the first trigger overlap, after a one-second grace at spawn,
 * and spawns a bubble at the player's position half a second later. Leaving the box clears that
 * state and, after 0.07 s, re-arms entry.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaterScript : MonoBehaviour {
	public bool touchedByPlayer;
	public bool allowUpdate;
	
	IEnumerator Start (){
		touchedByPlayer = false;
		allowUpdate = false;
		yield return new WaitForSeconds(1);
		allowUpdate = true;
	}
	
	IEnumerator OnTriggerStay (Collider other) {
		// touchedByPlayer makes this fire once per entry instead of on every physics step of the
		// overlap.
		if(other.tag == "PlayerSprite" && touchedByPlayer == false && allowUpdate == true 
				&& !PlayerScript.gamePaused){
			
			Debug.Log ("PLAYER ENTERED THE WATER BOX...");
			touchedByPlayer = true;
			StartCoroutine(PlayerScript.SetWater(true));
			yield return new WaitForSeconds(0.5f);
			PlayerScript.CreateWaterBubble(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x,
				GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y);
		}
	}
	
	IEnumerator OnTriggerExit (Collider other) {
		// Either player tag counts as leaving.
		if(other.tag == "PlayerSprite" ||  other.tag == "PlayerController"){
			StartCoroutine(PlayerScript.SetWater(false));
			yield return new WaitForSeconds(0.07f);
			
			touchedByPlayer = false;
			Debug.Log ("PLAYER LEFT THE WATER BOX...");
		}
	}
}
