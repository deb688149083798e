/*
 * Runs a frog enemy that, while inside the focus plane, repeats a three-second jump cycle in which
 * it spits six projectiles toward the player's side, and dies after two weapon hits. Update gates
 * the cycle through frogObj.frameCounter and RunAnimation clears it, so only one cycle runs at a
 * time. The direction field is shared: Update and ShowHitParticles write it, and Spit reads it as
 * each projectile is spawned. Hits go through UpdateHealth, which ignores further hits for 0.3
 * seconds after each one it accepts.
 */
using UnityEngine;
using System.Collections;

public class EnemyFrogScript : MonoBehaviour 
{
	public tk2dSpriteAnimator anim;
	public	bool	inFocus;
	public Transform frog;
	public int i; 
	public	FrogState frogObj;
	public GameObject spitObj;
	public int awardPoints;
	public float prevXPos;
	public bool allowHit;
	public	int health;
	/// <summary>
	/// 1 means the player is to the left and 2 to the right, as set by Update; Spit spawns at
	/// x-0.75 for 1 and at x+0.75 otherwise.
	/// </summary>
	int direction;
	public GameObject EnemyHitParticle;
	public	GameObject whitePoofPrefab;
	public	int shotObjType;

	public void Main()
	{
		anim = GetComponent(typeof(tk2dSpriteAnimator)) as tk2dSpriteAnimator;
	}

	public void Start () 
	{
		awardPoints=25;
		// Two hits kill: UpdateHealth decrements once per accepted hit and calls FrogDeath at
		// zero.
		health = 2;
		allowHit = true;
		GameObject newSpriteObj = null;
		newSpriteObj = GameObject.FindGameObjectWithTag("PlayerSprite");
		// The target is set only if a PlayerSprite-tagged object exists at start.
		if (newSpriteObj)
				frogObj.target = newSpriteObj.transform;
		frogObj.speed = 2;
		frogObj.frameCounter= 0;
		(GetComponent(typeof(BoxCollider))as BoxCollider).size = new Vector3(0.8f,0.6f, 7f);
	}
	
	public void Update () 
	{
	 
	 if (inFocus)
	 		{
				// frameCounter 0 means idle; raising it to 1 before starting RunAnimation stops
				// later frames from starting a second cycle until RunAnimation resets it to 0.
				if (frogObj.frameCounter==0)
				{
					frogObj.frameCounter++;
					StartCoroutine(RunAnimation());
				}
			
				// Sets the rotation quaternion's y component to 180 when the player is right of
				// the frog and to 0 otherwise, recording direction 2 or 1 for Spit.
				if (GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x> frog.transform.position.x)
				{
					int newXtmp = 180;
					Quaternion newRtmp10 = frog.transform.rotation;
                	newRtmp10.y = newXtmp;
                    frog.transform.rotation = newRtmp10;
					direction = 2;

				}
				
				else
				{
					int newYtmp10 = 0;
					Quaternion newRtmp11 =frog.transform.rotation;
                	newRtmp11.y = newYtmp10;
                    frog.transform.rotation = newRtmp11;
                    direction = 1;
				}
				(GetComponent(typeof(BoxCollider))as BoxCollider).size = new Vector3(0.8f,0.6f, 7f);
			}
    }
    
    public IEnumerator RunAnimation()
    {
    	// The cycle lasts 3 seconds: spitting starts 1.1 s in and the animator stops at 3.0 s,
    	// after which Update may start the next cycle.
    	if (!anim.IsPlaying("FrogJump")) anim.Play("FrogJump");
        frog.GetComponent<Animation>().Play("FrogJump");
		yield return new WaitForSeconds(1.1f);
		StartCoroutine(Spit());
		yield return new WaitForSeconds(1.9f);
		anim.Stop();
		frogObj.frameCounter =0;
    }
    
