/*
 * Drives one bee from spawn to removal, with BeeState holding the flags and target data that the
 * methods share. Each frame, Update reads isAppearing, isMoving and isDead to start
 * BeeAppearingSeq once, run BeeMoving while in focus, or run BeeDied. BeeAppearingSeq plays a poof
 * for half a second, lets the bee move, and removes it 20 seconds later. While moving, the bee
 * wanders between random targets around its spawn point until the player comes in range, then
 * flies straight at the player. Hits in OnTriggerStay lower health, and UpdateBeeHealth turns
 * empty health into isDead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BeeState
{
	public bool isAppearing;
	public bool isMoving;
	public bool isDead;
	public int stunnedCounter;
	public int direction;
	public int health;
	public int scoreAward;
	
	public string targetTag;
	public float speed;
	public bool didFindTarget;
	public float OriginX;
	public float OriginY;
	public Transform TargetPos;
	
	/// <summary>
	/// These are starting values only; BeeScript.Start sets isAppearing again and fills in speed,
	/// origin and target.
	/// </summary>
	public BeeState()
	{
		isAppearing = true;
		health = 2;
		scoreAward = 150;
	}
}

[Serializable]
public class BeeScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim;
	
	public Transform bee;
	
	public int i;
	
	public BeeState beeObj;
	
	public int awardPoints;
	public int maxhealth;
	public bool inFocus;
	
	public float prevXPos;
	
	/// <summary>
	/// Counts moving frames between vertical twitches; beeTwichMax sets the interval.
	/// </summary>
	int beeTwichCounter;
	int beeTwichMax;
	/// <summary>
	/// Set by CheckForPlayerCollision, and nothing in this class clears it, so homing lasts for the
	/// rest of the bee's life.
	/// </summary>
	bool homingModeEnabled;
	/// <summary>
	/// Ensures BeeAppearingSeq is started only once even though isAppearing stays true for several
	/// frames.
	/// </summary>
	bool appearingSeqStarted;
	
	public bool shotYN;
	public int shotObjType;
	public int direction;
	
	public GameObject EnemyHitParticle;
	
	public float roundTimeLeft;
	
	public string ParticleColor;
	
	public GameObject whitePoofPrefab;
	
	public virtual void Start()
	{
		prevXPos = 0;
		homingModeEnabled = false;
		// The spawn point is kept so that later wander targets stay inside a fixed box around
		// where the bee appeared.
		beeObj.OriginX = bee.transform.position.x;
		beeObj.OriginY = bee.transform.position.y;
		beeObj.didFindTarget = true;
		inFocus = false;
		// An empty GameObject serves only as a position holder; didFindTarget being true makes the
		// first moving frame pick a fresh target.
		beeObj.TargetPos = new GameObject().transform;
		beeObj.speed = 8;
		beeObj.isAppearing = true;
		beeObj.isMoving = false;
		((BoxCollider)bee.GetComponent(typeof(BoxCollider))).size = new Vector3(0.15f, 0.15f, 6f);
		
		beeTwichCounter = 0;
		beeTwichMax = 10;
	}
	
	public virtual void Update()
	{
		// Skips all per-frame work when time runs at 10% speed or slower, including a timeScale of
		// 0.
		if (Time.timeScale <= 0.1f)
			return;
		
		// Stays true for 0.5 s after spawn, until BeeAppearingSeq clears it; the coroutine is
		// started once and later frames wait for it.
		if (beeObj.isAppearing && !appearingSeqStarted)
		{
			appearingSeqStarted = true;
			StartCoroutine(BeeAppearingSeq());
		}
		if (beeObj.isMoving && inFocus)
			BeeMoving();
		if (beeObj.isDead)
			BeeDied();
		
		// Resets z to -2 every frame, undoing any depth change from moves such as the homing
		// translate.
		var ownTransform = transform;
		var ownPos = ownTransform.position;
		var fixedZ = -2f;
		ownPos.z = fixedZ;
		transform.position = ownPos;
		
		// Dropping focus during a camera move halts BeeMoving, and OnTriggerStay will not restore
		// focus until the move ends.
		if (PlayerScript._CameraMoveInProgress)
			inFocus = false;
	}
	
	public virtual void BeeMoving()
	{
		if (!anim.IsPlaying("BeeAnim"))
			anim.Play("BeeAnim");
		
		// Taken before this frame's moves so the end of the method can tell which way the bee
		// went.
		prevXPos = bee.transform.position.x;
		
		// Every 10th moving frame the bee jumps up or down by a random amount of up to 0.3.
		beeTwichCounter++;
		if (beeTwichCounter >= beeTwichMax)
		{
			beeTwichCounter = 0;
			var twitchTransform = bee.transform;
			var twitchPos = twitchTransform.position;
			var twitchY = twitchTransform.position.y + UnityEngine.Random.Range(-0.3f, 0.3f);
			twitchPos.y = twitchY;
			bee.transform.position = twitchPos;
		}
		
		if (!homingModeEnabled)
		{
			CheckForPlayerCollision();
			
			// Compares the x and y offsets to the target within a 0.01 margin to decide whether the
			// current target counts as reached.
			if (Mathf.Abs(beeObj.TargetPos.transform.position.x - bee.transform.position.x) <= 0.01f)
			{
				if (Mathf.Abs(beeObj.TargetPos.transform.position.y - bee.transform.position.y) <= 0.01f)
					beeObj.didFindTarget = true;
			}
			
			if (beeObj.didFindTarget)
			{
				// With an origin of (0, 0), the new target lands in x from -7 to 7 and y from -3
				// to 4.
				var newTargetX = UnityEngine.Random.Range(beeObj.OriginX - 7, beeObj.OriginX + 7);
				var targetTransformX = beeObj.TargetPos.transform;
				var targetPosX = targetTransformX.position;
				targetPosX.x = newTargetX;
				beeObj.TargetPos.transform.position = targetPosX;
				var newTargetY = UnityEngine.Random.Range(beeObj.OriginY - 3, beeObj.OriginY + 4);
				var targetTransformY = beeObj.TargetPos.transform;
				var targetPosY = targetTransformY.position;
				targetPosY.y = newTargetY;
				beeObj.TargetPos.transform.position = targetPosY;
				beeObj.didFindTarget = false;
			}
			
			// MoveTowards moves at most speed × deltaTime, about 0.13 units per frame at 60 fps,
			// and stops exactly on the target, so the 0.01 check above is eventually met.
			bee.transform.position = Vector3.MoveTowards(transform.position, beeObj.TargetPos.position, beeObj.speed * UnityEngine.Time.deltaTime);
		}
		else
		{
			// Homing turns toward the PlayerSprite and moves forward along the bee's own facing at
			// the same speed.
			bee.transform.LookAt(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position);
			bee.transform.Translate(Vector3.forward * beeObj.speed * UnityEngine.Time.deltaTime);
		}
		
		int zeroX = 0;
		var rotTransformX = bee.transform;
		var rotX = rotTransformX.rotation;
		var rotXValue = zeroX;
		rotX.x = rotXValue;
		rotTransformX.rotation = rotX;
		
		int zeroY = 0;
		var rotTransformY = bee.transform;
		var rotY = rotTransformY.rotation;
		var rotYValue = zeroY;
		rotY.y = rotYValue;
		rotTransformY.rotation = rotY;
		
		int zeroZ = 0;
		var rotTransformZ = bee.transform;
		var rotZ = rotTransformZ.rotation;
		var rotZValue = zeroZ;
		rotZ.z = rotZValue;
		rotTransformZ.rotation = rotZ;
		
		// A rightward x change since the frame began picks one facing; no change or a leftward
		// move picks the other.
		if (prevXPos < bee.transform.position.x)
		{
			int facingRight = 0;
			var faceTransform = bee.transform;
			var faceRot = faceTransform.rotation;
			var faceValue = facingRight;
			faceRot.y = faceValue;
			faceTransform.rotation = faceRot;
		}
		else
		{
			int facingLeft = 180;
			var flipTransform = bee.transform;
			var flipRot = flipTransform.rotation;
			var flipValue = facingLeft;
			flipRot.y = flipValue;
			flipTransform.rotation = flipRot;
		}
	}
	
	/// <summary>
	/// Each call spawns a white poof plus one hit particle 0.75 units to the side away from the
	/// player and 0.5 up, with direction 2 when the player is to the left and 1 otherwise.
	/// </summary>
	public virtual void ShowHitParticles()
	{
		GameObject particles = null;
		float partXoffset;
		float partYoffset;
		partXoffset = UnityEngine.Random.Range(0.1f, 0.23f);
		partYoffset = UnityEngine.Random.Range(0f, 0.22f);
		
		Instantiate(whitePoofPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		
		if (GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x < transform.position.x)
		{
			direction = 2;
			particles = Instantiate(EnemyHitParticle, new Vector3(transform.position.x - 0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
		}
		else
		{
			direction = 1;
			particles = Instantiate(EnemyHitParticle, new Vector3(transform.position.x + 0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
		}
		
		// The particle is tinted grey by default, or a yellow-orange when ParticleColor is
		// "yellow".
		var greyRed = 0.5f;
		var colorRed = particles.GetComponentInChildren<tk2dSprite>().color;
		var redValue = greyRed;
		colorRed.r = redValue;
		particles.GetComponentInChildren<tk2dSprite>().color = colorRed;
		var greyGreen = 0.5f;
		var colorGreen = particles.GetComponentInChildren<tk2dSprite>().color;
		var greenValue = greyGreen;
		colorGreen.g = greenValue;
		particles.GetComponentInChildren<tk2dSprite>().color = colorGreen;
		var greyBlue = 0.5f;
		var colorBlue = particles.GetComponentInChildren<tk2dSprite>().color;
		var blueValue = greyBlue;
		colorBlue.b = blueValue;
		particles.GetComponentInChildren<tk2dSprite>().color = colorBlue;
		
		if (ParticleColor == "yellow")
		{
			var yellowRed = 1f;
			var yellowColorRed = particles.GetComponentInChildren<tk2dSprite>().color;
			var yellowRedValue = yellowRed;
			yellowColorRed.r = yellowRedValue;
			particles.GetComponentInChildren<tk2dSprite>().color = yellowColorRed;
			var yellowGreen = 0.7f;
			var yellowColorGreen = particles.GetComponentInChildren<tk2dSprite>().color;
			var yellowGreenValue = yellowGreen;
			yellowColorGreen.g = yellowGreenValue;
			particles.GetComponentInChildren<tk2dSprite>().color = yellowColorGreen;
			var yellowBlue = 0.3f;
			var yellowColorBlue = particles.GetComponentInChildren<tk2dSprite>().color;
			var yellowBlueValue = yellowBlue;
			yellowColorBlue.b = yellowBlueValue;
			particles.GetComponentInChildren<tk2dSprite>().color = yellowColorBlue;
		}
		
		// Random offsets, shotObjType (used as both texture and shot type) and direction reach the
		// particle's scripts through SendMessage.
		particles.SendMessage("SetXoffset", partXoffset);
		particles.SendMessage("SetYoffset", partYoffset);
		particles.SendMessage("SetTexture", shotObjType);
		particles.SendMessage("SetDirection", direction);
		particles.SendMessage("SetShotType", shotObjType);
		particles.SendMessage("SetGravity", true);
	}
	
	public virtual void CheckForPlayerCollision()
	{
		// Distance between the coordinates; within 9 units on both axes switches the bee to
		// homing.
		if ((Mathf.Abs(bee.transform.position.x - GameObject.FindGameObjectWithTag("PlayerController").transform.position.x) < 9))
		{
			if ((Mathf.Abs(bee.transform.position.y - GameObject.FindGameObjectWithTag("PlayerController").transform.position.y) < 9))
				homingModeEnabled = true;
		}
	}
	
	/// <summary>
	/// Facing is chosen from the player's side at spawn; the bee's total life is about 20.5 seconds
	/// unless it is killed earlier.
	/// </summary>
	public virtual IEnumerator BeeAppearingSeq()
	{
		if (bee.transform.position.x < GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x)
		{
			int facingRight = 0;
			var faceTransform = bee.transform;
			var faceRot = faceTransform.rotation;
			var faceValue = facingRight;
			faceRot.y = faceValue;
			faceTransform.rotation = faceRot;
		}
		else
		{
			int facingLeft = 180;
			var flipTransform = bee.transform;
			var flipRot = flipTransform.rotation;
			var flipValue = facingLeft;
			flipRot.y = flipValue;
			flipTransform.rotation = flipRot;
		}
		
		anim.Play("BeePoof");
		
		yield return new WaitForSeconds(0.5f);
		
		beeObj.isMoving = true;
		beeObj.isAppearing = false;
		
		yield return new WaitForSeconds(20);
		
		Instantiate(whitePoofPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		SendMessageUpwards("RemoveObject");
	}
	
	/// <summary>
	/// Update calls this while isDead is set.
	/// </summary>
	public virtual void BeeDied()
	{
		MainGameScript.QueSound("enemydeath");
		Instantiate(whitePoofPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		SendMessageUpwards("RemoveObject");
	}
	
	public virtual void UpdateBeeHealth()
	{
		// health starts at 2 and loses 1 per hit; death fires once it is used up.
		if (beeObj.health <= 0)
		{
			// Death shows six bursts. The field i is shared with the loop in OnTriggerStay, which
			// has already finished when this runs.
			for (i = 0; i <= 5; i++)
				ShowHitParticles();
			
			// Disabling the collider stops further trigger hits, and clearing isMoving stops
			// BeeMoving.
			bee.GetComponent<Collider>().enabled = false;
			beeObj.isDead = true;
			beeObj.isMoving = false;
		}
	}
	
	public virtual void OnTriggerStay(Collider other)
	{
		// OnTriggerStay fires on every physics step of overlap, so each step costs 1 health and
		// shows three bursts; starting from 2, the second step kills the bee.
		if (other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb")
		{
			for (i = 0; i <= 2; i++)
				ShowHitParticles();
			
			beeObj.stunnedCounter = 14;
			beeObj.health = beeObj.health - 1;
			
			MainGameScript.QueSound("EnemyHit");
			
			UpdateBeeHealth();
		}
		
		// Touching the player calls ChangePlayerHealth(1) and also costs the bee 1 health.
		if (other.tag == "PlayerSprite")
		{
			PlayerScript.ChangePlayerHealth(1);
			beeObj.health = beeObj.health - 1;
			
			UpdateBeeHealth();
		}
		
		if (other.tag == "FocusPlane" && !inFocus && !PlayerScript._CameraMoveInProgress)
			inFocus = true;
		
		// Water pushes the bee up 0.5 units per step of overlap.
		if (other.tag == "WaterCollider")
		{
			var waterTransform = transform;
			var waterPos = waterTransform.position;
			var waterY = waterTransform.position.y + 0.5f;
			waterPos.y = waterY;
			transform.position = waterPos;
		}
		
		// Bezels push the bee back on screen, 1 unit per step sideways and 0.5 vertically, only
		// while it is in focus and the camera is still.
		if (other.tag == "LeftBezel" && inFocus && !PlayerScript._CameraMoveInProgress)
		{
			var leftTransform = transform;
			var leftPos = leftTransform.position;
			var leftX = leftTransform.position.x + 1;
			leftPos.x = leftX;
			transform.position = leftPos;
		}
		
		if (other.tag == "RightBezel" && inFocus && !PlayerScript._CameraMoveInProgress)
		{
			var rightTransform = transform;
			var rightPos = rightTransform.position;
			var rightX = rightTransform.position.x - 1;
			rightPos.x = rightX;
			transform.position = rightPos;
		}
		
		if (other.tag == "TopBezel" && inFocus && !PlayerScript._CameraMoveInProgress)
		{
			var topTransform = transform;
			var topPos = topTransform.position;
			var topY = topTransform.position.y - 0.5f;
			topPos.y = topY;
			transform.position = topPos;
		}
		
		if (other.tag == "BottomBezel" && inFocus && !PlayerScript._CameraMoveInProgress)
		{
			var bottomTransform = transform;
			var bottomPos = bottomTransform.position;
			var bottomY = bottomTransform.position.y + 0.5f;
			bottomPos.y = bottomY;
			transform.position = bottomPos;
		}
	}
	
	/// <summary>
	/// Leaving the focus area destroys the bee at once instead of going through RemoveObject.
	/// </summary>
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = false;
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// Fetches the animator that BeeMoving and BeeAppearingSeq play their animations on.
	/// </summary>
	public virtual void Main()
	{
		anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}
}
