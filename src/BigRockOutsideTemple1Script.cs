/*
 * Runs a boss fight with a large rock. The rock stays hidden and intangible until a trigger
 * switches it to battle, then it takes hits from boomerang, whip or bomb colliders until its
 * health runs out. Each accepted hit locks out further hits for a short time, shakes the rock,
 * sprays particles, tints it by remaining health and, if no burst is already falling, rains lava
 * rocks. The collision handler and several overlapping coroutines share mode, allowHit, health and
 * rocksFallingStatus. At zero health a single death sequence hides the rock, clears falling rocks,
 * drops the floor and records the clear in PlayerPrefs for the current profile.
 */
using System.Collections;
[System.Serializable]
public class BigRockOutsideTemple1Script : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Holds "hide", "battle" or "death"; SetMode compares these exact strings, so any other value
    /// changes no components.
    /// </summary>
    public string mode;
    
    /// <summary>
    /// Starts at 50 in Start; each accepted hit removes one, so 50 hits end the fight.
    /// </summary>
    public int health;
    
    /// <summary>
    /// Cleared on each accepted hit and set again by UpdateHealth about 0.4 s later, so rapid
    /// overlaps from one attack count once.
    /// </summary>
    public bool allowHit;
    
    /// <summary>
    /// 0 while alive, 1 once health reaches zero, 2 after DeathSeq switches to death mode; the
    /// check for 0 keeps DeathSeq from starting twice.
    /// </summary>
    public int deathSeqCounter;
    
    /// <summary>
    /// Passed to each hit particle: 2 when the player is left of the rock, 1 otherwise.
    /// </summary>
    public int direction;
    
    public UnityEngine.GameObject EnemyHitParticle;
    
    public float roundTimeLeft;
    
    public UnityEngine.GameObject whitePoofPrefab;
    
    public UnityEngine.GameObject floorObj;
    
    public UnityEngine.GameObject leftDoorExirCollider;
    
    private UnityEngine.GameObject LavaRockLargePrefab;
    
    private UnityEngine.GameObject LavaRockMediumPrefab;
    
    private UnityEngine.GameObject LavaRockSmallPrefab;
    
    /// <summary>
    /// True while StartFallingRocks runs, so UpdateHealth does not start a second, overlapping
    /// burst.
    /// </summary>
    private bool rocksFallingStatus;
    
    public BigRockOutsideTemple1Script()
    {
    }
    public void Start()
    {
        deathSeqCounter = 0;
        // The hide branch of SetMode has no yield, so StartCoroutine runs it to the end right here
        // and hides the rock at once.
        StartCoroutine(SetMode("hide"));
        health = 50;
        // Prefabs are loaded by name from a Resources folder; a name that is not found leaves the
        // field null.
        LavaRockLargePrefab = ((UnityEngine.GameObject) (UnityEngine.Resources.Load("FallingLavaRockLargePrefab", typeof(UnityEngine.GameObject))) );
        LavaRockMediumPrefab = ((UnityEngine.GameObject) (UnityEngine.Resources.Load("FallingLavaRockMediumPrefab", typeof(UnityEngine.GameObject))) );
        LavaRockSmallPrefab = ((UnityEngine.GameObject) (UnityEngine.Resources.Load("FallingLavaRockSmallPrefab", typeof(UnityEngine.GameObject))) );
        rocksFallingStatus = false;
        // Pushes the floor to z -100 until battle mode moves it to -1.3.
        int zVar = -100;
        UnityEngine.Vector3 tmpFlrPos = floorObj.transform.localPosition;
        tmpFlrPos.z = zVar;
        floorObj.transform.localPosition = tmpFlrPos;
    }
    public IEnumerator SetMode(string tmp)
    {
        mode = tmp;
        if (mode == "hide")
        {
            gameObject.GetComponent<UnityEngine.Collider>().enabled = false;
            gameObject.GetComponent<UnityEngine.Renderer>().enabled = false;
            ((MovingTwoPointScript) (GetComponent(typeof(MovingTwoPointScript))) ).inFocus = false;
            ((MovingTwoPointScript) (GetComponent(typeof(MovingTwoPointScript))) ).Speed = 0;
            allowHit = false;
        }
        if (mode == "battle")
        {
            // Stops the current track before queueing the boss track.
            BGMManagerScript.QueSong("StopSong");
            BGMManagerScript.QueSong("Boss1");
            gameObject.GetComponent<UnityEngine.Collider>().enabled = true;
            gameObject.GetComponent<UnityEngine.Renderer>().enabled = true;
            UnityEngine.Vector3 tmpFlrPos = floorObj.transform.localPosition;
            tmpFlrPos.z = -1.3f;
            floorObj.transform.localPosition = tmpFlrPos;
            float randXoffset = 0;
            float randYoffset = 0;
            int i = 0;
            // Runs 9 times (i from 0 to 8), 0.05 s apart, so movement and hits stay off for about
            // 0.45 s while poofs appear at the fixed x positions 354 and 310.
            while (i <= 8)
            {
                randXoffset = UnityEngine.Random.Range(-1f, 1f);
                randYoffset = UnityEngine.Random.Range(-5f, 5f);
                UnityEngine.Object.Instantiate(whitePoofPrefab, new UnityEngine.Vector3(354f + randXoffset, 13.5f + randYoffset, - 3f), UnityEngine.Quaternion.identity);
                UnityEngine.Object.Instantiate(whitePoofPrefab, new UnityEngine.Vector3(310f + randXoffset, 13.5f + randYoffset, - 3f), UnityEngine.Quaternion.identity);
                yield return new UnityEngine.WaitForSeconds(0.05f);
                i++;
            }
            ((MovingTwoPointScript) (GetComponent(typeof(MovingTwoPointScript))) ).inFocus = true;
            ((MovingTwoPointScript) (GetComponent(typeof(MovingTwoPointScript))) ).Speed = 6;
            allowHit = true;
        }
        if (mode == "death")
        {
            BGMManagerScript.QueSong("StopSong");
            // The renderer stays enabled here; DeathSeq hides it later by switching to hide mode.
            gameObject.GetComponent<UnityEngine.Collider>().enabled = false;
            ((MovingTwoPointScript) (GetComponent(typeof(MovingTwoPointScript))) ).inFocus = false;
            ((MovingTwoPointScript) (GetComponent(typeof(MovingTwoPointScript))) ).Speed = 0;
            allowHit = false;
        }
    }
    public void StopFallingRocks()
    {
        // Destroys every object tagged FallingRock in the scene, not only the ones this script
        // spawned.
        UnityEngine.GameObject[] casesToClear = UnityEngine.GameObject.FindGameObjectsWithTag("FallingRock");
        foreach (UnityEngine.GameObject uaa in casesToClear)
        {
            UnityEngine.Object.Destroy(uaa);
        }
    }
    public IEnumerator StartFallingRocks()
    {
        int rndSize = default(int);
        int dropCount = default(int);
        rocksFallingStatus = true;
        
        rndSize = 0;
        dropCount = 0;
        // Four drops 0.2 s apart, so a burst takes about 0.8 s.
        while (dropCount < 4)
        {
            // Integer Random.Range excludes the maximum and gives 0 to 3: 0 or 1 picks a small
            // rock (half the drops), 2 a medium one, 3 a large one.
            rndSize = ((int) (UnityEngine.Random.Range(0, 4)) );
            MainGameScript.ShakeScreen(3);
            if (rndSize <= 1)
            {
                // Integer offsets run from -21 to 20 around the rock's x, and every rock spawns at
                // height 29.
                UnityEngine.Object.Instantiate(LavaRockSmallPrefab, new UnityEngine.Vector3(((transform.position.x + UnityEngine.Random.Range(-21, 21))), ((float) 29), - 3f), UnityEngine.Quaternion.identity);
            }
            if (rndSize == 2)
            {
                // Medium rocks use a narrower left bound, so their offsets run from -16 to 20.
                UnityEngine.Object.Instantiate(LavaRockMediumPrefab, new UnityEngine.Vector3(((transform.position.x + UnityEngine.Random.Range(-16, 21))), ((float) 29), - 3f), UnityEngine.Quaternion.identity);
            }
            if (rndSize == 3)
            {
                UnityEngine.Object.Instantiate(LavaRockLargePrefab, new UnityEngine.Vector3(((transform.position.x + UnityEngine.Random.Range(-21, 21))), ((float) 29), - 3f), UnityEngine.Quaternion.identity);
            }
            yield return new UnityEngine.WaitForSeconds(0.2f);
            dropCount++;
        }
        rocksFallingStatus = false;
    }
    public IEnumerator Shake(int shakeCount)
    {

        int i = default(int);
        
        ((MovingTwoPointScript) (GetComponent(typeof(MovingTwoPointScript))) ).Speed = 0;
        i = 0;
        // The inclusive bound gives shakeCount + 1 cycles of 0.04 s each, so Shake(4) lasts about
        // 0.2 s and Shake(25) about 1.04 s.
        while (i <= shakeCount)
        {
            UnityEngine.Vector3 tmpBgPos = gameObject.transform.position;
            // Each cycle moves 0.03 right and then 0.03 back left, so the net offset is zero.
            tmpBgPos.x = gameObject.transform.position.x + 0.03f;
            gameObject.transform.position = tmpBgPos;
            yield return new UnityEngine.WaitForSeconds(0.02f);
            tmpBgPos = gameObject.transform.position;
            tmpBgPos.x = gameObject.transform.position.x - 0.03f;
            gameObject.transform.position = tmpBgPos;
            yield return new UnityEngine.WaitForSeconds(0.02f);
            i++;
        }
        // Speed goes back to 6 only if the rock has not died, so a shake still running at death
        // does not restart movement.
        if (mode != "death")
        {
                ((MovingTwoPointScript) (GetComponent(typeof(MovingTwoPointScript))) ).Speed = 6;
        }
    }
    public IEnumerator UpdateHealth()
    {
        // Shake(4) runs alongside this coroutine, and both take about 0.2 s before the tint below.
        StartCoroutine(Shake(4));
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        ShowHitParticles();
        yield return new UnityEngine.WaitForSeconds(0.2f);
        // Green drops to 0.5 below 35 health and to 0.1 below 20. Below 20 both blocks run and the
        // second one wins, so health 18 ends at 0.1.
        if (health < 35)
        {
            UnityEngine.Color colVar = GetComponentInChildren<tk2dSprite>().color;
            colVar.g = 0.5f;
            GetComponentInChildren<tk2dSprite>().color = colVar;
        }
        if (health < 20)
        {
            UnityEngine.Color colVar = GetComponentInChildren<tk2dSprite>().color;
            colVar.g = 0.1f;
            GetComponentInChildren<tk2dSprite>().color = colVar;
        }
        yield return new UnityEngine.WaitForSeconds(0.2f);
        // Hits open again about 0.4 s after the hit that closed them.
        allowHit = true;
        // A new burst starts only when none is running and the rock is still alive.
        if (!rocksFallingStatus && health > 0)
        {
            StartCoroutine(StartFallingRocks());
        }
    }
    public void ShowHitParticles()
    {
        UnityEngine.GameObject thisHit = null;
        float ranXO = default(float);
        float ranYO = default(float);
        ranXO = UnityEngine.Random.Range(0.1f, 0.23f);
        ranYO = UnityEngine.Random.Range((float)0, 0.22f);
        // Spawns the particle on the side where the first object tagged PlayerSprite stands.
        if (UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x < transform.position.x)
        {
            direction = 2;
            thisHit = ((UnityEngine.GameObject) (UnityEngine.Object.Instantiate(EnemyHitParticle, new UnityEngine.Vector3(transform.position.x - 0.75f, transform.position.y + 0.5f, - 6f), UnityEngine.Quaternion.identity)) );
        }
        else
        {
            direction = 1;
            thisHit = ((UnityEngine.GameObject) (UnityEngine.Object.Instantiate(EnemyHitParticle, new UnityEngine.Vector3(transform.position.x + 0.75f, transform.position.y + 0.5f, - 6f), UnityEngine.Quaternion.identity)) );
        }
        // Sets r, g and b to 1, 0.5 and 0 and leaves alpha unchanged.
        UnityEngine.Color hitColor = thisHit.GetComponentInChildren<tk2dSprite>().color;
        hitColor.r = 1f;
        thisHit.GetComponentInChildren<tk2dSprite>().color = hitColor;
        hitColor = thisHit.GetComponentInChildren<tk2dSprite>().color;
        hitColor.g = 0.5f;
        thisHit.GetComponentInChildren<tk2dSprite>().color = hitColor;
        hitColor = thisHit.GetComponentInChildren<tk2dSprite>().color;
        hitColor.b = 0;
        thisHit.GetComponentInChildren<tk2dSprite>().color = hitColor;
        ((UnityEngine.GameObject) (thisHit) ).SendMessage("SetXoffset", ranXO);
        ((UnityEngine.GameObject) (thisHit) ).SendMessage("SetYoffset", ranYO);
        ((UnityEngine.GameObject) (thisHit) ).SendMessage("SetDirection", direction);
        ((UnityEngine.GameObject) (thisHit) ).SendMessage("SetGravity", true);
    }
    public IEnumerator ShowDeathPoofs()
    {

        int i = default(int);
        float randXoffset = default(float);
        float randYoffset = default(float);
        StopFallingRocks();
        i = 0;
        // Makes 41 poofs, 0.05 s apart, within 4 units of the rock; with the extra pauses below,
        // the loop takes about 2.8 s.
        while (i <= 40)
        {
            randXoffset = UnityEngine.Random.Range(-4f, 4f);
            randYoffset = UnityEngine.Random.Range(-4f, 4f);
            UnityEngine.Object.Instantiate(whitePoofPrefab, new UnityEngine.Vector3(transform.position.x + randXoffset, transform.position.y + randYoffset, - 6f), UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(0.05f);
            // At i = 15 a 0.35 s pause comes before the player's tired flag is set, and the
            // multiples-of-5 branch below also runs for this step.
            if (i == 15)
            {
                yield return new UnityEngine.WaitForSeconds(0.35f);
                PlayerScript._isTired = true;
            }
            // Every fifth poof from 5 to 40 plays two sounds and clears any falling rocks spawned
            // since the last sweep.
            if (i == 5 || i == 10 || i == 15 || i == 20 || i == 25 || i == 30 || i == 35 || i == 40)
            {
                MainGameScript.QueSound("bonewallbreak");
                yield return new UnityEngine.WaitForSeconds(0.05f);
                MainGameScript.QueSound("SndZombieHit");
                StopFallingRocks();
            }
            i++;
        }
        // A last sweep removes rocks that landed after the final in-loop cleanup.
        StopFallingRocks();
    }
    public IEnumerator DeathSeq()
    {
        // Only an entry with counter 1, as set by OnTriggerEnter, switches to death mode and moves
        // the counter to 2.
        if (deathSeqCounter == 1)
        {
            StartCoroutine(SetMode("death"));
            deathSeqCounter = 2;
        }
        // The player stays frozen from here until the floor starts falling, about 6.5 s later.
        PlayerScript.SetPlayerMovement(false);
        StartCoroutine(Shake(25));
        StartCoroutine(ShowDeathPoofs());
        // Waits 3 s while the shake and the poofs run, then hides the rock.
        yield return new UnityEngine.WaitForSeconds(3f);
        StartCoroutine(SetMode("hide"));
        yield return new UnityEngine.WaitForSeconds(1f);

        UnityEngine.Vector3 tmpPos = default(UnityEngine.Vector3);
        tmpPos = transform.position;
        // GetInt returns 0 for a missing key, so the statue sequence runs only on this profile's
        // first clear, because the key is written at the end.
        if (UnityEngine.PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_ClearedOutsideTemple1") == 0)
        {
            MainGameScript.CreateHaabStatueSeq(1, tmpPos);
        }
        yield return new UnityEngine.WaitForSeconds(2.5f);
        // Starts the collapse through the CollapsibleFloorScript on floorObj.
        StartCoroutine(((CollapsibleFloorScript) (floorObj.GetComponent(typeof(CollapsibleFloorScript))) ).StartFalling(true));
        MainGameScript.QueSound("SndSecretFound");
        
        PlayerScript.SetPlayerMovement(true);


        // Marks the area as cleared for this profile, so later wins skip the statue.
        UnityEngine.PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_ClearedOutsideTemple1", 1);
                
    }
    public void OnTriggerEnter(UnityEngine.Collider other)
    {

        // Only these three tags do damage, and only while allowHit is true.
        if (other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb")
        {
            if (allowHit)
            {
                health--;
                // Death starts only once, at zero, and the hit handling below still runs for that
                // last hit.
                if (health <= 0 && deathSeqCounter == 0)
                {
                    deathSeqCounter = 1;
                    StartCoroutine(DeathSeq());
                }
                allowHit = false;
                MainGameScript.QueSound("SndZombieHit");
                StartCoroutine(UpdateHealth());
            }
        }
        if (other.tag == "PlayerSprite")
        {
            // Calls ChangePlayerHealth(1) on each player contact while the rock's collider is
            // enabled, in battle mode as well as between hits.
            PlayerScript.ChangePlayerHealth(1);
        }
    }
}
