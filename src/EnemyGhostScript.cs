/*
 * Drives a ghost enemy through hidden, appearing, moving and dying states held in a serializable
 * GhostState. While hidden it keeps a large collider; once in focus, a player touching it starts
 * the appear sequence, which switches it to moving in the same frame. Moving, it homes on the
 * player, hovers near the player's height and damages them on contact, and each boomerang or whip
 * hit stuns it briefly and costs one health. At zero health a 50-frame countdown plays the death
 * animation and then destroys it; leaving the focus plane resets its position.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GhostState
{
public bool isHidden;
public bool isAppearing;
public bool isMoving;
public bool isDead;
public bool isStunned;
/// <summary>
/// Frames of stun remaining; counted down only while GhostMoving runs.
/// </summary>
public int stunnedCounter;
/// <summary>
/// Frames left in the death sequence; GhostDied decrements it once per Update.
/// </summary>
public int deathSeqCounter;
public int direction;
public int health;
public int scoreAward;
public string targetTag;
public Transform target;
public float speed;

/// <summary>
/// Ghosts start hidden with 2 health, so two hits kill.
/// </summary>
public GhostState()
		{
			isHidden	 = true;
			health=2;
			scoreAward = 150;
		}
}

public class EnemyGhostScript : MonoBehaviour 
{
	public tk2dSpriteAnimator anim;
	public Transform ghost;
	public int i; 
	public GhostState ghostObj;
	public bool shotYN;
	public int shotObjType;
	public int direction;
	public GameObject EnemyHitParticle;
	public GameObject whitePoofPrefab;
	public	bool inFocus;
	/// <summary>
	/// Captured in Start and restored when the ghost leaves the focus plane.
	/// </summary>
	public	Vector3 OriginalPosition;

	public void Main()
	{
		anim = GetComponent(typeof(tk2dSpriteAnimator)) as tk2dSpriteAnimator;
	}

	public void Start () 
	{
		OriginalPosition = transform.position;
		
		GameObject newSpriteObj = null;
		newSpriteObj = GameObject.FindGameObjectWithTag("PlayerSprite");
		if (newSpriteObj)
				ghostObj.target = newSpriteObj.transform;
		ghostObj.speed = 4;
		ghostObj.isHidden = true;
		ghostObj.isAppearing = false;
	}
	
	public void Update () 
	{
		if (ghostObj.isHidden) GhostHidding();
		if (ghostObj.isAppearing) StartCoroutine(GhostAppearingSeq());
		// GhostAppearingSeq sets isMoving before its first yield, but movement then waits until
		// the GhostAppear clip stops playing, and also pauses while player control is off.
		if (ghostObj.isMoving && PlayerScript.AllowPlayerControl && !anim.IsPlaying("GhostAppear")) 			GhostMoving();
		if (ghostObj.isDead)  GhostDied();
		// Pins z to -2 every frame, overriding any z change from the forward translation.
		float newZ = -2f;
    	Vector3 newPOs = transform.position;
    	newPOs.z = newZ;
    	transform.position = newPOs;
	}
	public void GhostDied()
	{
  	 	// The death clip is not started while GhostAppear is still playing.
  	 	if (!anim.IsPlaying("GhostAppear"))
						anim.Play("GhostDie");		
  	 		// Starting from 50 this reaches 0 after 50 Updates, then the kill is counted and the
  	 		// object destroyed; the first counted kill (count 1) unlocks an achievement.
  	 		ghostObj.deathSeqCounter--;
		if (ghostObj.deathSeqCounter<=0)
			{
				MainGameScript.QueSound("enemydeath");
				PlayerScript.GhostKillCount++;
				if (PlayerScript.GhostKillCount==1)
					{
						Steam_Events.UnlockAchive("Who_You_Gonna_Call");
					}
			 	Destroy(this.gameObject);
			}
	}
	
	/// <summary>
	/// While hidden, keeps the collider at 8 by 8 by 10, the size at which contact with the player
	/// can trigger the appearance.
	/// </summary>
	public void GhostHidding()
	{
		(ghost.GetComponent(typeof(BoxCollider))as BoxCollider).size = new Vector3(8f,8f,10f);
	}

	public void GhostMoving()
	{
		// Stun does not stop movement; it only blocks new hits. From 14, the counter reaches 0
		// after 14 calls and the 15th call clears isStunned.
		if (ghostObj.isStunned)
			{
				if (ghostObj.stunnedCounter>0) ghostObj.stunnedCounter--;
				 else 
				 {
				 	ghostObj.isStunned = false;
				 	ghostObj.stunnedCounter =0;
				 }
			}
			if (!anim.IsPlaying("GhostMove"))
						anim.Play("GhostMove");
					
			// Faces the target and moves along that heading at speed units per second (4 from
			// Start), then sets the x, y and z components of the rotation quaternion to 0 one by
			// one before choosing y by side.
			ghost.LookAt(ghostObj.target);
	        ghost.Translate(Vector3.forward * ghostObj.speed * Time.deltaTime); 
	        int newXtmp = 0;

			Quaternion newRtmp7 =ghost.rotation;
        	newRtmp7.x = newXtmp;
        	ghost.rotation = newRtmp7;
       		int newYtmp7 = 0;
			Quaternion newRtmp8 =ghost.rotation;
        	newRtmp8.y = newYtmp7;
        	ghost.rotation = newRtmp8;
       		int newZtmp7 = 0;

			Quaternion newRtmp9 =ghost.rotation;
        	newRtmp9.z = newZtmp7;
        	ghost.rotation = newRtmp9;
       	// A ghost left of the player gets y 0; otherwise y 180 and a 1.25 by 1.25 collider.
       	if (ghost.position.x< GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x)
      		{
   				int newYtmp71 = 0;
				Quaternion newRtmp71 =ghost.rotation;
	        	newRtmp71.y = newYtmp71;
    	    	ghost.rotation = newRtmp71;
      		}
        else
        	{
				int newYtmp70 = 180;
				Quaternion newRtmp70 =ghost.rotation;
	        	newRtmp70.y = newYtmp70;
    	    	ghost.rotation = newRtmp70;
	    	    (ghost.GetComponent(typeof(BoxCollider))as BoxCollider).size = new Vector3(1.25f,1.25f, 6f);
	       }
      	// Keeps the ghost about 0.5 above the player, stepping 0.04 per frame: ghost at 1.0 and
      	// player at 0.0 give a gap of 1.0, so it drops; a gap of 0.3 makes it rise.
      	if (ghost.position.y - GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y< 0.5f)
			{
				float newY9 = ghost.position.y;
				newY9= ghost.position.y + 0.04f;
				Vector3 newPosition9 = ghost.position;
				newPosition9.y = newY9;
				ghost.position = newPosition9;
			}
	    else
	      		{
	      			float newY0 = ghost.position.y;
					newY0 = ghost.position.y - 0.04f;
					Vector3 newPosition0 = ghost.position;
					newPosition0.y = newY0;
					ghost.position = newPosition0;
	      		}
		// Collider depth is set to 5 on every moving frame, replacing the 6 set above.
		int newZ = 5;
		Vector3 newSize = (ghost.GetComponent(typeof(BoxCollider))as BoxCollider).size;
		newSize.z = newZ;
 		(ghost.GetComponent(typeof(BoxCollider))as BoxCollider).size = newSize;
	}
	
	public IEnumerator GhostAppearingSeq()
	{
		// Chooses facing by side as GhostMoving does.
		if (ghost.position.x<GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x)
		{
			int newYtmp64 = 0;
			Quaternion newRtmp64 = ghost.rotation;
        	newRtmp64.y = newYtmp64;
        	ghost.rotation = newRtmp64;
    	}
    
    	else
        {
			int newYtmp65 = 180;
			Quaternion newRtmp65 =ghost.rotation;
        	newRtmp65.y = newYtmp65;
        	ghost.rotation = newRtmp65;
        }
    
		// Sound and clip start only if the clip isn't already playing; the flags switch before the
		// yield, so Update starts this coroutine only once.
		if (!anim.IsPlaying("GhostAppear"))
			{
				anim.Play("GhostAppear");
				MainGameScript.QueSound("SndGhostAppear");
			}
		ghostObj.isAppearing =false;
		ghostObj.isMoving = true;
		yield return new WaitForSeconds(1);
	}
	
	
	public void ShowHitParticles()
	{
		GameObject go =null;
		float newXoffset = 0;
		float newYoffset = 0;
		 
		 newXoffset = Random.Range( 0.1f, 0.23f);
		 newYoffset= Random.Range( 0.0f, 0.22f);
	
		 Instantiate(whitePoofPrefab, new Vector3(transform.position.x,transform.position.y, transform.position.z),Quaternion.identity);

		// Places effects 0.75 left with direction 2 when the player is left of the ghost,
		// otherwise 0.75 right with direction 1, overwriting the direction field.
		if (GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x< transform.position.x)
			{
			direction = 2;
			 	go = Instantiate(EnemyHitParticle, new Vector3(this.transform.position.x - 0.75f,this.transform.position.y +0.5f,  this.transform.position.z),Quaternion.identity);	

			}
		else
			{
			direction = 1;
			         go = Instantiate(EnemyHitParticle, new Vector3(this.transform.position.x + 0.75f , this.transform.position.y +0.5f,        this.transform.position.z),Quaternion.identity);
			}
			
			 // Tints the effect blue: red and green 0, blue 1, alpha kept.
			 Color newColorR = go.GetComponentInChildren<tk2dSprite>().color;
			 newColorR.r = 0;
			 go.GetComponentInChildren<tk2dSprite>().color = newColorR;
			 Color newColorG = go.GetComponentInChildren<tk2dSprite>().color;
			 newColorG.g = 0;
			 go.GetComponentInChildren<tk2dSprite>().color = newColorG;
			 Color newColorB = go.GetComponentInChildren<tk2dSprite>().color;
			 newColorB.b = 1;
			 go.GetComponentInChildren<tk2dSprite>().color = newColorB;
			  
			 go.SendMessage("SetXoffset", newXoffset);
			 go.SendMessage("SetYoffset", newYoffset);
			 go.SendMessage("SetTexture", shotObjType);
			 go.SendMessage("SetDirection", direction);
			 go.SendMessage("SetShotType", shotObjType);
			 go.SendMessage("SetGravity", true);
	}
	
	public void OnCollisionEnter(Collision collision) 
	{
	    		
   // Physical collisions react only to Boomerang; the trigger path below also accepts WhipHitBox
   // with the same effects. A hit needs a moving, unstunned, visible ghost.
   if (collision.transform.tag == "Boomerang" && ghostObj.isMoving && !ghostObj.isStunned &&
   															!ghostObj.isHidden)
   			{
	   		for (i = 0; i <= 2; i++)
	   			{
    			 ShowHitParticles();
	   			}
	   			// Each hit shows 3 effects, stuns for 14 frames and costs one health; a killing
	   			// hit adds 6 more effects, disables the collider and starts the 50-frame death
	   			// countdown.
	   			ghostObj.isStunned = true;
	   			ghostObj.stunnedCounter = 14;
	   			ghostObj.health--;
	   			MainGameScript.QueSound("SndGhostHit");
	   			if (ghostObj.health<= 0)
	   				{
			   			for (i = 0; i <= 5; i++)
	   						{
    					 	ShowHitParticles();
	   						}
	   					ghost.GetComponent<Collider>().enabled =false;
	   					ghostObj.isDead =true;
	   					ghostObj.isMoving = false;
	   					ghostObj.deathSeqCounter =50;
	   				}
   			}
   	
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Boomerang"  || other.tag =="WhipHitBox" )
			{
		   		if (!ghostObj.isHidden && ghostObj.isMoving && !ghostObj.isStunned)
   					{
	   					for (i = 0; i <= 2; i++)
				   			{
    				 		  ShowHitParticles();
	   						}
	   					ghostObj.isStunned = true;
	   					ghostObj.stunnedCounter = 14;
	   					ghostObj.health--;
	   					MainGameScript.QueSound("SndGhostHit");
	   			if (ghostObj.health<= 0)
	   				{
			   			for (i = 0; i <= 5; i++)
	   						{
    					 	ShowHitParticles();
	   						}
	   					ghost.GetComponent<Collider>().enabled =false;
	   					ghostObj.isDead =true;
	   					ghostObj.isMoving = false;
	   					ghostObj.deathSeqCounter =50;
	   				}
	   			}
   			}
   			// Contact hurts the player only while the ghost is moving and the player is not
   			// whipping.
   			if (other.tag == "PlayerSprite" && ghostObj.isMoving && !PlayerScript.IsPlayerWhipping()) 
   				PlayerScript.ChangePlayerHealth(1);
   			// The appearance starts only if the ghost has already entered the focus plane.
   			if (other.tag == "PlayerSprite" && ghostObj.isHidden && inFocus)
   				{
   					ghostObj.isAppearing = true;
   					ghostObj.isHidden = false;
   				}
   			if (other.tag == "FocusPlane") inFocus = true;
	}
	
	
	public void OnTriggerExit(Collider other)
	{
		// Leaving the focus plane restores the start position and sends RemoveObject up the
		// hierarchy; the state flags are left as they are.
		if (other.tag == "FocusPlane") 
			{
			inFocus  = false;
			transform.position = OriginalPosition;
			SendMessageUpwards("RemoveObject");
			}
			
	}
}
