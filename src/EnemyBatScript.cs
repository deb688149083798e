/*
 * Runs a bat enemy that wakes when it enters the "FocusPlane" trigger and destroys itself when it
 * leaves. While awake, Update calls batMoving, which wanders between random points within 8 units
 * of the spawn origin until the player controller comes within 9 units on both axes, then flies at
 * the player sprite for a counted window. OnTriggerEnter takes health from batObj on weapon or
 * player contact, uses allowHit so overlapping triggers count once, and hands off to
 * UpdatebatHealth; at zero health the bat is flagged dead and BatDied drops loot and asks a parent
 * to remove it. Red bats start at maxhealth and drop flames every three seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class EnemyBatScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim;
	public bool inFocus;
	public Transform bat;
	public Transform HitCubeParticle;
	public int i;
	public batState batObj;
	public int maxhealth;
	public float prevXPos;
	public GameObject smallItem;
	public GameObject whitePoofPrefab;
	/// <summary>
	/// 0 means idle. CheckForPlayerCollision sets it to 1, batMoving then adds one per moving
	/// frame, homing stops past 400, and the counter resets to 0 past 650.
	/// </summary>
	public int batTwichCounter;
	public bool homingModeEnabled;
	/// <summary>
	/// Cleared by each accepted hit and set again 0.3 seconds later by UpdatebatHealth if the bat
	/// survives.
	/// </summary>
	private bool allowHit;
	/// <summary>
	/// Start of the current flame interval; Start moves it TimeOffset seconds earlier, so with
	/// TimeOffset 1 the first flames come after 2 seconds instead of 3.
	/// </summary>
	public float tt;
	public float elapsed;
	public float TimeOffset;
	public GameObject smallFlameObj;
	public Vector3 OriginalPosition;
	public bool shotYN;
	public int shotObjType;
	public int direction;
	public GameObject EnemyHitParticle;
	public float roundTimeLeft;
	public string ParticleColor;
	public void Start ()
	{
		OriginalPosition = transform.position;
		tt = Time.time - TimeOffset;
		allowHit = true;
		homingModeEnabled = false;
		prevXPos = 0;
		batObj.OriginX = bat.transform.position.x;
		batObj.OriginY = bat.transform.position.y;
		// True so that the first batMoving call picks a random target at once.
		batObj.didFindTarget = true;
		inFocus = false;
		// The wander target is the transform of an empty GameObject created here and moved by
		// batMoving.
		batObj.TargetPos =  new GameObject().transform;
		batObj.speed = 4.0f;
		batObj.isMoving = true;
		((BoxCollider)bat.GetComponent(typeof(BoxCollider))).size = new Vector3(0.15f, 0.25f, 6);
		batTwichCounter = 0;
		// Non-red bats start at 0, so the first accepted hit drops health to -1 and
		// UpdatebatHealth kills them.
		if (ParticleColor == "red") {
			batObj.health = maxhealth;	
		} else {
			batObj.health = 0;	
		}
	}

	public void FixedUpdate ()
	{
		// Only red bats drop flames, and the interval is not checked while the time scale is 0.1
		// or lower.
		if ( ParticleColor == "red" && !( Time.timeScale <= 0.1f ) )
		{
			roundTimeLeft = Time.time - tt;
			// Once 3 seconds have passed since tt, the interval restarts and a flame pair is
			// dropped.
			if( !(roundTimeLeft < 3) ){
				tt = Time.time;
				roundTimeLeft = 0;
				StartCoroutine(DropFlame());
			}
		}
	}
	
	public void Update ()
	{
		if(inFocus == true && PlayerScript.AllowPlayerControl == true && !( Time.timeScale <= 0.1f ) ){
			if(batObj.isMoving == true)batMoving();
			if(batObj.isDead == true)BatDied();
			// Keeps the bat at depth -2 every active frame.
			transform.position = new Vector3(transform.position.x, transform.position.y, -2);
		}
	}

	public IEnumerator DropFlame ()
	{
		if (ParticleColor == "red") {
			// Two flames 0.2 seconds apart, each placed at the bat's position at that moment.
			Instantiate(smallFlameObj, new Vector3(transform.position.x, transform.position.y, transform.position.z ), Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
			Instantiate(smallFlameObj, new Vector3(transform.position.x, transform.position.y, transform.position.z ), Quaternion.identity);
			yield return new WaitForSeconds(3);
		}
	}

	public void batMoving ()
	{
		// The x before this frame's move, compared at the end to pick the facing.
		prevXPos = bat.transform.position.x;
		// The counter only advances after CheckForPlayerCollision has started it.
		if(batTwichCounter > 0)batTwichCounter++;
		if(batTwichCounter > 400) homingModeEnabled = false;
		if(batTwichCounter > 650) { batTwichCounter = 0; homingModeEnabled = false; }
		if(homingModeEnabled == false){
			CheckForPlayerCollision();
			//home in peramiters
			if(Mathf.Abs(batObj.TargetPos.transform.position.x - bat.transform.position.x) <= 0.01f){
				if(Mathf.Abs(batObj.TargetPos.transform.position.y - bat.transform.position.y) <= 0.01f) batObj.didFindTarget = true;
			}			
			//set position
			if(batObj.didFindTarget == true){
				// New target within 8 units of the origin on each axis; OriginX 10 gives an x
				// between 2 and 18.
				float num = Random.Range(batObj.OriginX - 8, batObj.OriginX + 8);
				batObj.TargetPos.transform.position = new Vector3(num , batObj.TargetPos.transform.position.y, batObj.TargetPos.transform.position.z);
				float num2 = Random.Range(batObj.OriginY - 8, batObj.OriginY + 8);
				batObj.TargetPos.transform.position = new Vector3(batObj.TargetPos.transform.position.x , num2, batObj.TargetPos.transform.position.z);
				batObj.didFindTarget = false;
			}
			// MoveTowards stops exactly on the target, so the 0.01 check above then fires and a
			// new target is chosen.
			bat.transform.position = Vector3.MoveTowards(transform.position, batObj.TargetPos.position, batObj.speed*Time.deltaTime);
		}
		else{
			// Homing: face the player sprite and move forward along that facing at batObj.speed.
			bat.transform.LookAt(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position);
			bat.transform.Translate(Vector3.forward*batObj.speed*Time.deltaTime);
			// Nudges 0.04 per frame down when 0.5 or more above the player, otherwise up, so it
			// hovers around half a unit above.
			if(bat.transform.position.y - GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y >= 0.5f){
				bat.transform.position = bat.transform.position = new Vector3(bat.transform.position.x , bat.transform.position.y - 0.04f, bat.transform.position.z);
			}
			else {
				bat.transform.position = bat.transform.position = new Vector3(bat.transform.position.x , bat.transform.position.y + 0.04f, bat.transform.position.z);
			}
		}
		//flip orientation depending on path
		Quaternion batRotation = bat.transform.rotation;
		batRotation.x = 0;
		batRotation.y = 0;
		batRotation.z = 0;
		bat.transform.rotation = batRotation;
		batRotation = bat.transform.rotation;
		// Facing comes from comparing the x recorded before the move with the x after it.
		if(prevXPos <= bat.transform.position.x){
			batRotation.y = 180;
		}
		else batRotation.y = 0;
		bat.transform.rotation = batRotation;

	}
	//on player collision think tank
	public void CheckForPlayerCollision ()
	{
		// No new homing while the counter is 400 or above, so between 400 and 650 the bat keeps
		// wandering.
		if(batTwichCounter < 400 ){
			// Distances compare the coordinates, so only positions within 9 units on both axes count
			// as close.
			if(Mathf.Abs(bat.transform.position.x - GameObject.FindGameObjectWithTag("PlayerController").transform.position.x) < 9 ){
				if(Mathf.Abs(bat.transform.position.y - GameObject.FindGameObjectWithTag("PlayerController").transform.position.y) < 9 ){
					homingModeEnabled = true;
					batTwichCounter = 1;
				}
			}
		}
	}

	public void BatDied ()
	{
		// Runs from Update on each frame that isDead is set while the bat is active.
		MainGameScript.QueSound("SndBatHit");
		DropLoot();
		PlayerScript.BatKillCount++;
		// Unlocks the achievement only when the kill count reaches exactly 25.
		if(PlayerScript.BatKillCount == 25)Steam_Events.UnlockAchive ("I_AM_BATMAN"); 
		SendMessageUpwards("RemoveObject");
	}

	public IEnumerator UpdatebatHealth ()
	{
		// At zero or below, the collider is disabled so no more triggers arrive, and the bat stops
		// moving and is marked dead; allowHit stays false.
		if(batObj.health <= 0){
			ShowHitParticles();
			bat.GetComponent<Collider>().enabled = false;
			batObj.isDead = true;
			batObj.isMoving = false;
		}
		else{
			// The shake runs about 0.66 seconds, so hits are allowed again at 0.3 seconds while
			// the bat is still stopped.
			StartCoroutine(shake());
			yield return new WaitForSeconds(0.3f);
			allowHit = true;
		}
	}

	public void DropLoot ()
	{
		int randNum;
		// The integer range excludes 5, so only 3 or 4 drop an item, a 2 in 5 chance.
		randNum = Random.Range(0, 5);
		if(randNum > 2) Instantiate(smallItem, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
	}
			
	public IEnumerator shake ()
	{
		batObj.isMoving = false;
		// Four passes of 0.2 left and back, 0.02 seconds each, then a 0.5 second pause before
		// movement resumes.
		for (int i = 0; i <= 3; i++)
		{
			transform.position = transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
			yield return new WaitForSeconds(0.02f);
			transform.position = transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z); 
			yield return new WaitForSeconds(0.02f);
		}
		yield return new WaitForSeconds(0.5f);
		batObj.isMoving = true;
	}

	public void ShowHitParticles ()
	{
		GameObject tempParticle = null;
		float shotXOffset;
		float shotYOffset;
		shotXOffset = Random.Range(0.1f, 0.23f);
		shotYOffset = Random.Range(0.0f, 0.22f);
		//create dissipation poof
		Instantiate(whitePoofPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		//shot targeter
		if(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x < bat.transform.position.x){
			direction = 2;
			tempParticle = (GameObject)Instantiate(EnemyHitParticle, new Vector3(transform.position.x - 0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity );
		}else {
			direction = 1;
			tempParticle = (GameObject)Instantiate(EnemyHitParticle, new Vector3(transform.position.x + 0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity );
		}
		//send particle values to instanciated particle
		tk2dSprite hitSprite = tempParticle.GetComponentInChildren<tk2dSprite>();
		// Tinted grey, or orange for red bats.
		Color hitColor = hitSprite.color;
		hitColor.r = 0.5f;
		hitColor.g = 0.5f;
		hitColor.b = 0.5f;
		hitSprite.color = hitColor;
		if(ParticleColor == "red"){
			hitColor = hitSprite.color;
			hitColor.r = 1.0f;
			hitColor.g = 0.5f;
			hitColor.b = 0.0f;
			hitSprite.color = hitColor;
		}
		// The particle gets its settings by message name; shotObjType sets both its texture and
		// its shot type.
		tempParticle.SendMessage("SetXoffset", shotXOffset);
		tempParticle.SendMessage("SetYoffset", shotYOffset);
		tempParticle.SendMessage("SetTexture", shotObjType);
		tempParticle.SendMessage("SetDirection", direction);
		tempParticle.SendMessage("SetShotType", shotObjType);
		tempParticle.SendMessage("SetGravity", true);
	}

	public void OnTriggerEnter (Collider other)
	{
		if(other.tag == "FocusPlane") inFocus = true;
		// Each accepted weapon hit spawns four particle bursts, sets the stun counter and takes
		// one health.
		if(other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb") {
			if(allowHit == true){
				ShowHitParticles();
				ShowHitParticles();
				ShowHitParticles();
				ShowHitParticles();
				batObj.stunnedCounter = 14;
				batObj.health = batObj.health - 1;
				allowHit = false;
				MainGameScript.QueSound("EnemyHit");
				StartCoroutine(UpdatebatHealth ());
			}
		}
		if(other.tag == "PlayerSprite" ) {
			if(allowHit == true){
				// Touching the player calls ChangePlayerHealth(1) and also costs the bat one
				// health.
				PlayerScript.ChangePlayerHealth(1);
				batObj.health = batObj.health - 1;
				allowHit = false;
				StartCoroutine(UpdatebatHealth ());
			}
		}
		// Water contact lifts the bat 0.4.
		if( other.tag == "WaterCollider" ) transform.position = transform.position =  new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z);
		// While in focus and with no camera move under way, bezels push the bat back inward by 0.5
		// horizontally or 0.25 vertically.
		if((other.tag == "LeftBezel" && inFocus == true && PlayerScript._CameraMoveInProgress == false)) transform.position = transform.position =  new Vector3(transform.position.x + 0.5f, transform.position.y, transform.position.z);
		if((other.tag == "RightBezel" && inFocus == true && PlayerScript._CameraMoveInProgress == false)) transform.position = transform.position =  new Vector3(transform.position.x - 0.5f, transform.position.y, transform.position.z);
		if((other.tag == "TopBezel" && inFocus == true && PlayerScript._CameraMoveInProgress == false)) transform.position = transform.position =  new Vector3(transform.position.x, transform.position.y - 0.25f, transform.position.z);
		if((other.tag == "BottomBezel" && inFocus == true && PlayerScript._CameraMoveInProgress == false)) transform.position = transform.position =  new Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z);
	}
		
	public void OnTriggerExit (Collider other)
	{
		if(other.tag == "FocusPlane") { 
			inFocus = false;	
			// Leaving the focus plane destroys the bat outright.
			Destroy(this.gameObject);
		}
	}

	public void Main ()
	{
		anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}
}
