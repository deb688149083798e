/*
 * Drives a helper bird companion through integer modes. In mode 0 it follows a point beside and
 * above the player sprite. In mode 1 it dashes at an enemy and briefly poses as a "WhipHitBox"
 * collider. In mode 2 it plays a potion refill sequence with time nearly frozen. In mode 3 it
 * flies to a fixed point and, after a frame count, switches to mode 4 and holds. Start spawns a
 * text label, waits, then enables movement through okToUpdate and the static
 * PlayerScript.okToUpdateBird. Update reads PlayerScript's static flags every frame and sends the
 * bird's position to the label through SendMessage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class HelperBirdInGameScript : MonoBehaviour
{
	/// <summary>
	/// Accumulates unscaled seconds and is used directly as the hover angle, so it keeps advancing
	/// while Time.timeScale is near zero.
	/// </summary>
	public float index = 0f;
	/// <summary>
	/// Any value not above zero, including NaN, is replaced by 0.25 in Start.
	/// </summary>
	public float initWait;
	public bool okToUpdate = false;
	public bool inFocus;
	public bool isStone = false;
	public float angle;
    public float rad;
	public float centerx = 0.0f;
	public float centery = 0.0f;
	public float centerz = 0.0f;
	/// <summary>
	/// Values used by Update: 0 follow, 1 attack, 2 potion refill, 3 fly to landing point, 4 hold
	/// after landing.
	/// </summary>
	public int mode;
	public Vector3 TargetPos;
	public float speed;
	/// <summary>
	/// X before the mode 0 move, compared afterwards to flip the sprite toward the direction
	/// travelled.
	/// </summary>
	public float prevXPos = 0;
	public bool hasAttackUpgrade = false;
	public bool hasPotionUpgrade = false;
	public Vector3 enemyTargetPos;
	public int attackCounter;
	/// <summary>
	/// Captured in Start so attack mode can restore the box size after enlarging it.
	/// </summary>
	public Vector3 birdColliderDefault;
	public GameObject helperBirdSlashObj;
	/// <summary>
	/// Counts frames of the refill sequence; any positive value forces mode 2 in Update.
	/// </summary>
	public int potionRefillAnimationCounter = 0;
	public int potionType = 0; // current potion type to refill
	public GameObject miscItemObj;
	public GameObject magicPoofObj;
	public GameObject potionRemainObj;
	public GameObject localPotionRemainObj;
	public bool inWater = false;
	/// <summary>
	/// Reaches 201 and clears inWater no matter where the bird is.
	/// </summary>
	public int inWaterCorrectionCounter = 0;
	/// <summary>
	/// During the first 224 Update frames, an inWater bird gets an extra lift of 0.75 per frame.
	/// </summary>
	public int detectBirdInWaterOnStartCounter = 0;
	public int sitOnStatueCounter = 0;
	public tk2dSpriteAnimator anim;
	public bool birdIsEating = false;

	// Start() is called once at the start
	public virtual IEnumerator Start()
	{
		potionRemainObj = (GameObject) Resources.Load("HelperBirdPotionRemainInfo",typeof(GameObject));
		// The label is a separate object at z -4; Update moves it after the bird every frame.
		localPotionRemainObj = (GameObject) Instantiate(potionRemainObj,new Vector3(transform.position.x,transform.position.y,-4),Quaternion.identity);

		birdIsEating = false;
		rad = 0.075f;
		centerx = transform.position.x;
		centery = transform.position.y;
		centerz = transform.position.z;

		inWater = false;
		inWaterCorrectionCounter = 0;
		detectBirdInWaterOnStartCounter = 0;
		birdColliderDefault = ((BoxCollider) GetComponent(typeof(BoxCollider))).size;
		speed = 6;
		prevXPos = 0;
		sitOnStatueCounter = 0;
		if (!(initWait > 0)) initWait = 0.25f;
		inFocus = true;
		okToUpdate = false;
		// Clearing the shared flag stops the hover, the follow move and the attack trigger until
		// the second wait ends; with the default initWait the bird stays still for about 4.25
		// scaled seconds.
		PlayerScript.okToUpdateBird = false;
		yield return new WaitForSeconds(initWait);
		okToUpdate = false;
		hasAttackUpgrade = PlayerPrefs.GetString(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex,"_hasAttackUpgrade")) == "True";
		hasAttackUpgrade = true;
		hasPotionUpgrade = PlayerPrefs.GetString(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex,"_hasPotionUpgrade")) == "True";
		hasPotionUpgrade = true;
		potionType = 0;
		//--------------------
		if (SceneIDScript.GetSceneFileName() == "StatueRoom") GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(4);
		mode = 0;
		okToUpdate = true;
		PlayerScript.okToUpdateBird = true;
		attackCounter = 0;
		potionRefillAnimationCounter = 0;
	}

	// Update() is called every frame
	public virtual void Update()
	{
		index += Time.unscaledDeltaTime;
		// The shared flag is cleared every frame while stone, so hover, follow and attack stay
		// off.
		if (isStone) PlayerScript.okToUpdateBird = false;
		if (mode != 2 && mode != 3 && mode != 4 && PlayerScript.AllowPlayerControl && !PlayerScript.gamePaused && !PlayerScript.subMenuVisible && PlayerScript.okToUpdateBird)
		{
			centerx = transform.position.x;
			centery = transform.position.y;
			centerz = transform.position.z;
			angle = index;
			// The centre is re-read from the current position each frame, so the sine offsets add
			// up as a drift rather than circling a fixed point. Example: at angle 0 the shift is 0
			// in x and sin(-1)*0.075 ≈ -0.063 in y.
			transform.position = new Vector3(centerx + Mathf.Sin(angle) * (rad), centery + Mathf.Sin(angle-1) * (rad), -3);
		}
		//-------- override mode trigger with revive anims
		if (PlayerScript._helperBirdLifeRefillInProgress && PlayerScript.okToUpdateBird)
		{
			// The flag is consumed here, so each request starts the refill sequence once.
			PlayerScript._helperBirdLifeRefillInProgress = false;
			mode = 2;
		}
		// Only positive types are copied, so the last requested type stays until another is sent.
		if (PlayerScript._helperBirdLifeRefillPotionType>0) this.potionType = PlayerScript._helperBirdLifeRefillPotionType;
		if (potionRefillAnimationCounter>0 && mode != 2)
		{
			mode = 2;
		}
		Quaternion rot;
		Vector3 pos;
		//-------------------------------
		if (mode == 2)
		{
			potionRefillAnimationCounter++;
			PlayerScript.SetPlayerMovement(false);
			// A near-zero timeScale freezes anything using scaled time, which is why this mode
			// moves with unscaledDeltaTime.
			Time.timeScale = 0.00001f;
			// On frames 1 to 99 the bird flies toward a point 4 above the player. When it is
			// within 0.25 in x and 1.1 in y (compared as absolute values), the counter jumps to
			// 100, so the next frame is 101. If it never arrives, the counter reaches 100 on its
			// own.
			if (potionRefillAnimationCounter<100)
			{
				speed = 40;
				TargetPos.x = GameObject.FindGameObjectWithTag("PlayerController").transform.localPosition.x;
				TargetPos.y = GameObject.FindGameObjectWithTag("PlayerController").transform.localPosition.y + 4.0f;
				if (Mathf.Abs(Mathf.Abs(TargetPos.x) - Mathf.Abs(this.transform.position.x)) <= 0.25f && Mathf.Abs(Mathf.Abs(TargetPos.y) - Mathf.Abs(this.transform.position.y)) <= 1.1f)
				{
					potionRefillAnimationCounter = 100;
				}
				else
				{
					transform.LookAt(new Vector3(GameObject.FindGameObjectWithTag("PlayerController").transform.localPosition.x,GameObject.FindGameObjectWithTag("PlayerController").transform.localPosition.y + 3.0f,0));
					transform.Translate(Vector3.forward * speed * Time.unscaledDeltaTime);
				}
				// Translate has already used the LookAt facing, so the x, y and z rotation
				// components are cleared to keep the sprite flat.
				rot = transform.localRotation; rot.x = 0; transform.localRotation = rot;
				rot = transform.localRotation; rot.y = 0; transform.localRotation = rot;
				rot = transform.localRotation; rot.z = 0; transform.localRotation = rot;
			}

			// On frame 101 a potion item spawns above the player. Types 18, 19 and 21 pick its
			// sprite; any other type keeps the prefab's sprite.
			if (potionRefillAnimationCounter == 101)
			{
				PlayerScript._startReviveAnim = true;
				GameObject localPotionObj = null;
				localPotionObj = (GameObject) Instantiate(miscItemObj,new Vector3(GameObject.FindGameObjectWithTag("PlayerController").transform.localPosition.x,GameObject.FindGameObjectWithTag("PlayerController").transform.localPosition.y + 4.0f,-3),Quaternion.identity);
				tk2dSprite spriteObj = null;
				spriteObj = (tk2dSprite) localPotionObj.GetComponent(typeof(tk2dSprite));
				if (potionType == 18) spriteObj.SetSprite("HUD_ICONS2-3/18");
				if (potionType == 19) spriteObj.SetSprite("HUD_ICONS2-3/19");
				if (potionType == 21) spriteObj.SetSprite("HUD_ICONS2-3/21");
			}
			if (potionRefillAnimationCounter == 120) Instantiate(magicPoofObj,new Vector3(GameObject.FindGameObjectWithTag("PlayerController").transform.localPosition.x,GameObject.FindGameObjectWithTag("PlayerController").transform.localPosition.y + 2.0f,-3),Quaternion.identity);
			// After frame 130 it restores time, player movement and follow speed, and shows the
			// count. The sequence lasts about 131 frames.
			if (potionRefillAnimationCounter>130)
			{
				potionRefillAnimationCounter = 0;
				Time.timeScale = 1;
				PlayerScript.SetPlayerMovement(true);
				ShowPotionsRemain();
				mode = 0;
				speed = 6;
			}
		}
		if (mode == 1 && (PlayerScript.AllowPlayerControl))
		{
			attackCounter++;
			speed = 36;
			transform.LookAt(new Vector3(enemyTargetPos.x,enemyTargetPos.y,0));
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
			rot = transform.localRotation; rot.x = 0; transform.localRotation = rot;
			rot = transform.localRotation; rot.y = 0; transform.localRotation = rot;
			rot = transform.localRotation; rot.z = 0; transform.localRotation = rot;

			// On the first frame it spawns one slash here and three more from BirdSlashEffect,
			// 0.07 s apart, making four in all.
			if (attackCounter == 1)
			{
				Instantiate(helperBirdSlashObj,new Vector3(transform.position.x,transform.position.y,transform.position.z),Quaternion.identity);
				MainGameScript.QueSound("SndBatHit");
				StartCoroutine(BirdSlashEffect());
			}
			// After 65 frames it restores the default name, tag and box size and returns to
			// following.
			if (attackCounter > 65)
			{
				speed = 6;
				mode = 0;
				attackCounter = 0;
				gameObject.name = "HelperBird";
				gameObject.tag = "Untagged";
				((BoxCollider) GetComponent(typeof(BoxCollider))).size = birdColliderDefault;
			}
			// On frames 10 to 62 the bird takes the WhipHitBox name and tag on layer 11 with a
			// 1×1×10 box, so code matching that name or tag sees it as a hit.
			if (attackCounter > 9)
			if (attackCounter < 63)
			{
				gameObject.layer = 11;
				gameObject.name = "WhipHitBox";
				gameObject.tag = "WhipHitBox";
				((BoxCollider) GetComponent(typeof(BoxCollider))).size = new Vector3(1,1,10);
			}
			// Switching the collider off and on again makes trigger contacts start afresh with the
			// new name and size.
			if (attackCounter == 10) GetComponent<Collider>().enabled = false;
			if (attackCounter == 11) GetComponent<Collider>().enabled = true;
			if (!birdIsEating)
			if (enemyTargetPos.x > transform.position.x) { rot = transform.rotation; rot.y = 0; transform.rotation = rot; } else { rot = transform.rotation; rot.y = 180; transform.rotation = rot; }
		}

		if (mode == 0 && PlayerScript.AllowPlayerControl && !PlayerScript.gamePaused && !PlayerScript.subMenuVisible && PlayerScript.okToUpdateBird)
		{
			prevXPos = transform.position.x;
			if ((Mathf.Abs(TargetPos.x) - Mathf.Abs(transform.position.x)) >= -0.01f || (Mathf.Abs(TargetPos.x) + Mathf.Abs(transform.position.x)) <= -0.01f)
			 if ((Mathf.Abs(TargetPos.y) - Mathf.Abs(transform.position.y)) >= -0.01f || (Mathf.Abs(TargetPos.y) + Mathf.Abs(transform.position.y)) <= -0.01f)
			 {
				centerx = transform.position.x;
				centery = transform.position.y;
				centerz = transform.position.z;
			 }

			// Aims 2 units ahead on the side the player faces (direction 2 gives -2) and 3 above
			// the sprite.
			transform.LookAt(new Vector3(PlayerScript._PlayerDirection != 2 ? GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x + 2 : GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x - 2,GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y + 3,0));
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
			rot = transform.localRotation; rot.x = 0; transform.localRotation = rot;
			rot = transform.localRotation; rot.y = 0; transform.localRotation = rot;
			rot = transform.localRotation; rot.z = 0; transform.localRotation = rot;
			if (!birdIsEating) if (prevXPos < transform.position.x) { rot = transform.rotation; rot.y = 0; transform.rotation = rot; } else { rot = transform.rotation; rot.y = 180; transform.rotation = rot; }
		}
		//-------------------
		if (inWater && mode == 0)
		if (!PlayerScript.gamePaused)
		if (!PlayerScript.subMenuVisible)
		{
			float raisedY;
			raisedY = transform.position.y + 0.2f;
			Vector3 raisedPos;
			raisedPos = transform.position;
			raisedPos.y = raisedY;
			transform.position = raisedPos;
		}
		//-------------------
		inWaterCorrectionCounter++;
		// OnTriggerStay sets inWater again only while the player is in water, so this reset ends
		// the lift once contact is no longer reported that way.
		if (inWaterCorrectionCounter > 200)
		{
			inWaterCorrectionCounter = 0;
			inWater = false;
		}
		//-------------------
		detectBirdInWaterOnStartCounter++;
		if (detectBirdInWaterOnStartCounter < 225)
		if (inWater)
		{
			float up;
			up = transform.position.y + 0.75f;
			Vector3 up2;
			up2 = transform.position;
			up2.y = up;
			transform.position = up2;
		}
		//--------------------
		localPotionRemainObj.SendMessage("UpdateLocationX",transform.position.x);
		localPotionRemainObj.SendMessage("UpdateLocationY",transform.position.y);
		//--------------------
		if (mode == 3)
		{
			// Mode 3 is not gated by the pause or control flags and moves at 32 per unscaled
			// second.
			transform.LookAt(new Vector3(379.8f,-60.3f,11.0f));
			transform.Translate(Vector3.forward * (32) * Time.unscaledDeltaTime);
			rot = transform.localRotation; rot.x = 0; transform.localRotation = rot;
			rot = transform.localRotation; rot.y = 0; transform.localRotation = rot;
			rot = transform.localRotation; rot.z = 0; transform.localRotation = rot;
			// Arrival means rounded x is 379 or 380 and rounded y is -60. The guard on 0 starts
			// the counter once, and it then counts to 70 before mode 4.
			if (Mathf.Round(transform.position.x) == 379 || Mathf.Round(transform.position.x) == 380)
			if (Mathf.Round(transform.position.y) == -60 && sitOnStatueCounter == 0) sitOnStatueCounter++;
			if (sitOnStatueCounter > 0) 
			{
				sitOnStatueCounter++;
				if (sitOnStatueCounter >= 70)
				{
					// Mode 4 is skipped by the hover and follow blocks. It starts the stone
					// coroutine on the object tagged LargeKulkulkan and plays two chirps.
					mode = 4;
					anim.Play("BirdSitOnStatueIdle");
					StartCoroutine(((LargeKScript) GameObject.FindGameObjectWithTag("LargeKulkulkan").GetComponent<LargeKScript>()).StartBirdTurnToStoneAnim());
					StartCoroutine(TwoChirps());
				}
			}
		}
		//--------------
		if (mode == 4)
		{
			// Mode 4 and stone use local z -0.5. Every other mode is forced to -11, which
			// overrides the -3 set by the hover.
			pos = transform.localPosition; pos.z = -0.5f; transform.localPosition = pos;
		}
		else
		{
			pos = transform.localPosition; pos.z = -11; transform.localPosition = pos;
		}
		//--------------
		if (isStone)
		{
			pos = transform.localPosition; pos.z = -0.5f; transform.localPosition = pos;
		}
	}

	/// <summary>
	/// Sets isStone, which Update then uses to keep the shared update flag off and z at -0.5.
	/// </summary>
	public virtual void SetTurnToStone()
	{
		Quaternion rot = transform.rotation; rot.y = 180; transform.rotation = rot;
		Vector3 pos = transform.position; pos.z = -0.54f; transform.position = pos;
		anim.Play("BirdTurnToStone");
		isStone = true;
	}

	/// <summary>
	/// The second chirp comes 0.25 scaled seconds later.
	/// </summary>
	public virtual IEnumerator TwoChirps()
	{
		MainGameScript.QueSound("SndBirdTweet1");
		yield return new WaitForSeconds(0.25f);
		MainGameScript.QueSound("SndBirdTweet1");
	}

	/// <summary>
	/// Each slash spawns at the bird's position at that moment, so the slashes trail the dash.
	/// </summary>
	public virtual IEnumerator BirdSlashEffect()
	{
		yield return new WaitForSeconds(0.07f);
		Instantiate(helperBirdSlashObj,new Vector3(transform.position.x,transform.position.y,transform.position.z),Quaternion.identity);
		yield return new WaitForSeconds(0.07f);
		Instantiate(helperBirdSlashObj,new Vector3(transform.position.x,transform.position.y,transform.position.z),Quaternion.identity);
		yield return new WaitForSeconds(0.07f);
		Instantiate(helperBirdSlashObj,new Vector3(transform.position.x,transform.position.y,transform.position.z),Quaternion.identity);
	}

	/// <summary>
	/// Spawns an item 2 above the bird and disables its TimedDestroyScript so its timer does not
	/// remove it. It then runs the fall script's upgrade animation; animType 1 or 2 picks sprite 30
	/// or 31.
	/// </summary>
	public virtual void ReceivedUpgradeAfterEatingAnim(int animType)
	{
		Debug.Log("ReceivedUpgradeAfterEatingAnim()");
		GameObject localPotionObj = null;
		localPotionObj = (GameObject) Instantiate(miscItemObj,new Vector3(transform.localPosition.x,transform.localPosition.y + 2.0f,-3),Quaternion.identity);
		((TimedDestroyScript) localPotionObj.GetComponent<TimedDestroyScript>()).enabled = false;
		StartCoroutine(((HelpBirdPotionFallScript) localPotionObj.GetComponent<HelpBirdPotionFallScript>()).SetUpgradeReceivedAnim(1));
		tk2dSprite spriteObj = null;
		spriteObj = (tk2dSprite) localPotionObj.GetComponent(typeof(tk2dSprite));
		if (animType == 1) spriteObj.SetSprite("HUD_ICONS2-3/30");
		if (animType == 2) spriteObj.SetSprite("HUD_ICONS2-3/31");
	}

	/// <summary>
	/// Counts slots 1 to 10 of subMenuInventory, skipping slot 0. Types 18 and 21 count 1 and type
	/// 19 counts 2. Example: slots holding 19 and 18 give 3.
	/// </summary>
	public virtual void ShowPotionsRemain()
	{
		int i;
		i = 0;
		int potionCount;
		potionCount = 0;
		potionCount = 0;
		i = 1;
		while (i < 11)
		{
			if (PlayerScript.subMenuInventory[i] == 19 || PlayerScript.subMenuInventory[i] == 21 || PlayerScript.subMenuInventory[i] == 18)
			{
				potionCount++;
				if (PlayerScript.subMenuInventory[i] == 19) potionCount = potionCount + 1;
			}
			i++;
		}
		if (potionCount == 0) Debug.Log("--------- NO MORE POTIONS LEFT");
		Debug.Log($"-- > ShowPotionsRemain() : {potionCount}");
		localPotionRemainObj.SendMessage("ShowPotionRemain",potionCount);
	}

	/// <summary>
	/// Chirps and enters mode 3, where Update flies the bird to a fixed point.
	/// </summary>
	public virtual void SetForceLand()
	{
		Debug.Log("SetForceLand() : Started....");
		MainGameScript.QueSound("SndBirdTweet2");
		mode = 3;
		Vector3 TargetPos;
		TargetPos = new Vector3();
		TargetPos = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position;
		TargetPos.x = TargetPos.x + 4;
		TargetPos.y = -62.3f;
	}

	public virtual void SetBirdIsEating(bool tmp) => birdIsEating = tmp;

	public virtual bool GetBirdIsEating() => birdIsEating;

	/// <summary>
	/// The attack uses PlayerScript's static upgrade flag and is blocked during refill. With
	/// several enemies in range, the last one reported in the frame sets the target.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.tag == "PlayerSurroundingCollider")
		{
			centerx = transform.position.x;
			centery = transform.position.y;
			centerz = transform.position.z;
		}
		if (PlayerScript.hasAttackUpgrade && PlayerScript.okToUpdateBird && mode != 2)
		if (other.name == "BatSprite" || other.name == "RatSprite" || other.name == "SpiderFallingPrefab(Clone)" || other.name == "SpiderWalkingSprite" || other.name == "ScorpionSprite" || other.name == "beeSprite" || other.name == "IdleSnakePrefab(Clone)" || other.name == "enemyBeetlePrefab(Clone)")
		{
			enemyTargetPos = other.transform.position;
			mode = 1;
		}
		if (other.tag == "WaterCollider") if (PlayerScript._isInWater) inWater = true;
	}

	/// <summary>
	/// Once okToUpdate is set, leaving the player's surrounding collider returns the bird to mode 0
	/// from any mode except 2, including attack and landing.
	/// </summary>
	public virtual void OnTriggerExit(Collider other)
	{
		if (okToUpdate)
		if (other.tag == "PlayerSurroundingCollider") if (mode != 2)
		{
			mode = 0;
			Debug.Log("Bird - leave");
		}
		if (other.tag == "WaterCollider") inWater = false;
	}

	/// <summary>
	/// anim is assigned only here; mode 3 and SetTurnToStone use it.
	/// </summary>
	public virtual void Main() => anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
}
