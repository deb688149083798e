/*
 * Drives one skeleton enemy that rests until the player touches it, gets up, walks, and loses its
 * head and then its life to weapon hits. Unity trigger callbacks change the shared state: mode
 * ("rest", "gettingup", "walking"), health and inFocus. Update reads that state each frame to pick
 * animations, drop flames for the red variant and keep the trigger box sized. Coroutines (GetUp,
 * shake, UpdateHealth) run the timed transitions, and movement speed is set on the
 * WalkingFlameSkeletonMasterObjScript on the same object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WalkingFlameSkeletonScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim; 
	public bool inFocus;
	
	public int health;
	public GameObject poofObj;
	public GameObject zombieSprite;
	public bool allowNextHit;
	
	public GameObject BoneSpinEffectPrefab;
	public GameObject BoneRedSpinEffectPrefab;
	public float BoneSpinYOffset;
	
	public int randNbr;
	public bool pauseEnemy;
	/// <summary>
	/// Reference time for the pause countdown; Start sets it to Time.time minus TimeOffset, so a
	/// positive offset shortens the first pause.
	/// </summary>
	private float tt;
	private float elapsed;
	private float roundTimeLeft;
	public float TimeOffset;
	
	public string mode;
	
	public bool hasHead;
	public GameObject headSpriteObj;
	public GameObject headRedSpriteObj;
	public GameObject fireObj;
	
	public bool isRedSkeleton;
	public int redFlameDropCounter;
	public GameObject smallFlameObj;
	
	public float rndX;
	public float rndY;
	
	
	public virtual void Start () 
	{
		anim = (tk2dSpriteAnimator)zombieSprite.GetComponent(typeof(tk2dSpriteAnimator));
		mode = "rest";
		hasHead = true;
		// Clamps health to at least 1 so ManageAnimation has a walking clip to play and the first
		// hit counts as a real hit.
		if(this.health <= 0)this.health = 1;
		
		tt = Time.time - TimeOffset;
		
		pauseEnemy = false;	
		allowNextHit = true;
		
		redFlameDropCounter = 0;
	}

	
	public virtual void Update () 
	{
		if(pauseEnemy)
		{
			// While paused, the enemy waits 0.75 s from tt, then restarts the timer and sets speed
			// back to 3.
			this.roundTimeLeft = Time.time - this.tt;
			if(!(this.roundTimeLeft < 0.75f))
			{
				tt = Time.time;
				this.roundTimeLeft = 0;
				pauseEnemy = false;
				this.GetComponent<WalkingFlameSkeletonMasterObjScript>().Speed = 3;
			}
		}else
		{
			ManageAnimation();
			
			if(isRedSkeleton)
			{
				// Only the red variant drops flames, and only while walking, so the drop counter
				// stays frozen during rest and get-up.
				if(mode == "walking")RedSkeletonDropFlame();
			}
			
		}
		
		
		if(mode == "walking" && allowNextHit == true)
		{
			// The box is rebuilt from the sprite's collider every frame, so the scaling below
			// never compounds. Example: a sprite box of 1×1 gives 8×10×12, centred at x −1. If
			// either collider is missing, the exception is swallowed and the size stays as it was.
			try
			{
				((BoxCollider) GetComponent(typeof(BoxCollider))).size = ((BoxCollider) zombieSprite.GetComponent(typeof(BoxCollider))).size;
				 
				Vector3 boxSize = ((BoxCollider) GetComponent(typeof(BoxCollider))).size;
				boxSize.x = boxSize.x * 8;
				((BoxCollider) GetComponent(typeof(BoxCollider))).size = boxSize;
				
				boxSize = ((BoxCollider) this.GetComponent(typeof(BoxCollider))).size;
				boxSize.y = boxSize.y * 10;
				((BoxCollider) this.GetComponent(typeof(BoxCollider))).size = boxSize;
				
				boxSize = ((BoxCollider) this.GetComponent(typeof(BoxCollider))).size;
				boxSize.z = (float)(12);
				((BoxCollider) this.GetComponent(typeof(BoxCollider))).size = boxSize;
				
				Vector3 boxCenter = ((BoxCollider) this.GetComponent(typeof(BoxCollider))).center;
				boxCenter.x = (float)(-1);
				((BoxCollider) this.GetComponent(typeof(BoxCollider))).center = boxCenter;
				
			}catch(System.Exception)
			{
			}
		}
		
	}
	
	
	public virtual void RedSkeletonDropFlame()
	{
		// Counts walking frames, so a flame spawns every 25th frame. This ties the rate to frame
		// rate, not time.
		this.redFlameDropCounter++;
		
		if(this.redFlameDropCounter >= (int)25)
		{
			// Direction 2 puts the flame 0.65 left of the skeleton (x − 0.65); any other direction
			// puts it 0.6 right (x + 0.6). Its height is offset between −0.6 and 0.8, and it is
			// always placed at z 0.
			if(GetComponent<WalkingFlameSkeletonMasterObjScript>().direction == 2)
			{
				this.rndX = 0.65f;
			}else{
				this.rndX = -0.6f;
			}
			
			this.rndY = (float)Random.Range(-0.6f, 0.8f);
			
			Instantiate(this.smallFlameObj, new Vector3((transform.position.x - this.rndX), (transform.position.y + this.rndY), (float)0), Quaternion.Euler((float)0, (float)0, (float)0));

			this.redFlameDropCounter = 0;
		}
		
	}
	
	
	public virtual void ManageAnimation()
	{
		if(mode == "walking" && hasHead == true)
		{
			// Health 2 or more plays the walking-with-head clip, and exactly 1 plays the headless
			// clip. At 0 or below no walking clip is started. The IsPlaying checks stop the clip
			// restarting every frame.
			if( this.health >= (int)2)
			{
				if(anim.IsPlaying("SkeletonHeadWalking") == false)anim.Play("SkeletonHeadWalking");
			}
			
			if( this.health == (int)1)
			{
				if(anim.IsPlaying("SkeletonNoHeadWalking") == false)anim.Play("SkeletonNoHeadWalking");
			}
		}
		
		if(mode == "gettingup" && hasHead == true)
		{
			if(anim.IsPlaying("SkeletonGetUp") == false)anim.Play("SkeletonGetUp");
		}
		
		if(mode == "rest" && hasHead == true)
		{
			if(anim.IsPlaying("SkeletonRestIdle") == false)anim.Play("SkeletonRestIdle");
		}
	}
	
	public virtual IEnumerator UpdateHealth()
	{
		float x = default(float);
		int i = default(int);
		
		// Runs after every hit. A fatal hit plays the death sequence, and any other hit turns the
		// collider off for 0.4 s so one swing can't land twice.
		if(health <= 0)
		{
			this.GetComponent<WalkingFlameSkeletonMasterObjScript>().Speed = 0;

			zombieSprite.GetComponent<tk2dSpriteAnimator>().enabled = false;
			
			// dead, we know it because the health is low
			MainGameScript.slowMotionRequest = 0.01f;
			zombieSprite.GetComponent<Renderer>().enabled = false;
			this.GetComponent<Collider>().enabled = false;
	
			i = 0;
			// Runs four times, 0.05 s apart, about 0.2 s in all. Each pass spawns a poof offset by
			// the same random amount on x and y, plus a bone spin.
			while(i <= (int)3)
			{
				x = (float)Random.Range(-1f,1f);
				Instantiate(poofObj, new Vector3(transform.position.x + x, transform.position.y + x, transform.position.z - 1), Quaternion.Euler((float)0, (float)0, (float)0));
				
				// adding in bone spin effect to make it more dramatic
				this.GetComponent<WalkingFlameSkeletonMasterObjScript>().Speed = 0;
				
				GameObject tmpObj = null;
				
				// The integer overload of Random.Range is used, so the offset is a whole number
				// from −3 to 2.
				this.BoneSpinYOffset = Random.Range(-3, 3);
				
				if(isRedSkeleton == false)
				{
					tmpObj = (GameObject)Instantiate(BoneSpinEffectPrefab, new Vector3((transform.position.x), (transform.position.y + BoneSpinYOffset), transform.position.z), Quaternion.identity);
				}else{
					tmpObj = (GameObject)Instantiate(BoneRedSpinEffectPrefab, new Vector3((transform.position.x), (transform.position.y + BoneSpinYOffset), transform.position.z), Quaternion.identity);
				}
				
				if(mode == "walking")
				{
					Vector3 scale = this.transform.localScale;
					// Each pass shrinks y scale by 0.015, so a walking skeleton ends 0.06 shorter
					// before it is removed.
					scale.y = this.transform.localScale.y - 0.015f;
					this.transform.localScale = scale;
					
					this.GetComponent<Collider>().enabled = false;
				}
				
				yield return new WaitForSeconds((float)0.05f);
				i = i + 1;
			}
			
		    MainGameScript.QueSound("blockhit");
			// Removal is handed to a parent object through SendMessageUpwards, so this script
			// doesn't destroy itself.
			SendMessageUpwards("RemoveObject");
		}else{
			this.GetComponent<Collider>().enabled = false;
			
			yield return new WaitForSeconds((float)0.4f);
			
			this.GetComponent<Collider>().enabled = true;
		}
	}
	
	
	public virtual IEnumerator shake()
	{
		this.GetComponent<WalkingFlameSkeletonMasterObjScript>().Speed = 0;
	
		int i = default(int);
		i = 0;
		// Four cycles of −0.2 then +0.2 on x, 0.02 s per step (about 0.16 s), which leaves the net
		// position unchanged. The skeleton stands still for the shake, then speed goes back to 3.
		while(i <= 3)
		{
			Vector3 pos = this.transform.position;
			pos.x = this.transform.position.x - 0.2f;
			this.transform.position = pos;
			
			yield return new WaitForSeconds((float)0.02f);
			pos = this.transform.position;
			pos.x = this.transform.position.x + 0.2f;
			this.transform.position = pos;
			
			yield return new WaitForSeconds((float)0.02f);
			i = i + 1;
		}
		
		this.GetComponent<WalkingFlameSkeletonMasterObjScript>().Speed = 3;
	}
	
	
	public virtual IEnumerator GetUp()
	{
		mode = "gettingup";
		
		// For 1.2 s the skeleton is "gettingup". Hits then only shake it, but touching it still
		// hurts the player.
		yield return new WaitForSeconds(1.2f);
		
		mode = "walking";

		((WalkingFlameSkeletonFlameScript) fireObj.GetComponent(typeof(WalkingFlameSkeletonFlameScript))).inFocus = true;
	}
	
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.tag == "FocusPlane")
		{
			this.inFocus = true;
			// Entering the focus plane restarts the sprite animator and lights the head flame. The
			// catch absorbs the exception raised once fireObj has been destroyed.
			if(mode == "walking" && allowNextHit == true)
			{
				zombieSprite.GetComponent<tk2dSpriteAnimator>().enabled = true;
				
				if(hasHead == true)
				{
					try{
						((WalkingFlameSkeletonFlameScript) fireObj.GetComponent(typeof(WalkingFlameSkeletonFlameScript))).inFocus = true;
					}catch(System.Exception)
					{
					}
				}
			}
		}
		
		
		
		if(other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb")
		{
			if(mode == "gettingup")StartCoroutine(shake());
			
			if(mode == "walking" && allowNextHit == true)
			{
				allowNextHit = false;
				
			    MainGameScript.QueSound("SndZombieHit");
			    StartCoroutine(shake());
			    
				// With health 3: the first hit leaves 2, and the head stays. The second leaves 1,
				// spawns the loose head 0.5 right and 3.2 up, and destroys the flame. The third
				// reaches 0, and UpdateHealth runs the death sequence.
				health = health - (int)1;
				
				if(health == (int)1)
				{
					if(isRedSkeleton == false)
					{
						Instantiate(headSpriteObj, new Vector3((transform.position.x + 0.5f), (transform.position.y + 3.2f), transform.position.z), Quaternion.Euler((float)0, (float)0, (float)0));
					}else{
						Instantiate(headRedSpriteObj, new Vector3((transform.position.x + 0.5f), (transform.position.y + 3.2f), transform.position.z), Quaternion.Euler((float)0, (float)0, (float)0));
					}
					
					Destroy(fireObj);
				}
				
				allowNextHit = true;
				
				StartCoroutine(UpdateHealth());
			}
		}
		
		
		if(other.tag == "PlayerSprite")
		{
			if(mode == "walking" || mode == "gettingup")
			{
				PlayerScript.ChangePlayerHealth((int)2);
			}
			
			// The first touch while resting wakes the skeleton. It switches to the small 2×2×12
			// box until walking mode makes Update resize it again.
			if(mode == "rest")
			{
				StartCoroutine(GetUp());
				((BoxCollider) GetComponent(typeof(BoxCollider))).size = new Vector3((float)2, (float)2, (float)12);
				
				
				MainGameScript.QueSound("SndSkeletonWake");
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
    {
        if(other.tag == "FocusPlane")
		{
			this.inFocus = false;
			if(mode == "walking" && allowNextHit == true)
			{
				// Leaving the focus plane freezes the sprite animator and turns off the flame's
				// focus, so off-plane skeletons stop animating.
				zombieSprite.GetComponent<tk2dSpriteAnimator>().enabled = false;
				
				if(hasHead == true)
				{
					try{
						((WalkingFlameSkeletonFlameScript) fireObj.GetComponent(typeof(WalkingFlameSkeletonFlameScript))).inFocus = false;
					}catch(System.Exception)
					{
					}
				}
			}
		}
    }
	
	
	public virtual void Main()
	{
		// Unlike Start, this takes the animator from this object, not from zombieSprite.
		anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}
}
