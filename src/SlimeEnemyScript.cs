/*
 * Drives a slime enemy that loses health when a boomerang, whip hit box or exploding bomb trigger
 * touches it, and that hurts the player on contact. A hit spawns a white poof and six tinted hit
 * particles, decrements health, disables the collider and starts UpdateHealth. UpdateHealth then
 * either sends RemoveObject upward when health is gone, or flashes the sprite and re-enables the
 * collider, so no further hits register until the flash ends. inFocus tracks overlap with the
 * FocusPlane trigger.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SlimeEnemyScript : MonoBehaviour
{
	public bool inFocus = false;
	public GameObject HitEffectParticle;
	public int health = 0; 
	public bool shotYN = false; 
	public int shotObjType = 0; 
	public int direction = 0; 
	public GameObject EnemyHitParticle; 
	public float roundTimeLeft = 0;
	public string ParticleColor;
	public GameObject whitePoofPrefab; 
	
	public virtual void Start () {
		// An unset health becomes 1, and a purple slime always gets 2, overriding any inspector
		// value.
		if(health <= 0)
			health = 1;
		if(ParticleColor == "purple")
			health = 2; 
	}

	public virtual void ShowHitParticles ()
	{
		GameObject obj = null;

		// These random offsets are handed to the spawned particle below through SetXoffset and
		// SetYoffset.
		float rangeX = Random.Range(0.1f,0.23f);
		float rangeY = Random.Range(0f,0.22f);
		
		// The particle spawns 0.75 units toward the player's side, and direction records which
		// side: 2 when the player is to the left, 1 otherwise. An object tagged PlayerSprite must
		// exist, or this lookup fails.
		if(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x < transform.position.x)
		{
			direction = 2; 
			obj = (GameObject)Instantiate (EnemyHitParticle, new Vector3(transform.position.x - 0.75f,transform.position.y + 0.5f,transform.position.z), Quaternion.identity);
		}
		else
		{
			direction = 1; 
			obj = (GameObject)Instantiate (EnemyHitParticle, new Vector3(transform.position.x + 0.75f,transform.position.y + 0.5f,transform.position.z), Quaternion.identity);	
		}
		
		// Each channel is read, changed and written back on its own because Color is a struct and
		// the color property hands back a copy; the result is grey (0.5, 0.5, 0.5) with alpha
		// untouched.
		float newR = 0.5f; 
		Color origR = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
		origR.r = newR;
		((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = origR;
		
		float newG = 0.5f; 
		Color origG = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
		origG.g = newG;
		((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = origG;
		
		float newB = 0.5f; 
		Color origB = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
		origB.b = newB;
		((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = origB;
		
		// Named colors then override the grey: blue gives (0, 0.5, 0.7), purple (1, 0, 1) and
		// green (0, 1, 0.3); any other ParticleColor keeps the grey.
		if(ParticleColor == "blue")
		{
			float newR2 = 0f; 
			Color orig2R = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
			orig2R.r = newR2;
			((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = orig2R;
			
			float newG2 = 0.5f; 
			Color orig2G = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
			orig2G.g = newG2;
			((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = orig2G;
			
			float newB2 = 0.7f; 
			Color orig2B = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
			orig2B.b = newB2;
			((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = orig2B;
		}
		if(ParticleColor == "purple")
		{
			float newR2 = 1f; 
			Color orig2R = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
			orig2R.r = newR2;
			((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = orig2R;
			
			float newG2 = 0; 
			Color orig2G = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
			orig2G.g = newG2;
			((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = orig2G;
			
			float newB2 = 1f; 
			Color orig2B = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
			orig2B.b = newB2;
			((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = orig2B;
		}
		if(ParticleColor == "green")
		{
			float newR2 = 0f; 
			Color orig2R = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
			orig2R.r = newR2;
			((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = orig2R;
			
			float newG2 = 1f; 
			Color orig2G = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
			orig2G.g = newG2;
			((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = orig2G;
			
			float newB2 = 0.3f; 
			Color orig2B = ((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color;
			orig2B.b = newB2;
			((tk2dSprite)obj.GetComponentInChildren<tk2dSprite>()).color = orig2B;
		}
		
		// Each message needs a matching method on the spawned particle, or Unity logs an error;
		// shotObjType is sent as both the texture and the shot type.
		obj.SendMessage("SetXoffset", rangeX);
		obj.SendMessage("SetYoffset", rangeY);
		obj.SendMessage("SetTexture", shotObjType);
		obj.SendMessage("SetDirection", direction);
		obj.SendMessage("SetShotType", shotObjType);
		obj.SendMessage("SetGravity", true);
	}

	
	public virtual IEnumerator UpdateHealth ()
	{
		
		// At zero or below, RemoveObject goes up the hierarchy and the collider disabled in
		// OnTriggerEnter is left off.
		if(health <= 0)
			SendMessageUpwards("RemoveObject"); 
		if(health > 0)
		{
			// Have the enemy flash 1 but leave it in the same spot... 
			int i = 0;
			// The original red and blue are saved so each flash can restore them. Zeroing both
			// leaves only green, so the sprite blinks four times (i from 0 to 3), 0.03 seconds on
			// and 0.03 off, about 0.24 seconds in all.
			float originalRColor = ((tk2dSprite)gameObject.GetComponent<tk2dSprite>()).color.r;
			float originalBColor = ((tk2dSprite)gameObject.GetComponent<tk2dSprite>()).color.b;
			for(i = 0; i <= 3; i++)
			{
				
				// Do RED color..... 
				float newRColor;
				newRColor = 0;
				Color oldColor;
				oldColor = ((tk2dSprite)gameObject.GetComponent<tk2dSprite>()).color;
				oldColor.r = newRColor;
				((tk2dSprite)gameObject.GetComponent<tk2dSprite>()).color = oldColor;
				
				// Do BLUE color..... 					
				float newBColor2;
				newBColor2 = 0;
				Color oldColor2;
				oldColor2 = ((tk2dSprite)gameObject.GetComponent<tk2dSprite>()).color;
				oldColor2.b = newBColor2;
				((tk2dSprite)gameObject.GetComponent<tk2dSprite>()).color = oldColor2;
				
				yield return new WaitForSeconds(0.03f);
				
				// Return to normal...  
				float newRColor2;
				newRColor2 = originalRColor; // This is the only mod... R is reset to original... 
				Color oldColor3;
				oldColor3 = ((tk2dSprite)gameObject.GetComponent<tk2dSprite>()).color;
				oldColor3.r = newRColor2;
				((tk2dSprite)gameObject.GetComponent<tk2dSprite>()).color = oldColor3;
				
				float newBColor;
				newBColor = originalBColor;
				Color oldColor4;
				oldColor4 = ((tk2dSprite)gameObject.GetComponent<tk2dSprite>()).color;
				oldColor4.b = newBColor;
				((tk2dSprite)gameObject.GetComponent<tk2dSprite>()).color = oldColor4;
				yield return new WaitForSeconds(0.03f);
			}
			// Hits and player contact register again only after the whole flash has played.
			GetComponent<Collider>().enabled = true; 
		}
		
	}


	public virtual void OnTriggerEnter (Collider other)
	{
		// Check for player focus plane... 
		if(other.tag == "FocusPlane")
			inFocus = true; 
		
		// See if hit by a bullet and do effect.... 
		if((other.tag == "Boomerang") || (other.tag == "WhipHitBox") || (other.tag == "ExplodingBomb"))
		{
			// The six calls below spawn six particles, each with its own random offset and a side
			// picked from the player's current position.
			Instantiate (whitePoofPrefab, new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
			ShowHitParticles();
			ShowHitParticles();
			ShowHitParticles();
			ShowHitParticles();
			ShowHitParticles();
			ShowHitParticles();
			health--; 


			MainGameScript.QueSound("EnemyHit");

			// Switching the collider off here, and back on at the end of UpdateHealth, blocks
			// every trigger event during the flash, player contact included.
			GetComponent<Collider>().enabled = false; 
			StartCoroutine(UpdateHealth()); 
		}
		
		// Check for player collision and hit... 
		if(other.tag == "PlayerSprite")
			PlayerScript.ChangePlayerHealth(1); 
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		// Check for player focus plane... 
		if(other.tag == "FocusPlane")
			inFocus = false; 
	}

	public virtual void Main () {}
}
