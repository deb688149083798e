/*
 * Sends YukiColliderTouched(false) up its hierarchy the first time the player sprite enters;
 * wasTouched blocks repeats.
 */
using UnityEngine;

[System.Serializable]
public class YukiColliderScript : MonoBehaviour {
	public bool wasTouched;
	
	void OnTriggerEnter (Collider other){
		if(other.tag == "PlayerSprite"){
			if(!wasTouched){
				wasTouched = true;
				SendMessageUpwards("YukiColliderTouched",false);
			}
		}
	}
}
