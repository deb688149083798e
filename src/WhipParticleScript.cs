/*
 * Destroys itself at spawn while the player is spearing. Otherwise it follows the player sprite
 * every frame, 3 units to one side depending on facing, at the player's height.
 */
using UnityEngine;

[System.Serializable]
public class WhipParticleScript : MonoBehaviour {
	
	
	void Start () {
		if(PlayerScript._isSpearing){
			Destroy(gameObject);	
		}
	}
	
	void Update () {
		// Direction 1 puts it 3 units left of the player, so a player at x 10 gives 7; any other
		// value gives 13.
		if(PlayerScript._PlayerDirection == 1){
			float tmp = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x -3;
			Vector3 tmp2 = transform.position;
			tmp2.x = tmp;
			transform.position = tmp2;
		}
		else{
			float tmp = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x + 3;
			Vector3 tmp2 = transform.position;
			tmp2.x = tmp;
			transform.position = tmp2;
		}
		
		float tmpY = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y;
		Vector3 tmpPos = transform.position;
		tmpPos.y = tmpY;
		transform.position = tmpPos;
	}

}
