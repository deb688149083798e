/*
 * Runs a boss fight in Unity. When the player carrying the idol touches the boss, LowerPedistal
 * plays an intro and fills the life meter; the fight then loops until health runs out, and
 * DeathSeq saves the defeat and shows the reward. Update is the hub: each frame it moves four
 * platforms and the boss toward target positions, starts the polling coroutines UpdateBossMovement
 * and CheckForNextPlatformPatternChange by name, and consumes one-shot flags raised elsewhere. The
 * string fields mode, animState and pedistalMode carry the shared state. The polling coroutines
 * act only in "battle", and hits land only during the brief windows SetAllowHit opens. A hit runs
 * BossHitSeq, which sinks the boss and then triggers SmashFistsSeq to raise it and smash both
 * fists.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class IdolBossScript : MonoBehaviour
{
    /// <summary>
    /// Sprite animator driven by AnimationManager and DeathSeq; Main reassigns it from the
    /// component on this object.
    /// </summary>
    public tk2dSpriteAnimator anim;
    /// <summary>
    /// The four platforms are moved every frame in Update toward target1Pos to target4Pos;
    /// platform1's starting y is captured as origPlatformYcord in Start.
    /// </summary>
    public GameObject platform1;

    public GameObject platform2;

    public GameObject platform3;

    public GameObject platform4;

    /// <summary>
    /// Side panels that LowerPedistal shakes, slides apart and raises during the intro.
    /// </summary>
    public GameObject sidePanel1;

    public GameObject sidePanel2;
    /// <summary>
    /// Battle phase: "waiting" until the intro, then "battleStart", "battle", "smash", "hit" and
    /// "dead". The movement and pattern coroutines act only in "battle", and hits land only in
    /// "battle" or "smash".
    /// </summary>
    public string mode;
    /// <summary>
    /// Requested animation, read by AnimationManager: "idle", "leftAttack", "rightAttack", "roar",
    /// "hit" or "dead".
    /// </summary>
    public string animState;
    /// <summary>
    /// "idle" until the player with the idol touches the boss, "lowering" for the first part of the
    /// intro (while Update does nothing), then "done".
    /// </summary>
    public string pedistalMode;
    public float origPlatformYcord;
    public Vector3 origBossCords;
    /// <summary>
    /// Point that Update pulls the boss toward at bossSpeed; set by UpdateBossMovement and
    /// SmashFistsSeq.
    /// </summary>
    public Vector3 targetBossCords;
    public GameObject pedistalSprite;
    public GameObject pedistalKaakTabletSprite;
    public GameObject lightningBallObj;
    /// <summary>
    /// Counts FillPowerMeter calls; only the first call fills the meter, since the count is never
    /// decremented.
    /// </summary>
    public int isFillLifeMeterRunning;
    /// <summary>
    /// Starts at 1 and is set to 105 when FillPowerMeter's loop exits. Each hit removes 20, giving
    /// 85, 65, 45, 25, 5 and then -15.
    /// </summary>
    public int health;
    /// <summary>
    /// Platform speed in units per second; bossSpeed is the boss's speed.
    /// </summary>
    public float speed;
    public float bossSpeed;
    public Vector3 target1Pos;
    public Vector3 target2Pos;
    public Vector3 target3Pos;
    public Vector3 target4Pos;
    public Vector3 targetLeftWallPos;
    public Vector3 targetRightWallPos;
    public int currentPlatformPatternId;
    /// <summary>
    /// Recomputed each frame by Update: true while any platform is still more than 0.2 units from
    /// its target y, which holds back the next pattern change.
    /// </summary>
    public bool platformMovementInProgress;
    /// <summary>
    /// Nonzero while a CheckForNextPlatformPatternChange instance is mid-wait, so the copies
    /// started every frame skip their work; nextBossMovementCounter does the same for
    /// UpdateBossMovement.
    /// </summary>
    public int nextPlatformPatternChangeCounter;
    /// <summary>
    /// Set by Update while the boss is moving, and no new random move is picked while it is true.
    /// Update clears it at the start of every frame, and SmashFistsSeq also clears it.
    /// </summary>
    public bool bossMovementInProgress;
    public int nextBossMovementCounter;
    /// <summary>
    /// One-shot requests consumed by Update. The first is raised by BossHitSeq and the second by
    /// CheckForNextPlatformPatternChange; each starts SmashFistsSeq.
    /// </summary>
    public bool startBossHitUpandSmashSeq;
    public bool startBossSmashAttackSeq;
    /// <summary>
    /// While true, Update moves the boss toward targetBossCords every frame, and UpdateBossMovement
    /// keeps the current x instead of picking a new one.
    /// </summary>
    public bool bossMovementXLock;
    public GameObject leftFistCollider;
    public GameObject rightFistCollider;
    /// <summary>
    /// Number of pattern changes so far; the bat, fire and smash reactions only begin after the
    /// first one.
    /// </summary>
    public int globalPlatformChangedCounter;
    public GameObject lavaSplashObj;
    public GameObject redBatObj;
    public GameObject whitePoofObj;
    public GameObject firePoofObj;
    public GameObject sparkleObj;
    /// <summary>
    /// One-shot request for Update to switch to the dead state and start DeathSeq.
    /// </summary>
    public bool deathSeqJustStarted;
    public GameObject smallIdolRewardObj;
    public int ThisBossCalId;
    public GameObject CalendarPiece;
    public GameObject BossDeathParticleObj;
    /// <summary>
    /// Index used with PlayerScript's defeated-boss records and the HUD's current boss id; set to 7
    /// in Start.
    /// </summary>
    public int bossType ;
    /// <summary>
    /// Loaded from Resources in Start and dropped by StartFallingRocks.
    /// </summary>
    GameObject LavaRockLargePrefab;
    GameObject LavaRockMediumPrefab;
    GameObject LavaRockSmallPrefab;
    /// <summary>
    /// The sprite's red channel at Start. It is restored after SetAllowHit's flicker, which drops
    /// red to 0 while the boss can be hit.
    /// </summary>
    float OriginalColorRed;
    /// <summary>
    /// True only while the head collider is open; OnTriggerStay ignores weapon contacts otherwise.
    /// </summary>
    public bool allowHit;

    /// <summary>
    /// Counts random boss moves; reaching 7 opens a hit window. Starting at 3 means the first
    /// window opens on the 4th move, and later ones every 7 moves.
    /// </summary>
    private int movementCycle;
    /// <summary>
    /// Passed to each hit particle as both its texture and its shot type.
    /// </summary>
    public int shotObjType;
    /// <summary>
    /// Set by ShowHitParticles: 2 when the player is left of the boss, otherwise 1.
    /// </summary>
    public int direction;
    public GameObject EnemyHitParticle;
    public float roundTimeLeft;
    /// <summary>
    /// "red" tints hit particles orange (1, 0.5, 0); any other value leaves them grey.
    /// </summary>
    public string ParticleColor;
    public GameObject smallFlameObj;
    public GameObject smackAnimObj;
    public GameObject crumbleObj;
    /// <summary>
    /// Sets the initial waiting state, aims the platforms at pattern 0 (all at y -5.6), turns both
    /// fist colliders off and loads the rock prefabs.
    /// </summary>
    public virtual void Start()
    {
		
        bossType = 7;
        ThisBossCalId = 6;
        allowHit = false;
        mode = "waiting";
        animState = "idle";
        pedistalMode = "idle";
        origPlatformYcord = platform1.transform.position.y;
        origBossCords = transform.position;
        targetBossCords = origBossCords;
        isFillLifeMeterRunning = 0;
        speed = 3;
        bossSpeed = 15;
        SetPlatformPattern(0);
        platformMovementInProgress = false;
        bossMovementInProgress = false;
        nextPlatformPatternChangeCounter = 0;
        nextBossMovementCounter = 0;
        startBossHitUpandSmashSeq = false;
        bossMovementXLock = false;
        SetLeftFistColliders(false);
        SetRightFistColliders(false);
        health = 1;
        deathSeqJustStarted = false;
        LavaRockLargePrefab = (GameObject) Resources.Load("FallingLavaRockLargePrefab" , typeof(GameObject));
        LavaRockMediumPrefab = (GameObject) Resources.Load("FallingLavaRockMediumPrefab" , typeof(GameObject));
        LavaRockSmallPrefab = (GameObject) Resources.Load("FallingLavaRockSmallPrefab" , typeof(GameObject));
        Debug.Log("CHECK IF IDOL BOSS WAS DEFEATED.............");
        // An already defeated boss has its collider disabled and is moved to x 9999, away from the
        // arena.
        if (PlayerScript.bossDefeated[7])
        {
            Debug.Log("IDOL BOSS WAS ALREADY DEFEATED...................");
            GetComponent<Renderer>().GetComponent<Collider>().enabled = false;
            var tmp = 9999;
            var tmpTargetPos = transform.position;
            tmpTargetPos.x = tmp;
            transform.position = tmpTargetPos;
        }
		
        // Captured after the defeated check; SetAllowHit and the later flickers restore red to
        // this value.
        OriginalColorRed = GetComponent<tk2dSprite>().color.r;
        movementCycle = 3;
    }

    /// <summary>
    /// Per-frame driver. It does nothing while the intro's lowering phase runs. Otherwise it eases
    /// the platforms and the boss toward their targets, restarts the two name-started polling
    /// coroutines, and consumes the one-shot flags that coroutines and hits raise.
    /// </summary>
    public virtual void Update()
    {
        if (pedistalMode != "lowering")
        {
            if (mode != "waiting")
                AnimationManager();
            // Cleared each frame and set again below by any platform or the boss that still has
            // distance to cover, so they reflect only the current frame.
            platformMovementInProgress = false;
            bossMovementInProgress = false;
            // A platform counts as arrived once it is within 0.2 units of its target y.
            // MoveTowards also moves x and z, but SetPlatformPattern copies those from the
            // platform, so the motion is vertical. At speed 3, a drop from 0.3 to -11 takes about
            // 3.8 seconds.
            if (
                (platform1.transform.position.y != target1Pos.y) && !(Mathf.Abs(target1Pos.y - platform1.transform.position.y) <= .2f)
            ) {
                platform1.transform.position = Vector3.MoveTowards(platform1.transform.position, target1Pos, speed*Time.deltaTime);
                platformMovementInProgress = true;
            }
			
            if (
                (platform2.transform.position.y != target2Pos.y) && !(Mathf.Abs(target2Pos.y - platform2.transform.position.y) <= .2f)
            ) {
                platform2.transform.position = Vector3.MoveTowards(platform2.transform.position, target2Pos, speed*Time.deltaTime);
                platformMovementInProgress = true;
            }
			
            if (
                (platform3.transform.position.y != target3Pos.y) && !(Mathf.Abs(target3Pos.y - platform3.transform.position.y) <= .2f)
            ) {
                platform3.transform.position = Vector3.MoveTowards(platform3.transform.position, target3Pos, speed*Time.deltaTime);
                platformMovementInProgress = true;
            }
			
            if (
                (platform4.transform.position.y != target4Pos.y) && !(Mathf.Abs(target4Pos.y - platform4.transform.position.y) <= .2f)
            ) {
                platform4.transform.position = Vector3.MoveTowards(platform4.transform.position, target4Pos, speed*Time.deltaTime);
                platformMovementInProgress = true;
            }
			
            //UPDATE BOSS MOVEMENT//
            if (animState != "dead")
                if (
                    (transform.position.x != targetBossCords.x && (Mathf.Abs(targetBossCords.x - Mathf.Abs(transform.position.x)) > .04f)) || bossMovementXLock) {
                    // During a smash, bossMovementXLock bypasses the x test, so the boss keeps
                    // being drawn to targetBossCords, whose y SmashFistsSeq set to 13. MoveTowards
                    // closes x and y together at up to 15 units per second.
                    transform.position = Vector3.MoveTowards(transform.position, targetBossCords, bossSpeed*Time.deltaTime);
                    bossMovementInProgress = true;
                }
			
            //UPDATE BOSS MOVEMENT//
			
            if (mode != "dead" && animState != "dead")
            {
                // Started by name every frame. The mode and counter guards inside make all but one
                // instance exit at once, and starting by name lets StopCoroutine cancel them.
                StartCoroutine("CheckForNextPlatformPatternChange");
                // When StopCoroutine cancels a polling coroutine mid-wait, its counter stays at 1;
                // SmashFistsSeq resets both counters at its end so polling resumes.
                if (startBossHitUpandSmashSeq)
                {
                    startBossHitUpandSmashSeq = false;
                    StopCoroutine("UpdateBossMovement");
                    StopCoroutine("CheckForNextPlatformPatternChange");
                    // The platforms return to the flat pattern 0 during a smash.
                    SetPlatformPattern(0);
                    StartCoroutine("SmashFistsSeq", "hitRecover");
                }
                if (startBossSmashAttackSeq)
                {
                    startBossSmashAttackSeq = false;
                    StopCoroutine("UpdateBossMovement");
                    StopCoroutine("CheckForNextPlatformPatternChange");
                    SetPlatformPattern(0);
                    StartCoroutine("SmashFistsSeq", "smashAttack");
                }
                // Started after the flag checks. If SmashFistsSeq has just set mode to "smash"
                // before its first yield, this instance's guard fails right away.
                StartCoroutine("UpdateBossMovement");
            }
			
            // Checked even after mode becomes "dead". The flag is raised by UpdateBossHealth or
            // SmashFistsSeq and consumed once.
            if (deathSeqJustStarted)
            {
                deathSeqJustStarted = false;
                mode = "dead";
                animState = "dead";
                AnimationManager();
                StopCoroutine("CheckForNextPlatformPatternChange");
                StopCoroutine("UpdateBossMovement");
                // A smash running when the killing hit lands would set mode back to "battle" at its end.
                StopCoroutine("SmashFistsSeq");
                SetPlatformPattern(0);
                StartCoroutine(DeathSeq());
            }
        }
    }

    /// <summary>
    /// Switches the left fist's box collider, which SmashFistsSeq keeps on for about 0.03 s per
    /// smash. Turning it on also spawns the smack effect 0.42 units below the fist.
    /// </summary>
    public virtual void SetLeftFistColliders(bool tmp)
    {
        leftFistCollider.GetComponent<BoxCollider>().enabled = tmp;
        if (tmp)
            Instantiate(smackAnimObj, new Vector3(leftFistCollider.transform.position.x, leftFistCollider.transform.position.y-0.42f, -3), Quaternion.identity);
    }

    /// <summary>
    /// Same as the left version, for the right fist.
    /// </summary>
    public virtual void SetRightFistColliders(bool tmp)
    {
        rightFistCollider.GetComponent<BoxCollider>().enabled = tmp;
        if (tmp)
            Instantiate(smackAnimObj, new Vector3(rightFistCollider.transform.position.x, rightFistCollider.transform.position.y-0.42f, -3), Quaternion.identity);
    }

    //Start stop music///
    public virtual System.Collections.IEnumerator QueMusicEvent()
    {
        BGMManagerScript.QueSong("StopSong");
        yield return new WaitForSeconds((float)16);
        BGMManagerScript.QueSong("Boss1");
    }
    //RUN SEQ
    public virtual System.Collections.IEnumerator LowerPedistal()
    {
        var i = 0;
        MainGameScript.QueSound("SndItemPickup1");
        StartCoroutine(QueMusicEvent());
        // The player stays frozen until the end of the intro.
        PlayerScript.SetPlayerMovement(false);
        MainGameScript.QueSound("SndSecretFound");
        pedistalKaakTabletSprite.GetComponent<Renderer>().enabled = true;
        // 21 left-right jiggles of 0.075 units with 0.04 s pauses, about 1.7 s in all, ending
        // where they began.
        for (i = 0; i <= 20; i++)
        {
            var tmpX = pedistalSprite.transform.position.x - 0.075f;
            var tmpVector = pedistalSprite.transform.position;
            tmpVector.x = tmpX;
            pedistalSprite.transform.position = tmpVector; 
            yield return new WaitForSeconds(0.04f);
            tmpX = pedistalSprite.transform.position.x + 0.075f;
            tmpVector = pedistalSprite.transform.position;
            tmpVector.x = tmpX;
            pedistalSprite.transform.position = tmpVector; 
            yield return new WaitForSeconds(0.04f);
        }
        MainGameScript.QueSound("Snd_6SecRumble");
        MainGameScript.ShakeScreen(190);
        // 41 steps of 0.1 sink the pedestal 4.1 units over about 1.6 s; it is then sent to y
        // -9999, out of view.
        for (i = 0; i <= 40; i++)
        {
            var tmpY = pedistalSprite.transform.position.y - 0.1f;
            var tmpVector = pedistalSprite.transform.position;
            tmpVector.y = tmpY;
            pedistalSprite.transform.position = tmpVector; 
            yield return new WaitForSeconds(0.04f);
        }
        var targetPos = -9999;
        var tmpTargetPos = pedistalSprite.transform.position;
        tmpTargetPos.y = targetPos;
        pedistalSprite.transform.position = tmpTargetPos;
        StartCoroutine(StatueCrumbleEffect());
		
        // 11 jiggles of both side panels, then 33 steps of 0.1 that slide them 3.3 units apart in
        // opposite directions, then 31 steps of 0.2 that raise both by 6.2 units.
        for (i = 0; i <= 10; i++)
        {
            var tmpX = sidePanel1.transform.position.x - 0.075f;
            var tmpVector = sidePanel1.transform.position;
            tmpVector.x = tmpX;
            sidePanel1.transform.position = tmpVector; 
			
            tmpX = sidePanel2.transform.position.x - 0.075f;
            tmpVector = sidePanel2.transform.position;
            tmpVector.x = tmpX;
            sidePanel2.transform.position = tmpVector; 
			
            yield return new WaitForSeconds(0.03f);
            tmpX = sidePanel1.transform.position.x + 0.075f;
            tmpVector = sidePanel1.transform.position;
            tmpVector.x = tmpX;
            sidePanel1.transform.position = tmpVector; 
			
            tmpX = sidePanel2.transform.position.x + 0.075f;
            tmpVector = sidePanel2.transform.position;
            tmpVector.x = tmpX;
            sidePanel2.transform.position = tmpVector; 
			
            yield return new WaitForSeconds(0.03f);
        }
        for (i = 0; i <= 32; i++)
        {
            var tmpX = sidePanel1.transform.position.x - 0.1f;
            var tmpVector = sidePanel1.transform.position;
            tmpVector.x = tmpX;
            sidePanel1.transform.position = tmpVector; 
			
            tmpX = sidePanel2.transform.position.x + 0.1f;
            tmpVector = sidePanel2.transform.position;
            tmpVector.x = tmpX;
            sidePanel2.transform.position = tmpVector; 
            yield return new WaitForSeconds(0.01f);
        }
        for (i = 0; i <= 30; i++)
        {
            var tmpY = sidePanel1.transform.position.y + 0.2f;
            var tmpVector = sidePanel1.transform.position;
            tmpVector.y = tmpY;
            sidePanel1.transform.position = tmpVector; 
			
            tmpY = sidePanel2.transform.position.y + 0.2f;
            tmpVector = sidePanel2.transform.position;
            tmpVector.y = tmpY;
            sidePanel2.transform.position = tmpVector; 
			
            yield return new WaitForSeconds(0.01f);
        }
        MainGameScript.QueSound("SndIdolBossFistSmash");
        yield return new WaitForSeconds(1f);
        MainGameScript.QueSound("rumble");
        MainGameScript.QueSound("Snd_6SecRumble");
        // The boss jiggles before sinking; each pass returns it to its starting x.
        for (i = 0; i <= 20; i++)
        {
            var tmpX = transform.position.x - 0.1f;
            var tmpVector = transform.position;
            tmpVector.x = tmpX;
            transform.position = tmpVector; 
            yield return new WaitForSeconds(0.03f);
            tmpX = transform.position.x + 0.1f;
            tmpVector = transform.position;
            tmpVector.x = tmpX;
            transform.position = tmpVector; 
            yield return new WaitForSeconds(0.03f);
        }
        Debug.Log("Boss Lower Start");
        // Each pass drops 0.4 units with no net x drift, so the boss stops at the first y at or
        // below 0.
        while (transform.position.y > 0)
        {
            var tmpY = transform.position.y - 0.2f;
            var tmpVector = transform.position;
            tmpVector.y = tmpY;
            transform.position = tmpVector; 
			
            var tmpX = transform.position.x - 0.075f;
            tmpVector = transform.position;
            tmpVector.x = tmpX;
            transform.position = tmpVector; 
			
            yield return new WaitForSeconds(0.03f);
            tmpY = transform.position.y - 0.2f;
            tmpVector = transform.position;
            tmpVector.y = tmpY;
            transform.position = tmpVector; 
			
            tmpX = transform.position.x + 0.075f;
            tmpVector = transform.position;
            tmpVector.x = tmpX;
            transform.position = tmpVector; 
			
            yield return new WaitForSeconds(0.03f);
        }
        yield return new WaitForSeconds(1f);
        // Update runs again from here, and AnimationManager now runs too, since mode is no longer
        // "waiting". The polling coroutines still wait for "battle".
        mode = "battleStart";
        pedistalMode = "done";
        MainGameScript.QueSound("SndGrow");
        // Rises 0.3 per step until y is at least 12.4, then is snapped to y 13.
        while (transform.position.y < 12.4f)
        {
            var tmpY = transform.position.y + 0.3f;
            var tmpVector = transform.position;
            tmpVector.y = tmpY;
            transform.position = tmpVector; 
            yield return new WaitForSeconds(0.01f);
        }
        {
            var tmpY = 13;
            var tmpVector = transform.position;
            tmpVector.y = tmpY;
            transform.position = tmpVector;
        }
        yield return new WaitForSeconds(0.25f);
        // Demo smashes: only the smack effects and sounds play while the fist colliders stay off.
        // As in SmashFistsSeq, "leftAttack" pairs with the right fist.
        animState = "leftAttack";
        yield return new WaitForSeconds(0.75f);
        MainGameScript.ShakeScreen(3);
        MainGameScript.QueSound("SndIdolBossFistSmash");
        Instantiate(smackAnimObj, new Vector3(rightFistCollider.transform.position.x, rightFistCollider.transform.position.y-0.42f, -3), Quaternion.identity);
		
        animState = "rightAttack";
        yield return new WaitForSeconds(0.75f);
        MainGameScript.ShakeScreen(3);
        MainGameScript.QueSound("SndIdolBossFistSmash");
        Instantiate(smackAnimObj, new Vector3(leftFistCollider.transform.position.x, leftFistCollider.transform.position.y-0.42f, -3), Quaternion.identity);
		
        animState = "roar";
        yield return new WaitForSeconds(0.8f);
        animState = "idle";
        MainGameScript.QueSound("SndIdolBossScream");
        MainGameScript.QueSound("SndIdolBossScream");
        yield return new WaitForSeconds(.25f);
        // Runs alongside the rest of the intro; it sets health to 105 and releases player control
        // when its loop ends.
        StartCoroutine(FillPowerMeter());
        yield return new WaitForSeconds(1);
        PlayerScript.SetPlayerMovement(true);
        // Pattern 1 comes first; CheckForNextPlatformPatternChange picks the later patterns.
        SetPlatformPattern(1);
        mode = "battle";
		
    }

    /// <summary>
    /// Spawns 41 crumble effects 0.05 s apart. Integer Random.Range excludes its maximum, so the
    /// offsets run from -5 to 4 in both x and y.
    /// </summary>
    public virtual System.Collections.IEnumerator StatueCrumbleEffect()
    {
        var i = 0;
        for (i = 0; i <= 40; i++)
        {
            Instantiate(crumbleObj, new Vector3(transform.position.x + Random.Range(-5, 5), transform.position.y + Random.Range(-5, 5), -3), Quaternion.identity);
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Opens or closes the hit window; tmp is a boxed bool read with Boo runtime helpers. Four
    /// flickers, each with a sound, end with red at 0 when opening or at the original red when
    /// closing; the head collider then follows tmp. An opened window stays open for 4 s, then a
    /// closing flicker restores red and shuts the collider, even if a hit has already shut it.
    /// </summary>
    public virtual System.Collections.IEnumerator SetAllowHit(object tmp)
    {
        var i = 0;
		
        for (i = 0; i <= 3; i++)
        {
            MainGameScript.QueSound("enemydeath");
            if (RuntimeServices.ToBool(tmp))
            {
                var tmpColor = GetComponent<tk2dSprite>().color;
                tmpColor.r = OriginalColorRed;
                GetComponent<tk2dSprite>().color = tmpColor;    
                yield return new WaitForSeconds(0.05f);
                tmpColor = GetComponent<tk2dSprite>().color;
                tmpColor.r = 0;
                GetComponent<tk2dSprite>().color = tmpColor;    
                yield return new WaitForSeconds(0.05f);
            } else
            {
                var tmpColor = GetComponent<tk2dSprite>().color;
                tmpColor.r = 0;
                GetComponent<tk2dSprite>().color = tmpColor;    
                yield return new WaitForSeconds(0.05f);
                tmpColor = GetComponent<tk2dSprite>().color;
                tmpColor.r = OriginalColorRed;
                GetComponent<tk2dSprite>().color = tmpColor;    
                yield return new WaitForSeconds(0.05f);
            }
            Debug.Log("Flicker Boss Color");
        }
        SetBossHeadCollider(RuntimeServices.UnboxBoolean(tmp));
        if (RuntimeServices.ToBool(tmp))
        {
            yield return new WaitForSeconds((float)4);
            for (i = 0; i <= 3; i++)
            {
                var tmpColor = GetComponent<tk2dSprite>().color;
                tmpColor.r = 0;
                GetComponent<tk2dSprite>().color = tmpColor;    
                yield return new WaitForSeconds(0.05f);
                tmpColor = GetComponent<tk2dSprite>().color;
                tmpColor.r = OriginalColorRed;
                GetComponent<tk2dSprite>().color = tmpColor;    
                yield return new WaitForSeconds(0.05f);
            }
            SetBossHeadCollider(false);
        }
    }
    /// <summary>
    /// Smash attack started by Update, either after a hit ("hitRecover", which adds the grow sound
    /// and a roar) or when the platform pattern draws 0 ("smashAttack"). Setting mode to "smash"
    /// before the first yield stops the polling coroutines from acting.
    /// </summary>
    public virtual System.Collections.IEnumerator SmashFistsSeq(string tmpMode)
    {
        mode = "smash";
        // Freezes x at the current position and aims y at 13 while waiting 2 seconds.
        targetBossCords.x = transform.position.x;
        targetBossCords.y = 13;
        yield return new WaitForSeconds((float)2);
		
        if (tmpMode == "hitRecover")
            MainGameScript.QueSound("SndGrow");
		
        // Rises 0.2 per 0.01 s step until y reaches 12.7, stopping early if the death state has
        // begun.
        while (!(transform.position.y >= 12.7f) && animState != "dead")
        {
            var tmpY = transform.position.y + 0.2f;
            var risePos = transform.position;
            risePos.y = tmpY;
            transform.position = risePos; 
            yield return new WaitForSeconds(0.01f);
        }
        // Resets the movement state left over from an UpdateBossMovement that Update stopped by
        // name.
        bossMovementInProgress = false;
        nextBossMovementCounter = 0;
        yield return new WaitForSeconds(0.2f);
        // Keeps Update drawing the boss toward targetBossCords while UpdateBossMovement leaves x
        // unchanged.
        bossMovementXLock = true;
        var tmpX = 12.7f;
        var tmpVector = transform.position;
        tmpVector.y = tmpX;
        transform.position = tmpVector;
        // A second route to the death sequence, for when health is already at or below 0 once the
        // boss is back up.
        if (health <= 0)
        {
            deathSeqJustStarted = true;
            Debug.Log("10-12-19 Check if boss should be dead. - FORCE BOSS DEAD.....");
        } else
        {
            yield return new WaitForSeconds((float)(float).2);
            StartCoroutine(LavaSplashEffect(2, rightFistCollider.transform.position.x));
            // Each swing plays its animation and starts a lava splash at the opposite-named fist,
            // which lands 0.3 s later. After 0.75 s, that fist's collider is enabled for only 0.03
            // s, together with a shake and a sound.
            animState = "leftAttack";
            yield return new WaitForSeconds(0.75f);
            SetRightFistColliders(true);
            MainGameScript.ShakeScreen(3);
            MainGameScript.QueSound("SndIdolBossFistSmash");
            yield return new WaitForSeconds(0.03f);
            SetRightFistColliders(false);
            StartCoroutine(LavaSplashEffect(2, leftFistCollider.transform.position.x));
            animState = "rightAttack";
            yield return new WaitForSeconds(0.75f);
            SetLeftFistColliders(true);
            MainGameScript.ShakeScreen(3);
            MainGameScript.QueSound("SndIdolBossFistSmash");
            yield return new WaitForSeconds(0.03f);
            SetLeftFistColliders(false);
            // Rocks fall alongside the rest of the sequence.
            StartCoroutine(StartFallingRocks());
            if (tmpMode == "hitRecover")
            {
                animState = "roar";
                MainGameScript.QueSound("SndIdolBossScream");
                MainGameScript.QueSound("SndIdolBossScream");
                yield return new WaitForSeconds((float)(float).8);
            }
            animState = "idle";
            // Releases the platform polling, which a stopped instance may have left at 1.
            nextPlatformPatternChangeCounter = 0;
            mode = "battle";
            bossMovementXLock = false;
        }
    }

    /// <summary>
    /// Drops 18 rocks from y 29, 0.2 s apart. Random.Range(0, 4) yields 0 to 3, so half the rocks
    /// are small and a quarter each are medium or large. Integer x offsets run from -21 to 20, or
    /// from -16 to 20 for medium rocks.
    /// </summary>
    public virtual System.Collections.IEnumerator StartFallingRocks()
    {
        var rndSize = 0;
        var dropCount = 0;
        MainGameScript.ShakeScreen(60);
        MainGameScript.QueSound("Snd_6SecRumble");
        for (dropCount = 0; dropCount < 18; dropCount++)
        {
            rndSize = Random.Range(0, 4);
            MainGameScript.ShakeScreen(3);
            if (rndSize <= 1)
                Instantiate(LavaRockSmallPrefab, new Vector3(transform.position.x + Random.Range(-21, 21), 29, -3), Quaternion.identity);
            if (rndSize == 2)
                Instantiate(LavaRockMediumPrefab, new Vector3(transform.position.x + Random.Range(-16, 21), 29, -3), Quaternion.identity);
            if (rndSize == 3)
                Instantiate(LavaRockLargePrefab, new Vector3(transform.position.x + Random.Range(-21, 21), 29, -3), Quaternion.identity);
            yield return new WaitForSeconds(0.2f);
        }
    }
    /// <summary>
    /// Maps animState to a clip but only starts it when nothing is playing, so a new state takes
    /// effect once the current clip has ended. "dead" reuses the Hit clip.
    /// </summary>
    public virtual void AnimationManager()
    {
        if (animState == "idle")
            if (!anim.Playing)
                if (!anim.IsPlaying("Idle"))
                    anim.Play("Idle");
        if (animState == "leftAttack")
            if (!anim.Playing)
                if (!anim.IsPlaying("LeftAttack"))
                    anim.Play("LeftAttack");
        if (animState == "rightAttack")
            if (!anim.Playing)
                if (!anim.IsPlaying("RightAttack"))
                    anim.Play("RightAttack");
        if (animState == "roar")
            if (!anim.Playing)
                if (!anim.IsPlaying("Roar"))
                    anim.Play("Roar");
        if (animState == "hit" || animState == "dead")
            if (!anim.Playing)
                if (!anim.IsPlaying("Hit"))
                    anim.Play("Hit");
    }

    /// <summary>
    /// Sets each platform's target y; Update does the moving. Pattern 0 puts all four at -5.6.
    /// Pattern 1 is -11, 0.3, -11, -3.5; pattern 2 alternates -3.5 and -11; pattern 3 is -11, -3.5,
    /// -11, -0.3. Only pattern 0 also sets the wall targets. Other ids change no targets but are
    /// still stored, and every call plays the fire sound.
    /// </summary>
    public virtual void SetPlatformPattern(int tmpId)
    {
        MainGameScript.QueSound("SndFireLong");
        if (tmpId == 0)
        {
            target1Pos.x = platform1.transform.position.x;
            target1Pos.y = -5.6f;
            target1Pos.z = platform1.transform.position.z;
            target2Pos.x = platform2.transform.position.x;
            target2Pos.y = -5.6f;
            target2Pos.z = platform2.transform.position.z;
            target3Pos.x = platform3.transform.position.x;
            target3Pos.y = -5.6f;
            target3Pos.z = platform3.transform.position.z;
            target4Pos.x = platform4.transform.position.x;
            target4Pos.y = -5.6f;
            target4Pos.z = platform4.transform.position.z;
            targetLeftWallPos.x = 171.39f;
            targetLeftWallPos.y = -5.74f;
            targetRightWallPos.x = 214.75f;
            targetRightWallPos.y = -5.74f;
        }
        if (tmpId == 1)
        {
            target1Pos.x = platform1.transform.position.x;
            target1Pos.y = -11f;
            target1Pos.z = platform1.transform.position.z;
            target2Pos.x = platform2.transform.position.x;
            target2Pos.y = .3f;
            target2Pos.z = platform2.transform.position.z;
            target3Pos.x = platform3.transform.position.x;
            target3Pos.y = -11f;
            target3Pos.z = platform3.transform.position.z;
            target4Pos.x = platform4.transform.position.x;
            target4Pos.y = -3.5f;
            target4Pos.z = platform4.transform.position.z;
        }
        if (tmpId == 2)
        {
            target1Pos.x = platform1.transform.position.x;
            target1Pos.y = -3.5f;
            target1Pos.z = platform1.transform.position.z;
            target2Pos.x = platform2.transform.position.x;
            target2Pos.y = -11f;
            target2Pos.z = platform2.transform.position.z;
            target3Pos.x = platform3.transform.position.x;
            target3Pos.y = -3.5f;
            target3Pos.z = platform3.transform.position.z;
            target4Pos.x = platform4.transform.position.x;
            target4Pos.y = -11;
            target4Pos.z = platform4.transform.position.z;
        }
        if (tmpId == 3)
        {
            target1Pos.x = platform1.transform.position.x;
            target1Pos.y = -11f;
            target1Pos.z = platform1.transform.position.z;
            target2Pos.x = platform2.transform.position.x;
            target2Pos.y = -3.5f;
            target2Pos.z = platform2.transform.position.z;
            target3Pos.x = platform3.transform.position.x;
            target3Pos.y = -11f;
            target3Pos.z = platform3.transform.position.z;
            target4Pos.x = platform4.transform.position.x;
            target4Pos.y = -0.3f;
            target4Pos.z = platform4.transform.position.z;
        }
		
        currentPlatformPatternId = tmpId;
    }

    /// <summary>
    /// Started every frame by Update; it acts only in "battle", when the boss is not moving and no
    /// other instance is waiting. After 1 s it picks an integer x from 182 to 203 (the maximum is
    /// excluded) unless x is locked, counts the move, opens a hit window every 7th move, and aims y
    /// at 12.78.
    /// </summary>
    public virtual System.Collections.IEnumerator UpdateBossMovement()
    {
        if (!bossMovementInProgress && nextBossMovementCounter == 0 && mode == "battle")
        {
            Debug.Log("NO BOSS MOVING AT THIS MOMENT.");
            // Raised before the yield so that the instances started on the following frames fail
            // the guard.
            nextBossMovementCounter++;
            yield return new WaitForSeconds(1);
            var randX = 0;
            if (!bossMovementXLock)
            {
                randX = Random.Range(182, 204);
                targetBossCords.x = randX;
                movementCycle++;
            }
            // Example: movementCycle starts at 3, so moves bring it to 4, 5, 6 and 7; the 4th move
            // opens the first window and resets the count to 0.
            if (movementCycle >= 7)
            {
                movementCycle = 0;
                StartCoroutine(SetAllowHit(true));
            }
            targetBossCords.y = 12.78f;
            nextBossMovementCounter = 0;
        }
    }

    /// <summary>
    /// Started every frame; it acts in "battle" once the platforms have settled. It draws the next
    /// pattern, waits 3 s, reacts, then applies the pattern and counts the change.
    /// </summary>
    public virtual System.Collections.IEnumerator CheckForNextPlatformPatternChange()
    {
        if (!platformMovementInProgress && nextPlatformPatternChangeCounter == 0 && mode == "battle")
        {
            nextPlatformPatternChangeCounter++;
            var nextPatternId = 0;
            // Random.Range(0, 5) gives 0 to 4, and 4 is folded into 0, so pattern 0 has a 2 in 5
            // chance and patterns 1 to 3 a 1 in 5 chance each.
            nextPatternId = Random.Range(0, 5);
            if (nextPatternId > 3)
                nextPatternId = 0;
            yield return new WaitForSeconds(3f);
            // After the first change, drawing 0 requests a smash attack from Update.
            if (globalPlatformChangedCounter > 0 && nextPatternId == 0)
                startBossSmashAttackSeq = true;
            if (globalPlatformChangedCounter > 0)
                if (nextPatternId == 2 || nextPatternId == 0 || nextPatternId == 1)
                    {
                // Spawns two bats 2 s apart above 50 health and spits fire below it; since health
                // steps through 105, 85, 65, 45, 25 and 5, exactly 50 never occurs. If a smash was
                // just requested and bats spawn, Update stops this instance during the 2 s wait,
                // so the second bat and the pattern change below are skipped.
                if (health > 50)
                {
                    StartCoroutine(SpawnRedBat());
                    yield return new WaitForSeconds(2);
                    StartCoroutine(SpawnRedBat());
                }
                if (health < 50)
                    StartCoroutine(SpitFire());
                    }
            SetPlatformPattern(nextPatternId);
            nextPlatformPatternChangeCounter = 0;
            globalPlatformChangedCounter++;
        }
    }
    /// <summary>
    /// 11 smoke puffs 0.05 s apart, a 0.5 s pause, then 21 flames 0.06 s apart, each within 2 units
    /// of the boss's x.
    /// </summary>
    public virtual System.Collections.IEnumerator SpitFire()
    {
        var i = 0;
        float xOffset = 0;
        for (i = 0; i <= 10; i++)
        {
            xOffset = Random.RandomRange(-2f, 2f);
            Instantiate(whitePoofObj, new Vector3(transform.position.x + xOffset, transform.position.y + .2f, -1), Quaternion.identity);
            yield return new WaitForSeconds(0.05f);
        }
        yield return new WaitForSeconds(0.5f);
        MainGameScript.QueSound("SndFireLong");
        for (i = 0; i <= 20; i++)
        {
            xOffset = Random.RandomRange(-2f, 2f);
            Instantiate(smallFlameObj, new Vector3(transform.position.x + xOffset, transform.position.y + .2f, -2), Quaternion.identity);
            yield return new WaitForSeconds(0.06f);
        }
    }
    /// <summary>
    /// Type 1 waits 0.3 s, then spawns eight pairs of splashes: pair i sits 2 + i units either side
    /// of the boss and 5.25 - i high, so the spray fans outward and down. Type 2 spawns one splash
    /// at xTarget, y 5.25. Any other type spawns nothing.
    /// </summary>
    public virtual System.Collections.IEnumerator LavaSplashEffect(int splashType, float xTarget)
    {
        var i = 0;
        if (splashType == 1)
        {
            yield return new WaitForSeconds((float)(float).3);
            for (i = 0; i <= 7; i++)
            {
                MainGameScript.QueSound("SndWaterSplash");
                MainGameScript.QueSound("SndWaterSplash");
                Instantiate(lavaSplashObj, new Vector3(transform.position.x-(i+2), 5.25f-i, .6f), Quaternion.identity);
                Instantiate(lavaSplashObj, new Vector3(transform.position.x+(i+2), 5.25f-i, .6f), Quaternion.identity);
                yield return new WaitForSeconds(0.04f);
            }
        }
        if (splashType == 2)
        {
            yield return new WaitForSeconds((float)(float).3);
            Instantiate(lavaSplashObj, new Vector3(xTarget, 5.25f, .6f), Quaternion.identity);
        }
    }

    /// <summary>
    /// Two sparkles flank the boss. After 0.25 s a puff appears, and 0.5 s later the bat appears at
    /// that x; y is read again at each spawn, so it follows the boss's height.
    /// </summary>
    public virtual System.Collections.IEnumerator SpawnRedBat()
    {
        float tmpX  = 0;
        Instantiate(sparkleObj, new Vector3(transform.position.x-2.5f, transform.position.y + 2, -.12f), Quaternion.identity);
        Instantiate(sparkleObj, new Vector3(transform.position.x+2.5f, transform.position.y + 2, -.12f), Quaternion.identity);
        yield return new WaitForSeconds((float)(float).25);
        tmpX = transform.position.x;
        Instantiate(whitePoofObj, new Vector3(tmpX, transform.position.y, -.12f), Quaternion.identity);
        yield return new WaitForSeconds((float)(float).5);
        Instantiate(redBatObj, new Vector3(tmpX, transform.position.y, -.12f), Quaternion.identity);
    }

    //Fill boss life meter sequence//
    public virtual System.Collections.IEnumerator FillPowerMeter()
    {
        isFillLifeMeterRunning++;
        if (isFillLifeMeterRunning == 1)
        {
            {
                var tmpX = GameObject.FindGameObjectWithTag("HUD").transform.position.x + 29.75f;
                var tmpVector = GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position;
                tmpVector.x = tmpX;
                GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position = tmpVector;
            }
            MainGameScript.SetHudGemCountVisible(false);
            for (health = 0; health <= 100; health += 5)
            {
                MainGameScript.DrawBossLifeMeter(health);
                MainGameScript.currentBossID = bossType;
                MainGameScript.QueSound("EnemyHit");
                yield return new WaitForSeconds((float)(float).05);
            }
            if (health >= 100)
                PlayerScript.AllowPlayerControl = true;
        }
    }

    /// <summary>
    /// Opens or closes the boss's own collider and allowHit together, so weapon contacts count only
    /// while both are open. Each call also resets the box collider's center and size.
    /// </summary>
    public virtual void SetBossHeadCollider(bool tmp)
    {
        GetComponent<Renderer>().GetComponent<Collider>().enabled = tmp;
        allowHit = tmp;
        ((BoxCollider)GetComponent(typeof(BoxCollider))).center = new Vector3((float)0, (float)- 0.01, (float)0);
        ((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3((float).73, (float)1.12, (float)1);
    }

    /// <summary>
    /// Redraws the meter at the new health and closes the head collider; after 0.5 s it raises the
    /// death flag if health is at or below 0.
    /// </summary>
    public virtual System.Collections.IEnumerator UpdateBossHealth()
    {
        MainGameScript.DrawBossLifeMeter(health);
        SetBossHeadCollider(false);
        yield return new WaitForSeconds(0.5f);
        if (health <= 0)
            deathSeqJustStarted = true;
    }

    /// <summary>
    /// Reaction to a non-lethal hit. Setting mode and animState to "hit" pauses the polling
    /// coroutines and blocks further hits. After 13 particle bursts, a green flicker and a lava
    /// splash, the boss sinks 0.6 per step until y is below -3. It then returns to "battle" and
    /// raises the flag that makes Update start SmashFistsSeq("hitRecover") to lift it again.
    /// </summary>
    public virtual System.Collections.IEnumerator BossHitSeq()
    {
        animState = "hit";
        mode = "hit";
        var i = 0;
        var randXoffset = 0f;
        var randYoffset = 0f;
        randXoffset = UnityEngine.Random.Range(.1f, .23f);
        randYoffset = UnityEngine.Random.Range((float)0f, (float)(float).22);
        SetBossHeadCollider(false);
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        // Four flickers, with green at 0.5 and then back to 1, taking 0.8 s in all; red and blue
        // are left as SetAllowHit set them.
        for (i = 0; i <= 3; i++)
        {
            var tmpColorGreen = 0.5f;
            var tmpColor = GetComponent<tk2dSprite>().color;
            tmpColor.g = tmpColorGreen;
            GetComponent<tk2dSprite>().color = tmpColor;    
            yield return new WaitForSeconds((float)(float).1);
            tmpColorGreen = 1f;
            tmpColor = GetComponent<tk2dSprite>().color;
            tmpColor.g = tmpColorGreen;
            GetComponent<tk2dSprite>().color = tmpColor;    
            yield return new WaitForSeconds((float)(float).1);
        }
        StartCoroutine(LavaSplashEffect(1, 0));
        yield return new WaitForSeconds((float)(float).25);
        while (transform.position.y > -3)
        {
            var tmpY = transform.position.y - 0.6f;
            var tmpVector = transform.position;
            tmpVector.y = tmpY;
            transform.position = tmpVector; 
            yield return new WaitForSeconds((float)(float).01);
        }
        animState = "idle";
        mode = "battle";
        startBossHitUpandSmashSeq = true;
    }

    /// <summary>
    /// Spawns a puff and one hit particle on the player's side of the boss, 0.75 units out and 0.5
    /// up. The particle is tinted grey, or orange when ParticleColor is "red", and is configured
    /// through SendMessage with random offsets, the shot type and the side.
    /// </summary>
    public virtual void ShowHitParticles()
    {
        var i = 0;
        GameObject go = null;
        var tmpXoffset = 0f;
        var tmpYoffset = 0f;
        tmpXoffset = Random.Range(.1f, .23f);
        tmpYoffset = Random.Range((float)0, (float)(float).22);
        var tmpColor = 0f;
        Instantiate(whitePoofObj, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        // A player x strictly less than the boss's x counts as left, giving direction 2; equal x
        // counts as right.
        if (!(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x >= transform.position.x))
        {
            direction = 2;
            go = Instantiate(EnemyHitParticle, new Vector3(transform.position.x - .75f, transform.position.y + .5f, -3), Quaternion.identity) as GameObject;
        } else
        {
            direction = 1;
            go = Instantiate(EnemyHitParticle, new Vector3(transform.position.x + .75f, transform.position.y + .5f, -3), Quaternion.identity) as GameObject;
        }
        tmpColor = 0.5f;
        var tmpColorParticle = go.GetComponentInChildren<tk2dSprite>().color;
        tmpColorParticle.r = tmpColor;
        go.GetComponentInChildren<tk2dSprite>().color =  tmpColorParticle;
        tmpColor = .5f;
        tmpColorParticle = go.GetComponentInChildren<tk2dSprite>().color;
        tmpColorParticle.g = tmpColor;
        go.GetComponentInChildren<tk2dSprite>().color =  tmpColorParticle;
        tmpColor = .5f;
        tmpColorParticle = go.GetComponentInChildren<tk2dSprite>().color;
        tmpColorParticle.b = tmpColor;
        go.GetComponentInChildren<tk2dSprite>().color =  tmpColorParticle;
        if (ParticleColor == "red")
        {
            tmpColor = 1f;
            tmpColorParticle = go.GetComponentInChildren<tk2dSprite>().color;
            tmpColorParticle.r = tmpColor;
            go.GetComponentInChildren<tk2dSprite>().color =  tmpColorParticle;
            tmpColor = .5f;
            tmpColorParticle = go.GetComponentInChildren<tk2dSprite>().color;
            tmpColorParticle.g = tmpColor;
            go.GetComponentInChildren<tk2dSprite>().color =  tmpColorParticle;
            tmpColor = 0f;
            tmpColorParticle = go.GetComponentInChildren<tk2dSprite>().color;
            tmpColorParticle.b = tmpColor;
            go.GetComponentInChildren<tk2dSprite>().color =  tmpColorParticle;
        }
		
        go.SendMessage("SetXoffset", tmpXoffset);
        go.SendMessage("SetYoffset", tmpYoffset);
        go.SendMessage("SetTexture", shotObjType);
        go.SendMessage("SetDirection", direction);
        go.SendMessage("SetShotType", shotObjType);
        go.SendMessage("SetGravity", true);
    }

    /// <summary>
    /// Started once by Update. It freezes the animation, clears the bats, plays explosions, records
    /// the defeat and saves, and sinks the boss. It then raises and hides the idol reward and ends
    /// with the calendar piece and eight death particles.
    /// </summary>
    public virtual System.Collections.IEnumerator DeathSeq()
    {
        Debug.Log("DeathSeq() Start...");
        var i = 0;
        var randX = 0f;
        var randY = 0f;
        // Skipped when MainGameScript._battleRoyalForceBossFight is set.
        if (!MainGameScript._battleRoyalForceBossFight)
            PlayerScript.bossDefeatedPlayerInv = true;
        // Playing Idle briefly and then stopping leaves the sprite on an Idle frame.
        anim.Play("Idle");
        yield return new WaitForSeconds(0.1f);
        anim.Stop();
        for (i = 0; i <= 3; i++)
        {
            var tmpColorGreen = 0.5f;
            var tmpColor = GetComponent<tk2dSprite>().color;
            tmpColor.g = tmpColorGreen;
            GetComponent<tk2dSprite>().color = tmpColor;    
            yield return new WaitForSeconds((float)(float).1);
            tmpColorGreen = 1f;
            tmpColor = GetComponent<tk2dSprite>().color;
            tmpColor.g = tmpColorGreen;
            GetComponent<tk2dSprite>().color = tmpColor;    
            yield return new WaitForSeconds((float)(float).1);
        }
        // Bats are moved to x 9999 rather than destroyed, each leaving a puff where it was.
        var batCount = GameObject.FindGameObjectsWithTag("EnemyFireBat");
        var c = batCount.Length;
        for (i = 0; i < c; i++)
        {
            Instantiate(whitePoofObj, new Vector3(batCount[i].transform.position.x, batCount[i].transform.position.y, -.12f), Quaternion.identity);
            {
                var targetPos = 9999;
                var tmpTargetPos = batCount[i].transform.position;
                tmpTargetPos.x = targetPos;
                batCount[i].transform.position = tmpTargetPos;
            }
        }
        // 41 rounds, 0.07 s apart (about 2.9 s), each a fire puff and a white puff within 7 units
        // of the boss.
        for (i = 0; i <= 40; i++)
        {
            randX = Random.Range(transform.position.x - 7, transform.position.x + 7);
            randY = Random.Range(transform.position.y - 7, transform.position.y + 7);
            Instantiate(firePoofObj, new Vector3(randX, randY, -.12f), Quaternion.identity);
            randX = Random.Range(transform.position.x - 7, transform.position.x + 7);
            randY = Random.Range(transform.position.y - 7, transform.position.y + 7);
            MainGameScript.QueSound("blockhit");
            Instantiate(whitePoofObj, new Vector3(randX, randY, -.12f), Quaternion.identity);
            yield return new WaitForSeconds(0.07f);
        }
        // Progress is recorded and saved before the reward appears.
        BGMManagerScript.QueSong("StopSong");
        PlayerScript.SetPlayerMovement(false);
        Debug.Log("SAVING BOSS DEFEATED STATUS : " + bossType);
        PlayerScript.SetBossDefeated(bossType);
        MainGameScript.SetSaveLevelCompleteFlag(SceneIDScript._thisSceneFileName, true);
        yield return new WaitForSeconds(.1f);
        MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
        StartCoroutine(LavaSplashEffect(1, 0));
        yield return new WaitForSeconds((float)(float).25);
        // Sinks 0.4 per pass, with a jiggle, until y is at or below -1.
        while (transform.position.y > -1)
        {
            var tmpY = transform.position.y - 0.2f;
            var tmpVector = transform.position;
            tmpVector.y = tmpY;
            transform.position = tmpVector; 
			
            var tmpX = transform.position.x - 0.075f;
            tmpVector = transform.position;
            tmpVector.x = tmpX;
            transform.position = tmpVector; 
			
            yield return new WaitForSeconds((float)(float).03);
            tmpY = transform.position.y - 0.2f;
            tmpVector = transform.position;
            tmpVector.y = tmpY;
            transform.position = tmpVector; 
			
            tmpX = transform.position.x + 0.075f;
            tmpVector = transform.position;
            tmpVector.x = tmpX;
            transform.position = tmpVector; 
			
            yield return new WaitForSeconds((float)(float).03);
        }
        GameObject smallIdol= null;
        // Random.Range with equal integer bounds returns that bound, so the idol appears at x 193,
        // y 0.
        smallIdol = Instantiate(smallIdolRewardObj, new Vector3(Random.Range(193, 193), 0, .6f), Quaternion.identity) as GameObject;
        yield return new WaitForSeconds((float)4);
        MainGameScript.ShakeScreen(3);
        StartCoroutine(LavaSplashEffect(2, smallIdol.transform.position.x));
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(LavaSplashEffect(2, smallIdol.transform.position.x-.5f));
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(LavaSplashEffect(2, smallIdol.transform.position.x-.5f));
        // 121 steps of 0.1 raise the idol 12.1 units over about 2.4 s.
        for (i = 0; i <= 120; i++)
        {
            var tmpY = smallIdol.transform.position.y + .1f;
            var tmpVector = smallIdol.transform.position;
            tmpVector.y = tmpY;
            smallIdol.transform.position = tmpVector; 
            yield return new WaitForSeconds(.02f);
        }
        MainGameScript.QueSound("SndSecretFound");
        yield return new WaitForSeconds((float)3);
        Instantiate(sparkleObj, new Vector3(193, smallIdol.transform.position.y, .6f), Quaternion.identity);
		
        {
            // Sent to y 999, out of view, rather than destroyed; the later splashes still use its
            // x.
            var targetPos = 999;
            var tmpTargetPos = smallIdol.transform.position;
            tmpTargetPos.y = targetPos;
            smallIdol.transform.position = tmpTargetPos;
        }
        yield return new WaitForSeconds((float)1);
        StartCoroutine(LavaSplashEffect(2, smallIdol.transform.position.x));
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(LavaSplashEffect(2, smallIdol.transform.position.x-2));
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(LavaSplashEffect(2, smallIdol.transform.position.x+2));
        MainGameScript.ShakeScreen(7);
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(CreateCalendarPiece(ThisBossCalId));
        MainGameScript.QueSound("BossHit");
        // Eight particles from one point, each given a direction from 1 to 8.
        var go = Instantiate(BossDeathParticleObj, new Vector3((float)193, (float)16.8, (float).6), Quaternion.identity) as GameObject;
        go.SendMessage("SetParticleDirection", 1);
        go = Instantiate(BossDeathParticleObj, new Vector3((float)193, (float)16.8, (float).6), Quaternion.identity) as GameObject;
        go.SendMessage("SetParticleDirection", 2);
        go = Instantiate(BossDeathParticleObj, new Vector3((float)193, (float)16.8, (float).6), Quaternion.identity) as GameObject;
        go.SendMessage("SetParticleDirection", 3);
        go = Instantiate(BossDeathParticleObj, new Vector3((float)193, (float)16.8, (float).6), Quaternion.identity) as GameObject;
        go.SendMessage("SetParticleDirection", 4);
        go = Instantiate(BossDeathParticleObj, new Vector3((float)193, (float)16.8, (float).6), Quaternion.identity) as GameObject;
        go.SendMessage("SetParticleDirection", 5);
        go = Instantiate(BossDeathParticleObj, new Vector3((float)193, (float)16.8, (float).6), Quaternion.identity) as GameObject;
        go.SendMessage("SetParticleDirection", 6);
        go = Instantiate(BossDeathParticleObj, new Vector3((float)193, (float)16.8, (float).6), Quaternion.identity) as GameObject;
        go.SendMessage("SetParticleDirection", 7);
        go = Instantiate(BossDeathParticleObj, new Vector3((float)193, (float)16.8, (float).6), Quaternion.identity) as GameObject;
        go.SendMessage("SetParticleDirection", 8);
        yield return new WaitForSeconds((float)(float)3.5);
        MainGameScript.QueSound("WarpEffect");
    }

    /// <summary>
    /// Spawns the piece at (192, 13.4) turned 180 degrees about y, gives it the id, shows it with
    /// its appear animation, and hides it after 3 s.
    /// </summary>
    public virtual System.Collections.IEnumerator CreateCalendarPiece(int tmpId)
    {
        GameObject go = null;
        go = Instantiate(CalendarPiece, new Vector3((float)192, (float)13.4, (float).8), Quaternion.Euler((float)0, 180, (float)0)) as GameObject;
        go.SendMessage("SetCalendarId", tmpId);
        go.SendMessage("SetCalPieceVisibility", true);
        go.SendMessage("AppearAnimation", true);
        yield return new WaitForSeconds((float)3);
        go.SendMessage("SetCalPieceVisibility", false);
    }

    /// <summary>
    /// Runs every physics step while something overlaps the boss collider. The first check starts
    /// the intro only once, because pedistalMode then leaves "idle". The second counts a hit from a
    /// "Boom"-named object or a whip hitbox, but only while allowHit is set and mode is "battle" or
    /// "smash".
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "PlayerSprite")
            if (PlayerScript._hasItemIdol)
                if (pedistalMode == "idle")
                {
                    pedistalMode = "lowering";
                    StartCoroutine(LowerPedistal());
                }
        if (other.name.StartsWith("Boom", StringComparison.Ordinal) || other.tag == "WhipHitBox")
        
            if (allowHit)
            if (health >= 0)
                if (mode == "battle" || mode == "smash")
                {
                    // Closing the collider first keeps the same overlap from landing again on the
                    // next step.
                    SetBossHeadCollider(false);
                    health -= 20;
                    MainGameScript.QueSound("BossHit");
                    StartCoroutine(UpdateBossHealth());
                    // Only a surviving boss gets the hit sequence. At 5 health a hit leaves -15,
                    // and UpdateBossHealth then raises the death flag.
                    if (health > 0)
                        StartCoroutine(BossHitSeq());
                }
    }

    /// <summary>
    /// Looks up the animator on this object and assigns it to anim.
    /// </summary>
    public virtual void Main()
    {
        anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
    }
    public IdolBossScript()
    {
    }
}
