/*
 * Runs a one-time bird cutscene that a trigger collider starts. When the player enters it while
 * owning the bird, the bird is not eating, and a qualifying inventory item is held, OnTriggerEnter
 * freezes the player and sets animCounter to 1. Update then starts AnimBirdEatSeeds, which shows
 * the seed sprite and after 1.5 seconds sets birdIsMovingToTarget. Update flies the bird to the
 * seed each frame, snaps it into place and starts BirdEating. That coroutine plays the eating,
 * colour flash and statue effects, grants the upgrade, writes inventory and prefs, saves, and
 * finally clears the eating flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class StoreBirdActionColliderScript : MonoBehaviour {
	/// <summary>
	/// Step counter: 0 is idle, the trigger sets 1, and Update bumps it to 2 so the sequence starts
	/// only once. It is reset to 0 when the bird lands.
	/// </summary>
	public int animCounter;
	public bool animInProgress;
	/// <summary>
	/// Set by the trigger: 1 for the item in inventory slot 14, 2 for slot 15. It selects the seed
	/// sprite, the dialogue, the reward and the upgrade argument.
	/// </summary>
	public int animType;
	public GameObject magicSparkleObj;
	public Vector3 birdSeedSpritePos;
	public bool birdIsMovingToTarget;
	public int swoopToEatSeedsAnimationCounter;	
	public Vector3 TargetPos;
	public float speed;
	public float index;
	public GameObject relicStatueObj;	
	/// <summary>
	/// Static, so these sprite references are shared by every instance. BirdEating assigns them.
	/// </summary>
	[System.NonSerialized]public static tk2dSprite statueSprite;
	[System.NonSerialized]public static tk2dSprite birdSprite;
	public bool birdReachedSeed;

	/// <summary>
	/// Waits 3 seconds before resetting state and caching the seed holder position.
	/// AnimBirdEatSeeds places its sparkle at that cached position.
	/// </summary>
	IEnumerator Start () {
		yield return new WaitForSeconds(3);
		animInProgress = false;
		animCounter = 0;
		birdIsMovingToTarget = false;
		swoopToEatSeedsAnimationCounter = 0;
		birdSeedSpritePos = GameObject.FindGameObjectWithTag("BirdSeedHolderSprite").transform.position;		
	}

	void Update () {
		// Bumping the counter to 2 first keeps the next frame from starting a second coroutine.
		// Marking the bird as eating blocks new triggers even after animCounter later returns to
		// 0.
		if (animCounter == 1) {
			animCounter++;
			StartCoroutine(AnimBirdEatSeeds());
			GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").GetComponent<HelperBirdInGameScript>().SetBirdIsEating(true);
			BGMManagerScript.QueSong("StopSong");
		}
		if (birdIsMovingToTarget == true) {
			// Unscaled time keeps the flight moving even if Time.timeScale is zero.
			index += Time.unscaledDeltaTime;
			swoopToEatSeedsAnimationCounter = 1;
			if (swoopToEatSeedsAnimationCounter < 100) {	
				speed = 20;
				// The target is half a unit above the seed holder and is recomputed every frame,
				// so the bird follows the holder if it moves.
				TargetPos.x = GameObject.FindGameObjectWithTag("BirdSeedHolderSprite").transform.position.x;
				TargetPos.y = GameObject.FindGameObjectWithTag("BirdSeedHolderSprite").transform.position.y+0.5f;
				
				// The bird keeps flying while either axis is outside tolerance: 0.25 on x, 1.1 on
				// y. Example: target x 3.0 and bird x 2.8 differ by 0.2, so x counts as reached.
				if (Mathf.Abs(Mathf.Abs(TargetPos.x) - Mathf.Abs(GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.position.x)) > 0.25f || 
				Mathf.Abs(Mathf.Abs(TargetPos.y) - Mathf.Abs(GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.position.y)) > 1.1f) {	
					// The bird turns toward the target at z 0, then moves forward at speed 20 per
					// second.
					GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.LookAt(new Vector3(GameObject.FindGameObjectWithTag("BirdSeedHolderSprite").transform.position.x,
					GameObject.FindGameObjectWithTag("BirdSeedHolderSprite").transform.position.y+0.5f, 0));
					GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.Translate(Vector3.forward * speed * Time.unscaledDeltaTime);
				}
				else {
					birdReachedSeed = true;
				}				
				// Zeroes the x, y and z components of the local rotation one at a time, undoing
				// the tilt LookAt added.
				Quaternion birdRotation = GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.localRotation;
				birdRotation.x = 0;
				GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.localRotation = birdRotation;
				birdRotation = GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.localRotation;
				birdRotation.y = 0;
				GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.localRotation = birdRotation;
				birdRotation = GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.localRotation;
				birdRotation.z = 0;
				GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.localRotation = birdRotation;
				// The world rotation's y component becomes 180 when the seed is left of or level
				// with the bird, otherwise 0.
				if (GameObject.FindGameObjectWithTag("BirdSeedHolderSprite").transform.position.x <= GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.position.x) {
					Quaternion birdWorldRotation = GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.rotation;
					birdWorldRotation.y = 180;
					GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.rotation = birdWorldRotation;
				}
				else {
					Quaternion birdWorldRotation = GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.rotation;
					birdWorldRotation.y = 0;
					GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.rotation = birdWorldRotation;
				}
			}
			if (birdReachedSeed == true) {
				// Snaps the bird onto the holder's position, z included, then clears the flags and
				// starts the eating sequence exactly once.
				GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.position = GameObject.FindGameObjectWithTag("BirdSeedHolderSprite").transform.position;
				birdIsMovingToTarget = false;
				swoopToEatSeedsAnimationCounter = 0;
				animCounter = 0;					
				birdReachedSeed = false;
				StartCoroutine(BirdEating());							
			}
		}
	}

	public IEnumerator AnimBirdEatSeeds() {
		GameObject.Instantiate(magicSparkleObj, birdSeedSpritePos, Quaternion.identity);		
		MainGameScript.QueSound("SndBlockAppearing");
		// Only type 2 changes the seed holder's sprite, to id 11. Type 1 shows whatever sprite the
		// holder already has.
		if (animType == 2) {
			tk2dSprite seedSprite = null;
			seedSprite = (tk2dSprite)GameObject.FindGameObjectWithTag("BirdSeedHolderSprite").GetComponent(typeof(tk2dSprite));
			seedSprite.SetSprite(11);
		}
		GameObject.FindGameObjectWithTag("BirdSeedHolderSprite").GetComponent<Renderer>().enabled = true;					
		// The flight starts after 1.5 seconds, and the flap sound plays 0.25 seconds later.
		yield return new WaitForSeconds(1.5f);
		birdIsMovingToTarget = true;
		yield return new WaitForSeconds(0.25f);
		MainGameScript.QueSound("SndBirdFlap");		
	}
	/// <summary>
	/// Runs about 20 seconds in total. The bird's original colour is saved here and restored after
	/// each flash loop.
	/// </summary>
	public IEnumerator BirdEating() {
		int i = 0;
		float randX = 0;
		float origRandX = GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.position.x;
		GameObject go = null;
		Color origColor;
		birdSprite = (tk2dSprite)GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").GetComponent(typeof(tk2dSprite));
		origColor = birdSprite.color;
		StartCoroutine(GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").GetComponent<HelperBirdInGameScript>().TwoChirps());		
		// Eleven steps, 0.1 seconds apart. Even steps set rotation y to 180 and odd steps set it
		// to 0. Chirps play at the start and at step 7.
		for (i = 0; i <= 10; i++) {		
			if (i%2==1) {
				Quaternion birdRotation = GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.rotation;
				birdRotation.y = 0;
				GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.rotation = birdRotation;
			}
			else {
				Quaternion birdRotation = GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.rotation;
				birdRotation.y = 180;
				GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.rotation = birdRotation;
			}
			if (i == 7)
				StartCoroutine(GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").GetComponent<HelperBirdInGameScript>().TwoChirps());						
			// The jitter is always drawn around the starting x, within ±0.5, so the bird never
			// drifts cumulatively.
			randX = Random.Range(origRandX-0.5f, origRandX+0.5f);
			Vector3 birdPos = GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.position;
			birdPos.x = randX;
			GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.position = birdPos;
			yield return new WaitForSeconds(0.1f);
		}
		GameObject.FindGameObjectWithTag("BirdSeedHolderSprite").GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(2);
		MainGameScript.QueSound("SndGrowShrink");
		
		// Forty-three steps 0.05 seconds apart. Each step picks random r, g and b values and
		// raises the bird 0.05, about 2.15 units in total.
		for (i = 0; i <= 42; i++) {
			randX = Random.Range(0, 1f);
			Color birdColor = birdSprite.color;
			birdColor.r = randX;
			birdSprite.color = birdColor;
			randX = Random.Range(0, 1f);
			birdColor = birdSprite.color;
			birdColor.g = randX;
			birdSprite.color = birdColor;
			randX = Random.Range(0, 1f);
			birdColor = birdSprite.color;
			birdColor.b = randX;
			birdSprite.color = birdColor;
			float risenY = GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.position.y+0.05f;
			Vector3 birdPos = GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.position;
			birdPos.y = risenY;
			GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.position = birdPos;
			yield return new WaitForSeconds(0.05f);
		}
		birdSprite.color = origColor;
	
		// The statue spawns at the bird's position and is pulled to z -4.
		go = GameObject.Instantiate(relicStatueObj, GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").transform.position, Quaternion.identity);
		statueSprite = (tk2dSprite)go.GetComponent(typeof(tk2dSprite));
		Vector3 statuePos = go.transform.position;
		statuePos.z = -4;
		go.transform.position = statuePos;
		statueSprite.SetSprite(66);	
		MainGameScript.QueSound("SndIdolBossFistSmash");
		
		// Thirteen steps of +40 widen the x scale by 520. The shrink loop below subtracts the same
		// 520.
		for (i = 0; i <= 12; i++) {			
			float grownX = go.transform.localScale.x + 40;
			Vector3 statueScale = go.transform.localScale;
			statueScale.x = grownX;
			go.transform.localScale = statueScale;
			yield return new WaitForSeconds(0.02f);
		}
		yield return new WaitForSeconds(1);
		
		// Twenty-six more colour flashes, this time with no movement.
		for (i = 0; i <= 25; i++) {
			randX = Random.Range(0, 1f);
			Color birdColor = birdSprite.color;
			birdColor.r = randX;
			birdSprite.color = birdColor;
			randX = Random.Range(0, 1f);
			birdColor = birdSprite.color;
			birdColor.g = randX;
			birdSprite.color = birdColor;
			randX = Random.Range(0, 1f);
			birdColor = birdSprite.color;
			birdColor.b = randX;
			birdSprite.color = birdColor;
			yield return new WaitForSeconds(0.05f);
		}
		birdSprite.color = origColor;
		
		for (i = 0; i <= 12; i++) {
			float shrunkX = go.transform.localScale.x - 40;
			Vector3 statueScale = go.transform.localScale;
			statueScale.x = shrunkX;
			go.transform.localScale = statueScale;
			yield return new WaitForSeconds(0.02f);
		}
		// After the shrink, the screen shakes, a sparkle appears where the statue was, and the
		// statue is destroyed before the upgrade is granted.
		MainGameScript.ShakeScreen(3);
		GameObject.Instantiate(magicSparkleObj, go.transform.position, Quaternion.identity);		
		GameObject.Destroy(go);
		MainGameScript.QueSound("SndSecretFound");
		GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").GetComponent<HelperBirdInGameScript>().ReceivedUpgradeAfterEatingAnim(animType);


		// Four seconds later the player is frozen again and dialogue 55 or 56 is queued for type 1
		// or 2.
		yield return new WaitForSeconds(4);
		PlayerScript.SetPlayerMovement(false);
		if (animType == 1)
			DialogueScript.QueD(55);
		if (animType == 2)
			DialogueScript.QueD(56);		
		if (animType == 1) {
			// Replacing the triggering values, 14 in slot 14 or 11 in slot 15, means the trigger
			// condition for that type cannot match again.
			PlayerScript.subMenuInventory[14] = 52;	
			PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex+"_hasPotionUpgrade");								
			PlayerPrefs.SetString(MainGameScript.CurrentProfileIndex+"_hasPotionUpgrade", "True");			
		}									
		if (animType == 2)
			PlayerScript.subMenuInventory[15] = 53;			
		// Saves the profile after the inventory and pref changes so the reward persists.
		MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
		// The eating flag stays set for four more seconds, blocking new triggers until the music
		// is restored.
		animInProgress = false;
		animCounter = 0;
		swoopToEatSeedsAnimationCounter = 0;
		birdIsMovingToTarget = false;
		yield return new WaitForSeconds(4);
		BGMManagerScript.QueSong("BGM4");
		GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").GetComponent<HelperBirdInGameScript>().SetBirdIsEating(false);
	}

	void OnTriggerEnter (Collider other) {
		if (other.tag == "PlayerSprite") {
			// All three gates must hold: no animation pending, the player has the bird, and the
			// bird is not eating.
			if (animCounter == 0 && PlayerScript.hasBird && GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab").GetComponent<HelperBirdInGameScript>().GetBirdIsEating() == false) {
				// Slot 14 is checked first, so type 1 wins when both items are present.
				if (PlayerScript.subMenuInventory[14] == 14) {
					Debug.Log("Player is touching bird action collider and has Papaya seeds in inventory.....");
					animCounter++;
					animInProgress = true;
					animType = 1;					
					PlayerScript.SetPlayerMovement(false);					
				}
				else if (PlayerScript.subMenuInventory[15] == 11) {
					Debug.Log("Player is touching bird action collider and has Cacoa seeds in inventory.....");
					animCounter++;
					animInProgress = true;
					animType = 2;					
					PlayerScript.SetPlayerMovement(false);					
				}
			} 
		} 
	}

	/// <summary>
	/// Leaving the collider does nothing, and a sequence already started keeps running.
	/// </summary>
	void OnTriggerExit(Collider other) {
		if (other.tag == "PlayerSprite") {

		}
	}

}
