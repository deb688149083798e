/*
 * Enemy that loses one health each time a boomerang, whip hitbox or exploding bomb trigger enters
 * it. Each hit shakes it and sprays seven tinted particle bursts. At zero or below, it stops its
 * MovingTwoPointScript, freezes its animation and requests slow motion. Over nine 0.08 s steps it
 * then spawns poofs and spinning bones while narrowing, then sends RemoveObject up its hierarchy.
 * Above zero, it ignores triggers for 0.4 s. Touching the player calls ChangePlayerHealth(1).
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZombieScript : MonoBehaviour {
	public bool inFocus;
	
	public GameObject HitEffectParticle;
	
	public int health;
	public GameObject poofObj;
	public GameObject zombieSprite;
	public GameObject BoneSpinEffectPrefab;
	public float BoneSpinYOffset;
	public bool shotYN;
	public int shotObjType;
	/// <summary>
	/// Set to 2 when the player is to the left and 1 otherwise, then passed to each hit particle
	/// through SetDirection.
	/// </summary>
	public int direction;
	public GameObject EnemyHitParticle;
	public float roundTimeLeft;
	/// <summary>
	/// "yellow" tints hit particles yellow; any other value leaves them grey.
	/// </summary>
	public string ParticleColor;
	public GameObject whitePoofPrefab;
	
	void start(){
		if(health<=0){
			health = 1;
		}
	}
	
	public void ShowHitParticles () {
		
		Instantiate(whitePoofPrefab, new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
		
		// Equal x falls to the else branch, so the particle spawns on the right with direction 1.
		if(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x < transform.position.x){
			direction = 2;
			GameObject tmpObj;
			// Spawned 0.75 units toward the player's side and 0.5 units up.
			tmpObj = (GameObject)Instantiate(EnemyHitParticle, new Vector3(transform.position.x-0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
			float tmpX=0.5f;
			
			// Color is a struct, so each channel is read, changed and written back to the sprite;
			// changing tmp alone would not reach the sprite. The base tint is grey at 0.5, 0.5,
			// 0.5 with alpha untouched.
			Color tmp = tmpObj.GetComponentInChildren<tk2dSprite>().color;
			tmp.r = tmpX; 
			tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp;
			
			float tmpX2=0.5f;
			Color tmp2 = tmpObj.GetComponentInChildren<tk2dSprite>().color;
			tmp2.g = tmpX2; 
			tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp2;
			
			float tmpX3=0.5f;
			Color tmp3 = tmpObj.GetComponentInChildren<tk2dSprite>().color;
			tmp3.b = tmpX3; 
			tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp3;
			
			if(ParticleColor=="yellow"){
				
				// Yellow overrides the tint to 1, 1, 0.3.
				float tmpX5=1;
				Color tmp5 = tmpObj.GetComponentInChildren<tk2dSprite>().color;
				tmp5.r = tmpX5; 
				tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp5;
				
				float tmpX6=1;
				Color tmp6 = tmpObj.GetComponentInChildren<tk2dSprite>().color;
				tmp6.g = tmpX6; 
				tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp6;
				
				Color tmp7 = tmpObj.GetComponentInChildren<tk2dSprite>().color;
				tmp7.b = 0.3f; 
				tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp7;				
			}
			// The float Random.Range includes both ends, so xOffset falls in 0.1 to 0.23 and
			// yOffset in 0 to 0.22.
			float xOffset = Random.Range(0.1f,0.23f);
			float yOffset = Random.Range(0f,0.22f);
			// SendMessage requires a receiver by default, so the particle prefab needs each of
			// these methods or Unity logs an error.
			tmpObj.SendMessage("SetXoffset", xOffset);
			tmpObj.SendMessage("SetYoffset", yOffset);
			// shotObjType feeds both SetTexture and SetShotType.
			tmpObj.SendMessage("SetTexture", shotObjType);
			tmpObj.SendMessage("SetDirection", direction);
			tmpObj.SendMessage("SetShotType", shotObjType);
			tmpObj.SendMessage("SetGravity", true);
		}else{
			direction = 1;
			GameObject tmpObj;
			tmpObj = (GameObject)Instantiate(EnemyHitParticle, new Vector3(transform.position.x +0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
			
			float tmpX=0.5f;
			
			Color tmp = tmpObj.GetComponentInChildren<tk2dSprite>().color;
			tmp.r = tmpX; 
			tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp;
			
			float tmpX2=0.5f;
			Color tmp2 = tmpObj.GetComponentInChildren<tk2dSprite>().color;
			tmp2.g = tmpX2; 
			tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp2;
			
			float tmpX3=0.5f;
			Color tmp3 = tmpObj.GetComponentInChildren<tk2dSprite>().color;
			tmp3.b = tmpX3; 
			tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp3;
			
			if(ParticleColor=="yellow"){
				
				float tmpX5=1;
				Color tmp5 = tmpObj.GetComponentInChildren<tk2dSprite>().color;
				tmp5.r = tmpX5; 
				tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp5;
				
				float tmpX6=1;
				Color tmp6 = tmpObj.GetComponentInChildren<tk2dSprite>().color;
				tmp6.g = tmpX6; 
				tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp6;
				
				Color tmp7 = tmpObj.GetComponentInChildren<tk2dSprite>().color;
				tmp7.b = 0.3f; 
				tmpObj.GetComponentInChildren<tk2dSprite>().color = tmp7;
			}
			float xOffset = Random.Range(0.1f,0.23f);
			float yOffset = Random.Range(0f,0.22f);
			tmpObj.SendMessage("SetXoffset", xOffset);
			tmpObj.SendMessage("SetYoffset", yOffset);
			tmpObj.SendMessage("SetTexture", shotObjType);
			tmpObj.SendMessage("SetDirection", direction);
			tmpObj.SendMessage("SetShotType", shotObjType);
			tmpObj.SendMessage("SetGravity", true);
		}	
	}
	
	IEnumerator UpdateHealth (){
		StartCoroutine(shake());
		// Four more bursts, added to the three from OnTriggerEnter, make seven per hit.
		for(int i=0; i<=3; i++){
			ShowHitParticles();
		}
		
		// OnTriggerEnter has already decremented health before this check.
		if(health<=0){
			
			// Stopping movement and animation and disabling the collider keep the dying zombie
			// from moving or taking further hits.
			GetComponent<MovingTwoPointScript>().Speed = 0;
			zombieSprite.GetComponent<tk2dSpriteAnimator>().enabled = false;
			GetComponent<Collider>().enabled = false;
			MainGameScript.slowMotionRequest = 0.01f;
			
			for(int i=0; i<=8; i++){
			// The integer Random.Range excludes the maximum, so randomOffset is -1 or 0 and shifts
			// x and y together. Likewise BoneSpinYOffset below is -2 to 1.
			float randomOffset = Random.Range(-1,1);
			Instantiate(poofObj, new Vector3(transform.position.x + randomOffset,transform.position.y+ randomOffset, transform.position.z - 1), Quaternion.Euler(0,0,0));
			GameObject tmpObj = null;
			BoneSpinYOffset = Random.Range(-2,2);
			tmpObj = (GameObject)Instantiate(BoneSpinEffectPrefab, new Vector3(transform.position.x , transform.position.y + BoneSpinYOffset, transform.position.z	), Quaternion.identity);
		
			MainGameScript.QueSound("blockhit");
			
			// Nine steps of 0.025 narrow the x scale by 0.225 over 0.72 s.
			float tmpX2 = transform.localScale.x - 0.025f;
			Vector3 tmp2 = transform.localScale;
			tmp2.x = tmpX2;
			transform.localScale = tmp2;
			
			yield return new WaitForSeconds(0.08f);
			} 
			
			SendMessageUpwards("RemoveObject");
		}else{	
			// While the collider is off, no trigger from any source reaches the zombie.
			GetComponent<Collider>().enabled = false;
			yield return new WaitForSeconds(0.4f);
			GetComponent<Collider>().enabled = true;
			}
	}
	
	/// <summary>
	/// Four left-right pairs of 0.2 units, 0.02 s per move, take 0.16 s and end at the starting x.
	/// </summary>
	IEnumerator shake (){
		for(int i=0; i<=3; i++){
			float tmpX = transform.position.x - 0.2f;
			Vector3 tmp = transform.position;
			tmp.x = tmpX;
			transform.position = tmp;
			yield return new WaitForSeconds(0.02f);
		
			float tmpX2 = transform.position.x + 0.2f;
			Vector3 tmp2 = transform.position;
			tmp2.x = tmpX2;
			transform.position = tmp2;
			yield return new WaitForSeconds(0.02f);
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag=="FocusPlane"){
			inFocus = true;
		}
		
		if(other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb"){
			ShowHitParticles();
			ShowHitParticles();
			ShowHitParticles();
			// The decrement happens before UpdateHealth starts, so health 1 becomes 0 and the
			// death branch runs.
			health = health - 1;
			MainGameScript.QueSound("SndZombieHit");
			StartCoroutine(UpdateHealth());
		}
		
		if(other.tag == "PlayerSprite"){
			PlayerScript.ChangePlayerHealth(1);
		}
	}
	
	void OnTriggerExit (Collider other) {
		if(other.tag=="FocusPlane"){
			inFocus = false;
		}
	}
}