    public IEnumerator Spit()
    {

    GameObject go = null;
    // Six projectiles (i from 0 to 5) spaced 0.1 s apart, so a volley takes about 0.6 s and ends
    // before RunAnimation's second wait; each reads direction when spawned, so a player crossing
    // sides, or a hit effect, changes the later ones.
    for (int i = 0; i <= 5; i++)
    {
		if (direction==1)
		go = Instantiate(spitObj, new Vector3(transform.position.x - 0.75f,transform.position.y+0.5f, transform.position.z),Quaternion.identity);	
		else
		go = Instantiate(spitObj, new Vector3(transform.position.x + 0.75f ,transform.position.y + 0.5f, transform.position.z),Quaternion.identity);

		MainGameScript.QueSound("WaterDrip");
		// Sent through SendMessage, so any component on the spawned object with a SetDirection
		// method receives it.
		go.SendMessage("SetDirection", direction);
		yield return new WaitForSeconds(0.1f);
		}

    }
 
	public IEnumerator UpdateHealth()
	{
		// allowHit is cleared on the first accepted hit and restored 0.3 s later (0.1 s with the
		// collider off, then 0.2 s more), so hits in that window are ignored.
		if (allowHit)
		{
			GetComponent<Collider>().enabled = false;
	   		// Spawns five hit effects; the loop counts with the public field i.
	   		for (i = 0; i <= 4; i++)
	   			{
	   				ShowHitParticles();
	   			}
	   					 	
	 		MainGameScript.QueSound("EnemyHit");
			allowHit =false;
			health--;
			Debug.Log("Frog health : " + health);
			// With health starting at 2, the second accepted hit reaches 0 here.
			if (health<=0) FrogDeath();
			
			yield return new WaitForSeconds(0.1f);
			GetComponent<Collider>().enabled = true;
			yield return new WaitForSeconds(0.2f);
			allowHit =true;
		}
	 			
	 }

	
	public void FrogDeath()
	{
		MainGameScript.AwardPoints(awardPoints);
		MainGameScript.QueSound("EnemyHit");
		Destroy(this.gameObject);
	}
	
	public void ShowHitParticles()
	{
		GameObject go =null;
		float newXoffset = 0;
		float newYoffset = 0;
		 
		 newXoffset = Random.Range( 0.1f, 0.23f);
		 newYoffset= Random.Range( 0.0f, 0.22f);
	
		 Instantiate(whitePoofPrefab, new Vector3(transform.position.x,transform.position.y, transform.position.z),Quaternion.identity);

		// Effects spawn 0.75 left of the frog with direction 2 when the player is to its left,
		// otherwise 0.75 right with direction 1; this overwrites the shared direction that Spit
		// reads.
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
			
			 // Zeroes red and blue and sets green to 1, keeping the prefab's alpha.
			 Color newColorR = go.GetComponentInChildren<tk2dSprite>().color;
			 newColorR.r = 0;
			 go.GetComponentInChildren<tk2dSprite>().color = newColorR;
			 Color newColorG = go.GetComponentInChildren<tk2dSprite>().color;
			 newColorG.g = 1;
			 go.GetComponentInChildren<tk2dSprite>().color = newColorG;
			 Color newColorB = go.GetComponentInChildren<tk2dSprite>().color;
			 newColorB.b = 0;
			 go.GetComponentInChildren<tk2dSprite>().color = newColorB;
			  
			 // SetXoffset is sent before SetDirection because EnemyParticleScript's SetDirection
			 // negates the offset already stored for direction 1.
			 go.SendMessage("SetXoffset", newXoffset);
			 go.SendMessage("SetYoffset", newYoffset);
			 go.SendMessage("SetTexture", shotObjType);
			 go.SendMessage("SetDirection", direction);
			 go.SendMessage("SetShotType", shotObjType);
			 go.SendMessage("SetGravity", true);
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "FocusPlane") inFocus  = true;
		if (other.tag == "Boomerang"  || other.tag =="WhipHitBox" )
		StartCoroutine( UpdateHealth());
		// Contact with the player calls ChangePlayerHealth(1) whether or not the frog is in focus.
		if (other.tag == "PlayerSprite") PlayerScript.ChangePlayerHealth(1);
	}
	
	
	public void OnTriggerExit(Collider other)
	{
		// Leaving the plane stops Update's work, but a cycle already started runs to its end.
		if (other.tag == "FocusPlane") inFocus  = false;
		
	}
	
}
