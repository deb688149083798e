/*
 * Projectile that slides left for direction 1 or right for direction 2 at speed units per second
 * while player control is allowed, and is held at z -0.3. It sends RemoveObject up its hierarchy
 * when it hits the player, when it touches a screen bezel inside the focus plane, or whenever a
 * camera move is in progress.
 */
using UnityEngine;

[System.Serializable]
public class WormSpitScript : MonoBehaviour {

	public float speed;
	public bool inFocus;
	public int direction;

	void Update () {
		// Translate works in local space, and direction values other than 1 and 2 leave it still.
		if(direction == 1 && PlayerScript.AllowPlayerControl == true){
			transform.Translate(Vector3.left * Time.deltaTime * speed);
		}
		
		if(direction == 2 && PlayerScript.AllowPlayerControl == true){
			transform.Translate(Vector3.right * Time.deltaTime * speed);
		}
		
		float tmp =-0.3f;
		Vector3 tmp2 = transform.position;
		tmp2.z = tmp;
		transform.position = tmp2;
		
		if(PlayerScript._CameraMoveInProgress){
			SendMessageUpwards("RemoveObject");
		}
		
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "FocusPlane"){
			inFocus = true;
		}
			
		if(other.tag=="PlayerSprite"){
			// Touching the player calls ChangePlayerHealth(1) before removal.
			PlayerScript.ChangePlayerHealth(1);
			SendMessageUpwards("RemoveObject");
		}
		
		// Bezel contacts count only while in focus and outside a camera move, so passing a bezel
		// outside the focus plane leaves it alive.
		if(other.tag=="LeftBezel" && inFocus == true && !PlayerScript._CameraMoveInProgress){
			SendMessageUpwards("RemoveObject");
		}
		
		if(other.tag=="RightBezel" && inFocus == true && !PlayerScript._CameraMoveInProgress){
			SendMessageUpwards("RemoveObject");
		}
		
		if(other.tag=="TopBezel" && inFocus == true && !PlayerScript._CameraMoveInProgress){
			SendMessageUpwards("RemoveObject");
		}
		
		if(other.tag=="BottomBezel" && inFocus == true && !PlayerScript._CameraMoveInProgress){
			SendMessageUpwards("RemoveObject");
		}
		
	}
	
	void OnTriggerExit (Collider other ){
		if(other.tag == "FocusPlane"){
			inFocus = false;
		}
	}
}
