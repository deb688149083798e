/*
 * Runs a swimming enemy that wanders around its spawn point, chases the player once the player
 * comes near, and swims back toward where it started after leaving the water or touching the
 * player. Start records the origin and builds a target transform, then fishAppearingSeq turns the
 * fish toward the player and switches movement on after half a second. Update calls FishMoving
 * only while the fish is moving, in focus and the player has control. The trigger callbacks write
 * inFocus, isInWater, health and justAttackedPlayerTimer, which FishMoving and Update then read.
 * Weapon hits lower health until UpdateFishHealth marks the fish dead, and leaving FocusPlane
 * destroys it outright.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class FishScript : MonoBehaviour {
    
    public Transform fish;
    
    public int i;
    
    public FishState fishObj;
    
    public int awardPoints;
    
    public int maxhealth;
    
    public bool inFocus;
    
    public float prevXPos;
    
    private bool homingModeEnabled;
    
    public bool isInWater;
    
    private bool forceHomingToWaterCollider;
    
    private Vector3 ObjOriginalPosition;
    
    public int forceRecenterCounter;
    
    public bool shotYN;
    
    public int shotObjType;
    
    public int direction;
    
    public GameObject EnemyHitParticle;
    
    public float roundTimeLeft;
    
    public string ParticleColor;
    
    public GameObject whitePoofPrefab;
    
    public int justAttackedPlayerTimer;
    
    public virtual void Start() {
        justAttackedPlayerTimer = 0;
        forceRecenterCounter = 0;
        // FishMoving steers back to this point whenever forceHomingToWaterCollider is set.
        this.ObjOriginalPosition = fish.position;
        this.forceHomingToWaterCollider = false;
        this.prevXPos = 0;
        this.isInWater = true;
        this.homingModeEnabled = false;
        // OriginX and OriginY centre the wander box used by FishMoving: targets are drawn from
        // OriginX-7 to OriginX+7 and from OriginY-3 to OriginY+4.
        fishObj.OriginX = fish.position.x;
        fishObj.OriginY = fish.position.y;
        // Starting with didFindTarget true makes the first FishMoving call pick a random target
        // before it moves.
        fishObj.didFindTarget = true;
        this.inFocus = false;
        // A new empty GameObject serves as the wander target; FishMoving repositions this
        // transform, not the fish.
        fishObj.TargetPos = new GameObject().transform;
        fishObj.speed = 6F;
        fishObj.isMoving = false;
        fish.GetComponent<BoxCollider>().size = new Vector3(0.02F, 0.03F, 6F);
        Quaternion localRotation = fish.localRotation;
        localRotation.y = 0;
        fish.localRotation = localRotation;
        // isMoving stays false until this coroutine's half-second wait ends, so the fish holds
        // still at first.
        StartCoroutine(fishAppearingSeq());
    }
    
    public virtual void Update() {
        // Update clears inFocus on every frame of a camera move, so the fish stops until
        // OnTriggerStay with FocusPlane sets inFocus again after the move.
        if (((fishObj.isMoving
                    && inFocus)
                    && PlayerScript.AllowPlayerControl)) {
            FishMoving();
        }
        // isInWater is cleared by OnTriggerExit from WaterCollider. The coroutine sets
        // forceHomingToWaterCollider at once, and a new one starts on each frame spent out of
        // water.
        if ((this.isInWater == false)) {
            StartCoroutine(RecenterFishToCollider());
        }
        // isDead is set by UpdateFishHealth; FishDied is then called on each frame that Update
        // runs.
        if (fishObj.isDead) {
            FishDied();
        }
        // z is pinned to -2 after all movement, which undoes any depth change from LookAt and
        // Translate.
        Vector3 position = this.transform.position;
        position.z = -2F;
        this.transform.position = position;
        if (PlayerScript._CameraMoveInProgress) {
            this.inFocus = false;
        }
    }
    
    /// <summary>
    /// Spawns a poof on the fish and a spark 0.75 units toward the player's side and 0.5 units up.
    /// The random offsets are 0.1 to 0.23 in x and 0 to 0.22 in y, and direction is 2 when the
    /// player is to the left and 1 otherwise.
    /// </summary>
    public virtual void ShowHitParticles() {
        float xoffset = default(float);
        float yoffset = default(float);
        GameObject sparkObj = null;
        xoffset = UnityEngine.Random.Range(0.1F, 0.23F);
        yoffset = UnityEngine.Random.Range(0, 0.22F);
        Instantiate(whitePoofPrefab, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
        if ((GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x < this.transform.position.x)) {
            this.direction = 2;
            sparkObj = ((GameObject)(Instantiate(this.EnemyHitParticle, new Vector3((this.transform.position.x - 0.75F), (this.transform.position.y + 0.5F), this.transform.position.z), Quaternion.identity)));
        }
        else {
            this.direction = 1;
            sparkObj = ((GameObject)(Instantiate(this.EnemyHitParticle, new Vector3((this.transform.position.x + 0.75F), (this.transform.position.y + 0.5F), this.transform.position.z), Quaternion.identity)));
        }
        // The spark is tinted grey (0.5, 0.5, 0.5) and then replaced with pure green when
        // ParticleColor is "green"; alpha is left as it was.
        Color sparkColor = sparkObj.GetComponentInChildren<tk2dSprite>().color;
        sparkColor.r = 0.5F;
        sparkObj.GetComponentInChildren<tk2dSprite>().color = sparkColor;
        sparkColor = sparkObj.GetComponentInChildren<tk2dSprite>().color;
        sparkColor.g = 0.5F;
        sparkObj.GetComponentInChildren<tk2dSprite>().color = sparkColor;
        sparkColor = sparkObj.GetComponentInChildren<tk2dSprite>().color;
        sparkColor.b = 0.5F;
        sparkObj.GetComponentInChildren<tk2dSprite>().color = sparkColor;
        if ((this.ParticleColor == "green")) {
            sparkColor = sparkObj.GetComponentInChildren<tk2dSprite>().color;
            sparkColor.r = 0;
            sparkObj.GetComponentInChildren<tk2dSprite>().color = sparkColor;
            sparkColor = sparkObj.GetComponentInChildren<tk2dSprite>().color;
            sparkColor.g = 1F;
            sparkObj.GetComponentInChildren<tk2dSprite>().color = sparkColor;
            sparkColor = sparkObj.GetComponentInChildren<tk2dSprite>().color;
            sparkColor.b = 0;
            sparkObj.GetComponentInChildren<tk2dSprite>().color = sparkColor;
        }
        // These names must have handlers on the spark prefab; with default options SendMessage
        // reports an error when nothing receives one.
        sparkObj.SendMessage("SetXoffset", xoffset);
        sparkObj.SendMessage("SetYoffset", yoffset);
        sparkObj.SendMessage("SetTexture", this.shotObjType);
        sparkObj.SendMessage("SetDirection", this.direction);
        sparkObj.SendMessage("SetShotType", this.shotObjType);
        sparkObj.SendMessage("SetGravity", true);
    }
    
    public virtual IEnumerator RecenterFishToCollider() {
        // The flag is set before the wait, so it takes effect on the next FishMoving call. Only
        // FishMoving clears it, after 100 return frames.
        this.forceHomingToWaterCollider = true;
        yield return new WaitForSeconds(2);
    }
    
    public virtual void FishMoving() {
        // The x position is recorded before any movement so the facing test at the end can see
        // which way the fish went this frame.
        prevXPos = fish.position.x;
        // OnTriggerStay sets the timer to 1 on the first contact step with the player. Bumping it
        // to 2 here means the forced return is triggered once per touch.
        if ((justAttackedPlayerTimer == 1)) {
            this.justAttackedPlayerTimer += 1;
            forceHomingToWaterCollider = true;
        }
        if ((homingModeEnabled == false)) {
            // Wander mode: CheckForPlayerCollision may switch on homing, which takes effect from
            // the next frame.
            this.CheckForPlayerCollision();
            // Arrival is judged on the distance along each axis with a 0.01 tolerance; the second
            // half of each test is never true.
            if (((Mathf.Abs(fishObj.TargetPos.transform.position.x - fish.position.x) <= 0.01F) 
                        || !((Mathf.Abs(fishObj.TargetPos.transform.position.x) + Mathf.Abs(fish.position.x)) > (-0.01F)))) {
                if (((Mathf.Abs(fishObj.TargetPos.transform.position.y - fish.position.y) <= 0.01F) 
                            || !((Mathf.Abs(fishObj.TargetPos.transform.position.y) + Mathf.Abs(fish.position.y)) > (-0.01F)))) {
                    fishObj.didFindTarget = true;
                }
            }
            // New target example: with OriginX 10 and OriginY 0, the target x falls between 3 and
            // 17 and y between -3 and 4.
            if (fishObj.didFindTarget) {
                Vector3 targetPosition = fishObj.TargetPos.transform.position;
                targetPosition.x = UnityEngine.Random.Range((fishObj.OriginX - 7), (fishObj.OriginX + 7));
                fishObj.TargetPos.transform.position = targetPosition;
                targetPosition = fishObj.TargetPos.transform.position;
                targetPosition.y = UnityEngine.Random.Range((fishObj.OriginY - 3), (fishObj.OriginY + 4));
                fishObj.TargetPos.transform.position = targetPosition;
                fishObj.didFindTarget = false;
            }
            // MoveTowards advances at most speed times deltaTime (6 units per second) and never
            // overshoots, so the 0.01 arrival test can succeed.
            fish.position = Vector3.MoveTowards(this.transform.position, fishObj.TargetPos.position, (fishObj.speed * Time.deltaTime));
        }
        else {
            // The chase faces the PlayerSprite and swims forward. It pauses while returning and
            // while justAttackedPlayerTimer is nonzero, which is during the second after a touch.
            if (((forceHomingToWaterCollider == false) 
                        && (justAttackedPlayerTimer == 0))) {
                fish.LookAt(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position);
                fish.Translate((Vector3.forward 
                                * (fishObj.speed * Time.deltaTime)));
            }
        }
        // The return lasts 100 frames. Clearing homingModeEnabled lets wander resume, and
        // CheckForPlayerCollision may turn homing straight back on if the player is still within 9
        // units.
        if ((forceHomingToWaterCollider == true)) {
            fish.LookAt(ObjOriginalPosition);
            fish.Translate((Vector3.forward 
                            * (fishObj.speed * Time.deltaTime)));
            this.forceRecenterCounter += 1;
            if ((forceRecenterCounter > 100)) {
                this.forceHomingToWaterCollider = false;
                this.homingModeEnabled = false;
                forceRecenterCounter = 0;
            }
        }
        Quaternion rotation = fish.rotation;
        rotation.x = 0;
        fish.rotation = rotation;
        rotation = fish.rotation;
        rotation.y = 0;
        fish.rotation = rotation;
        rotation = fish.rotation;
        rotation.z = 0;
        fish.rotation = rotation;
        // Facing follows horizontal motion: a drop in x sets rotation y to 0, while no motion or
        // motion to the right sets it to 180.
        if ((prevXPos > fish.position.x)) {
            rotation = fish.rotation;
            rotation.y = 0;
            fish.rotation = rotation;
        }
        else {
            rotation = fish.rotation;
            rotation.y = 180;
            fish.rotation = rotation;
        }
    }
    
    /// <summary>
    /// Homing turns on when the fish and the player are within 9 units of each other on both axes.
    /// </summary>
    public virtual void CheckForPlayerCollision() {
        // Proximity is measured against the PlayerController object, while the chase aims at
        // PlayerSprite. Once set, homing stays on until the forced return in FishMoving ends.
        if ((Mathf.Abs((fish.transform.position.x - GameObject.FindGameObjectWithTag("PlayerController").transform.position.x))< 9F)) {
            if ((Mathf.Abs((fish.transform.position.y - GameObject.FindGameObjectWithTag("PlayerController").transform.position.y))< 9F)) {
                this.homingModeEnabled = true;
            }
        }
    }
    
    public virtual IEnumerator fishAppearingSeq() {
        // A fish left of the player gets rotation y 0 and any other fish 180. It then waits 0.5
        // seconds before isMoving lets Update drive it.
        if ((fish.position.x < GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x)) {
            Quaternion rotation = fish.rotation;
            rotation.y = 0;
            fish.rotation = rotation;
        }
        else {
            Quaternion rotation = fish.rotation;
            rotation.y = 180;
            fish.rotation = rotation;
        }
        yield return new WaitForSeconds(0.5F);
        fishObj.isMoving = true;
    }
    
    public virtual void FishDied() {
        // Plays the death sound, leaves a poof, and sends RemoveObject to this object and its
        // ancestors.
        MainGameScript.QueSound("enemydeath");
        Instantiate(whitePoofPrefab, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
        this.SendMessageUpwards("RemoveObject");
    }
    
    /// <summary>
    /// The fish dies once its health is used up. Dying shows four bursts and turns off the
    /// collider so no more hits are counted.
    /// </summary>
    public virtual void UpdateFishHealth() {
        if ((fishObj.health <= 0)) {
            this.ShowHitParticles();
            this.ShowHitParticles();
            this.ShowHitParticles();
            this.ShowHitParticles();
            fish.GetComponent<Collider>().enabled = false;
            fishObj.isDead = true;
            // Clearing isMoving stops FishMoving, so the fish stays where it died.
            fishObj.isMoving = false;
        }
    }
    
    /// <summary>
    /// OnTriggerStay fires on each physics step of an overlap, so a weapon hitbox that lingers
    /// takes one health per step. stunnedCounter is set to 14 here and is not read in this class.
    /// </summary>
    public virtual IEnumerator OnTriggerStay(Collider other) {
        if ((other.tag == "Boomerang" 
                    || other.tag == "WhipHitBox")) {
            fishObj.stunnedCounter = 14;
            fishObj.health -= 1;
            MainGameScript.QueSound("EnemyHit");
            this.UpdateFishHealth();
        }
        // ChangePlayerHealth(1) is called on each step of contact. Each call starts its own
        // one-second wait, and each of those resets the timer to 0 when it ends.
        if (other.tag == "PlayerSprite") {
            PlayerScript.ChangePlayerHealth(1);
            this.justAttackedPlayerTimer += 1;
            yield return new WaitForSeconds(1);
            this.justAttackedPlayerTimer = 0;
        }
        // Focus is gained only while no camera move is running, which matches Update clearing it
        // during moves.
        if (((other.tag == "FocusPlane" 
                    && this.inFocus == false) 
                    && PlayerScript._CameraMoveInProgress == false)) {
            this.inFocus = true;
        }
        if (other.tag == "WaterCollider") {
            this.isInWater = true;
        }
        // The bezels push an in-focus fish back inward on each step of overlap: the left bezel
        // adds 1 to x, the right subtracts 1, the top subtracts 0.5 from y and the bottom adds
        // 0.5.
        if (((other.tag == "LeftBezel" 
                    && this.inFocus == true) 
                    && PlayerScript._CameraMoveInProgress == false)) {
            float newX = this.transform.position.x + 1F;
            Vector3 position = this.transform.position;
            position.x = newX;
            this.transform.position = position;
        }
        if (((other.tag == "RightBezel" 
                    && this.inFocus == true) 
                    && PlayerScript._CameraMoveInProgress == false)) {
            float newX = this.transform.position.x - 1F;
            Vector3 position = this.transform.position;
            position.x = newX;
            this.transform.position = position;
        }
        if (((other.tag == "TopBezel" 
                    && this.inFocus == true) 
                    && PlayerScript._CameraMoveInProgress == false)) {
            float newY = this.transform.position.y - 0.5F;
            Vector3 position = this.transform.position;
            position.y = newY;
            this.transform.position = position;
        }
        if (((other.tag == "BottomBezel" 
                    && this.inFocus == true) 
                    && PlayerScript._CameraMoveInProgress == false)) {
            float newY = this.transform.position.y + 0.5F;
            Vector3 position = this.transform.position;
            position.y = newY;
            this.transform.position = position;
        }
    }
    
    public virtual void OnTriggerExit(Collider other) {
        if ((other.tag == "WaterCollider")) {
            this.isInWater = false;
        }
        // Leaving the focus plane destroys the fish without FishDied, so no death sound or poof is
        // played.
        if ((other.tag == "FocusPlane")) {
            this.inFocus = false;
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void Main() {
    }
}
