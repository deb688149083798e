/*
 * Runs a segmented serpent boss fight through a string state machine kept in the static currState,
 * which every instance shares. Outside code moves the fight to "startBattle" with SetState or
 * SetBattleRoyalBattleStart; Update then starts the first attack coroutine, which switches to
 * "inBattle" so that each frame the eight body segments trail the head. Hits arrive through the
 * static RegisterHit flag, which Update turns into one UpdateBossHealth run. Falling below 50
 * health lifts the serpent away and starts the second pattern. At zero health the state becomes
 * "dead" and DeathSeq plays the effects, saves progress and spawns a calendar piece.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;


[System.Serializable]
public class BossSerpentScript : MonoBehaviour
{
    /// <summary>
    /// Calendar id handed to the spawned CalendarPiece through SetCalendarId when the boss dies.
    /// </summary>
    public int ThisBossCalId;
    public GameObject CalendarPiece;
    /// <summary>
    /// Counts UpdateBodyPos calls since the last segment shift; it is reset to 0 each time the
    /// segments move.
    /// </summary>
    public int updateSkipCounter;
    /// <summary>
    /// Segments shift on the call after updateSkipCounter passes this value, so 2 moves them on
    /// every third call and 1 on every second call.
    /// </summary>
    public int SkipMax;
    public int health;
    public Transform BodySeg1Prev;
    public GameObject BodyHead;
    public GameObject BodySeg1;
    public GameObject BodySeg2;
    public GameObject BodySeg3;
    public GameObject BodySeg4;
    public GameObject BodySeg5;
    public GameObject BodySeg6;
    public GameObject BodySeg7;
    public GameObject BodySeg8;
    /// <summary>
    /// Snapshot buffer that UpdateBodyPos fills; slot 1 holds the head and slots 2 to 8 hold
    /// segments 1 to 7, and slots 0 and 9 are never written.
    /// </summary>
    public Vector3[] PrevPos;
    /// <summary>
    /// Static, so one state string drives every serpent instance and can be set without a
    /// reference; known values are idle, startBattle, animStart, inBattle and dead.
    /// </summary>
    [System.NonSerialized]    
    public static string currState;
    /// <summary>
    /// Per-frame copy of the static hit flag, refreshed at the top of Update.
    /// </summary>
    public bool UpdateHealth;
    /// <summary>
    /// Static hit flag set by RegisterHit and cleared by Update; because it is a bool, several hits
    /// registered before one Update count as a single hit.
    /// </summary>
    [System.NonSerialized]    
    public static bool _updateHealth;
    /// <summary>
    /// Zero until the first Update in the dead state; DeathSeq does its work only while this is
    /// still 0.
    /// </summary>
    public int deathSeqCounter;
    public GameObject BossDeathParticleObj;
    public GameObject PoofPrefab;
    public GameObject fireBallHoming;
    /// <summary>
    /// 1 for the opening phase and 2 once health has dropped below 50; it never returns to 1.
    /// </summary>
    public int attackPattern;
    /// <summary>
    /// One-shot request to start the second attack coroutine, raised by MoveSerpentOffTopOfScreen
    /// and cleared by Update.
    /// </summary>
    public bool startAttackPattern2;
    private AudioClip SndScream;
    private AudioClip SndHit;

    public virtual void Start() //Start is called just before any of the Update methods is called the first time
    {
        // Both clips are loaded by Resources path, so the audio assets must sit under a Resources
        // folder with these exact names.
        SndScream = (AudioClip)Resources.Load("Sounds/sfx - serpdead smp2", typeof(AudioClip));
        SndHit = (AudioClip)Resources.Load("Sounds/sfx serphit chip", typeof(AudioClip));
        attackPattern = 1;
        startAttackPattern2 = false;
        deathSeqCounter = 0;
        health = 100;
        currState = "idle";
        int _std = 0; // standard counter
        BodySeg1Prev = BodySeg1.transform;
        updateSkipCounter = 0; //Every SkipMax iterations, update the body pos list.
        SkipMax = 2;
        // Ten slots are allocated, but only slots 1 to 8 are used.
        PrevPos = new UnityEngine.Vector3[10];
        for ((_std) = 0; (_std) < (10); _std++)
        {
            PrevPos[(_std)] = new UnityEngine.Vector3();
        }
        UpdateHealth = false;
        _updateHealth = false;
        // Colliders stay off until an attack pattern turns them on, so the serpent can't be hit
        // before the battle starts.
        SetCollider(false);
    }

    /// <summary>
    /// Static, so any script can change the shared state without holding a reference to the boss.
    /// </summary>
    public static void SetState(string tmpState)
    {
        currState = tmpState;
        Debug.Log(("Serpent SetState() : " + (tmpState)));
    }

    /// <summary>
    /// Waits 2 seconds before setting startBattle; the next Update then launches the first attack
    /// pattern.
    /// </summary>
    public virtual IEnumerator SetBattleRoyalBattleStart()
    {
        Debug.Log("SetBattleRoyalBattleStart()......");
        yield return new WaitForSeconds((2));
        currState = "startBattle";
        Debug.Log("SetBattleRoyalBattleStart()...... DONE...");
    }

    /// <summary>
    /// Each branch reads state set by a coroutine or a static call and consumes it, so every
    /// transition fires once. The order matters: a hit handled this frame lowers health before the
    /// phase check below looks at it.
    /// </summary>
    public virtual void Update() //Update is called once per frame
    {
        UpdateHealth = _updateHealth;
        if ((currState) == ("startBattle"))
        {
            // Switching off startBattle at once keeps the next frame from starting the coroutine
            // again.
            currState = "animStart";
            // Started by name so that StopCoroutine with the same string can end it when the phase
            // changes.
            StartCoroutine("AnimationManagerAttackPattern1");
            Debug.Log("Serpent update() : startBattle");
        }

        if ((startAttackPattern2) == (true))
        {
            startAttackPattern2 = false;
            StartCoroutine("AnimationManagerAttackPattern2");
        }

        if ((currState) == ("dead"))
        {
            // Only the second pattern is stopped here. The first is already stopped, because
            // 7-point hits from 100 reach 44 before they can reach 0, and that switches the phase.
            StopCoroutine("AnimationManagerAttackPattern2");
            // DeathSeq starts on every frame while dead, but only the first start, with
            // deathSeqCounter at 0, does anything; later starts finish at once.
            StartCoroutine(DeathSeq());
            deathSeqCounter += 1;
        }

        if ((currState) == ("inBattle"))
        {
            UpdateBodyPos();
        }

        // Both the copy and the static flag are cleared before the health coroutine starts, so one
        // registered hit costs health only once.
        if ((UpdateHealth) == (true))
        {
            _updateHealth = false;
            UpdateHealth = false;
            StartCoroutine(UpdateBossHealth());
        }

        // From 100 at 7 per hit, the eighth hit leaves 44 and triggers this. The attackPattern
        // check keeps it to one run, and SkipMax 1 makes the segments follow more closely in the
        // second phase.
        if (health < 50 && attackPattern == 1)
        {
            attackPattern = 2;
            SkipMax = 1;
            StopCoroutine("AnimationManagerAttackPattern1");
            StartCoroutine(MoveSerpentOffTopOfScreen());
        }
    }

    public virtual void ResetRotation()
    {
    }

    /// <summary>
    /// Only shotType 1 does anything: it queues a sound and spawns a homing fireball at the boss
    /// root's position, not at the head.
    /// </summary>
    public virtual void ShotFireBall(int shotType)
    {
        if ((shotType) == (1))
        {
            MainGameScript.QueSound("blockhit");
            Instantiate(fireBallHoming, new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// After a 2 second wait it turns on hit detection and sets inBattle so Update starts moving
    /// the body. It then runs 21 cycles of three animations with 6 fireballs each, every cycle
    /// taking about 18.4 seconds.
    /// </summary>
    public virtual IEnumerator AnimationManagerAttackPattern1()
    {
        yield return new WaitForSeconds((2));
        GetComponent<AudioSource>().PlayOneShot(SndScream);
        GetComponent<Animation>().Play("SerpentBattleBegin");
        currState = "inBattle";
        SetCollider(true);
        yield return new WaitForSeconds((6));

        // The condition is inclusive, so i runs from 0 to 20 and gives 21 cycles.
        for (int i = (0); i <= (20); i++)
        {
            ResetRotation();
            GetComponent<Animation>().Play("SerpentPattern1");
            Debug.Log("AnimationManagerAttackPattern1 - SerpentPattern1");
            yield return new WaitForSeconds((1));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.5f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.5f));
            ShotFireBall(1);
            yield return new WaitForSeconds((4.5f));
            ResetRotation();
            GetComponent<Animation>().Play("SerpentPattern2");
            Debug.Log("AnimationManagerAttackPattern1 - SerpentPattern2");
            yield return new WaitForSeconds((6));
            GetComponent<Animation>().Play("SerpentPattern3");
            Debug.Log("AnimationManagerAttackPattern1 - SerpentPattern3");
            yield return new WaitForSeconds((2.5f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.2f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.2f));
            ShotFireBall(1);
            yield return new WaitForSeconds((3));
        }
    }

    /// <summary>
    /// Started by name through startAttackPattern2 after the serpent has risen away. It turns
    /// colliders back on after 2 seconds and runs 21 cycles of about 23.6 seconds each, firing 11
    /// fireballs per cycle across three animations.
    /// </summary>
    public virtual IEnumerator AnimationManagerAttackPattern2()
    {
        yield return new WaitForSeconds((2));
        SetCollider(true);
        ResetRotation();

        for (int i = (0); i <= (20); i++)
        {
            //Attack S1
            yield return new WaitForSeconds((0.1f));
            GetComponent<Animation>().Play("SerpentPattern4");
            yield return new WaitForSeconds((8));
            yield return new WaitForSeconds((0.1f));
            GetComponent<Animation>().Play("SerpentPattern5");
            yield return new WaitForSeconds((0.5f));
            yield return new WaitForSeconds((0.1f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.1f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.1f));
            yield return new WaitForSeconds((2));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.1f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.1f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.1f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.1f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.1f));
            yield return new WaitForSeconds((4));
            yield return new WaitForSeconds((0.1f));
            GetComponent<Animation>().Play("SerpentPattern6");
            yield return new WaitForSeconds((3));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.25f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.25f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.25f));
            ShotFireBall(1);
            yield return new WaitForSeconds((0.25f));
            yield return new WaitForSeconds((4));
        }
    }

    /// <summary>
    /// Pins the head to z = -1.25 on every call, then on sampling calls moves each segment to where
    /// the part ahead of it was.
    /// </summary>
    public virtual void UpdateBodyPos()
    {
        updateSkipCounter += 1;
        float tmp = -1.25f;
        Vector3 headPos = BodyHead.transform.position;
        headPos.z = tmp;
        BodyHead.transform.position = headPos;
        // With SkipMax 2 the counter reaches 3 on the third call, so the segments move and the
        // counter goes back to 0.
        if ((updateSkipCounter) > (SkipMax))
        {
            // All positions are copied before any segment moves, so each segment takes the old
            // position of the part ahead of it. The extra 0.05 on z places each segment a little
            // behind the one before it.
            PrevPos[(1)].x = BodyHead.transform.position.x;
            PrevPos[(1)].y = BodyHead.transform.position.y;
            PrevPos[(1)].z = BodyHead.transform.position.z + (0.05f);
            PrevPos[(2)].x = BodySeg1.transform.position.x;
            PrevPos[(2)].y = BodySeg1.transform.position.y;
            PrevPos[(2)].z = BodySeg1.transform.position.z + (0.05f);
            PrevPos[(3)].x = BodySeg2.transform.position.x;
            PrevPos[(3)].y = BodySeg2.transform.position.y;
            PrevPos[(3)].z = BodySeg2.transform.position.z + (0.05f);
            PrevPos[(4)].x = BodySeg3.transform.position.x;
            PrevPos[(4)].y = BodySeg3.transform.position.y;
            PrevPos[(4)].z = BodySeg3.transform.position.z + (0.05f);
            PrevPos[(5)].x = BodySeg4.transform.position.x;
            PrevPos[(5)].y = BodySeg4.transform.position.y;
            PrevPos[(5)].z = BodySeg4.transform.position.z + (0.05f);
            PrevPos[(6)].x = BodySeg5.transform.position.x;
            PrevPos[(6)].y = BodySeg5.transform.position.y;
            PrevPos[(6)].z = BodySeg5.transform.position.z + (0.05f);
            PrevPos[(7)].x = BodySeg6.transform.position.x;
            PrevPos[(7)].y = BodySeg6.transform.position.y;
            PrevPos[(7)].z = BodySeg6.transform.position.z + (0.05f);
            PrevPos[(8)].x = BodySeg7.transform.position.x;
            PrevPos[(8)].y = BodySeg7.transform.position.y;
            PrevPos[(8)].z = BodySeg7.transform.position.z + (0.05f);
            BodySeg1.transform.position = PrevPos[(1)];
            BodySeg2.transform.position = PrevPos[(2)];
            BodySeg3.transform.position = PrevPos[(3)];
            BodySeg4.transform.position = PrevPos[(4)];
            BodySeg5.transform.position = PrevPos[(5)];
            BodySeg6.transform.position = PrevPos[(6)];
            BodySeg7.transform.position = PrevPos[(7)];
            BodySeg8.transform.position = PrevPos[(8)];
            // Each line copies the rotation just written to the segment before it, so after the
            // chain every segment has the head's rotation.
            BodySeg1.transform.rotation = BodyHead.transform.rotation;
            BodySeg2.transform.rotation = BodySeg1.transform.rotation;
            BodySeg3.transform.rotation = BodySeg2.transform.rotation;
            BodySeg4.transform.rotation = BodySeg3.transform.rotation;
            BodySeg5.transform.rotation = BodySeg4.transform.rotation;
            BodySeg6.transform.rotation = BodySeg5.transform.rotation;
            BodySeg7.transform.rotation = BodySeg6.transform.rotation;
            BodySeg8.transform.rotation = BodySeg7.transform.rotation;
            updateSkipCounter = 0;
        }

        // In the forced battle-royal fight, a tagged dummy head follows the real head at fixed x
        // and y offsets of -231 and -68, with the same z and local rotation. The lookup runs again
        // for each access, so an object with that tag must exist.
        if ((MainGameScript._battleRoyalForceBossFight) == (true))
        {
            float tmp2 = BodyHead.transform.position.x - (231);
            Vector3 dummyPosX = GameObject.FindGameObjectWithTag("DummySerpentHead").transform.position;
            dummyPosX.x = tmp2;
            GameObject.FindGameObjectWithTag("DummySerpentHead").transform.position = dummyPosX;
            float tmpY = BodyHead.transform.position.y - (68);
            Vector3 dummyPosY = GameObject.FindGameObjectWithTag("DummySerpentHead").transform.position;
            dummyPosY.y = tmpY;
            GameObject.FindGameObjectWithTag("DummySerpentHead").transform.position = dummyPosY;
            float tmpZ = BodyHead.transform.position.z;
            Vector3 dummyPosZ = GameObject.FindGameObjectWithTag("DummySerpentHead").transform.position;
            dummyPosZ.z = tmpZ;
            GameObject.FindGameObjectWithTag("DummySerpentHead").transform.position = dummyPosZ;
            GameObject.FindGameObjectWithTag("DummySerpentHead").transform.localRotation = BodyHead.transform.localRotation;
            Debug.Log(("Updating Dummy Serpent head location : x = " + (GameObject.FindGameObjectWithTag("DummySerpentHead").transform.position.x)));
        }
    }

    /// <summary>
    /// Turns hit detection on or off for the head and all eight segments together; every one of
    /// them must have a Collider.
    /// </summary>
    public virtual void SetCollider(bool tmp)
    {
        BodyHead.GetComponent<Collider>().enabled = tmp;
        BodySeg1.GetComponent<Collider>().enabled = tmp;
        BodySeg2.GetComponent<Collider>().enabled = tmp;
        BodySeg3.GetComponent<Collider>().enabled = tmp;
        BodySeg4.GetComponent<Collider>().enabled = tmp;
        BodySeg5.GetComponent<Collider>().enabled = tmp;
        BodySeg6.GetComponent<Collider>().enabled = tmp;
        BodySeg7.GetComponent<Collider>().enabled = tmp;
        BodySeg8.GetComponent<Collider>().enabled = tmp;
    }

    /// <summary>
    /// Only raises the static flag, so the damage happens in the boss's next Update, not during the
    /// call.
    /// </summary>
    public static void RegisterHit()
    {
        _updateHealth = true;
    }

    /// <summary>
    /// Takes 7 health per hit, so from 100 the fifteenth hit brings it to -5 and the boss dies. It
    /// updates the life meter, then flashes each part in turn from head to tail.
    /// </summary>
    public virtual IEnumerator UpdateBossHealth()
    {
        int i = 0;
        GameObject tmpGO = null;
        int tmpFrame = 0;
        health -= 7;
        GetComponent<AudioSource>().PlayOneShot(SndHit);

        // Dying stops the animation and the music, and the dead state set here is what makes
        // Update start DeathSeq.
        if (health <= 0)
        {
            currState = "dead";
            GetComponent<Animation>().Stop();
            BGMManagerScript.QueSong("StopSong");
            GetComponent<AudioSource>().PlayOneShot(SndScream);
        }

        MainGameScript.DrawBossLifeMeter(health);

        // Each part shows frame tmpFrame + 5 for 0.05 seconds and then returns to tmpFrame, so the
        // flash runs from head to tail over about 0.45 seconds. Segments 2 to 6 share base frame
        // 2.
        for ((i) = 0; (i) < (9); i++)
        {
            switch (i)
            {
            case 0:
                tmpGO = BodyHead;
                tmpFrame = 0;
                break;
            case 1:
                tmpGO = BodySeg1;
                tmpFrame = 1;
                break;
            case 2:
                tmpGO = BodySeg2;
                tmpFrame = 2;
                break;
            case 3:
                tmpGO = BodySeg3;
                tmpFrame = 2;
                break;
            case 4:
                tmpGO = BodySeg4;
                tmpFrame = 2;
                break;
            case 5:
                tmpGO = BodySeg5;
                tmpFrame = 2;
                break;
            case 6:
                tmpGO = BodySeg6;
                tmpFrame = 2;
                break;
            case 7:
                tmpGO = BodySeg7;
                tmpFrame = 3;
                break;
            case 8:
                tmpGO = BodySeg8;
                tmpFrame = 4;
                break;
            }
            ((tk2dSprite)tmpGO.GetComponent(typeof(tk2dSprite))).SetSprite(tmpFrame + 5);
            yield return new WaitForSeconds((0.05f));
            ((tk2dSprite)tmpGO.GetComponent(typeof(tk2dSprite))).SetSprite(tmpFrame);
        }
    }

    /// <summary>
    /// Runs its body only on the first start, while deathSeqCounter is 0. It disables hits, spawns
    /// puffs, records the defeat and saves, then hides the serpent, scatters eight particle objects
    /// and shows the calendar piece.
    /// </summary>
    public virtual IEnumerator DeathSeq()
    {
        int cycles = 0;
        int randomSound = 0;
        if ((deathSeqCounter) == (0))
        {
            SetCollider(false);

            if (!(MainGameScript._battleRoyalForceBossFight))
            {
                // Set only outside the forced battle-royal fight.
                PlayerScript.bossDefeatedPlayerInv = true;
            }

            for ((cycles) = (0); (cycles) <= (30); cycles++)
            {
                // An integer from 0 to 4; the integer division below turns it into a shared offset
                // of 0, 0, 1, 1 or 2 for x and y.
                randomSound = UnityEngine.Random.Range(0, 5);
                // Puffs appear at the head and segments 2, 4 and 6, 31 times 0.1 seconds apart,
                // using the boss root's z.
                Instantiate(PoofPrefab, new UnityEngine.Vector3(BodyHead.transform.position.x - (0.25f) + (randomSound) / (2), BodyHead.transform.position.y + (randomSound) / (2), transform.position.z), Quaternion.identity);
                Instantiate(PoofPrefab, new UnityEngine.Vector3(BodySeg2.transform.position.x - (0.25f) + (randomSound) / (2), BodySeg2.transform.position.y + (randomSound) / (2), transform.position.z), Quaternion.identity);
                Instantiate(PoofPrefab, new UnityEngine.Vector3(BodySeg4.transform.position.x - (0.25f) + (randomSound) / (2), BodySeg4.transform.position.y + (randomSound) / (2), transform.position.z), Quaternion.identity);
                Instantiate(PoofPrefab, new UnityEngine.Vector3(BodySeg6.transform.position.x - (0.25f) + (randomSound) / (2), BodySeg6.transform.position.y + (randomSound) / (2), transform.position.z), Quaternion.identity);
                yield return new WaitForSeconds((0.1f));
            }

            // The level-complete flag is set before the save call, so the save includes it.
            PlayerScript.SetBossDefeated(4);
            MainGameScript.SetSaveLevelCompleteFlag(SceneIDScript._thisSceneFileName, true);
            yield return new WaitForSeconds((0.1f));
            MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
            yield return new WaitForSeconds((0.5f));
            yield return new WaitForSeconds((1));

            // A pass changes scale only while the head's x scale is at most 0.01. Such a pass adds
            // 0.25 to the x scale of every part and waits 0.01 seconds; passes where the head's x
            // scale is larger do nothing and don't wait.
            for ((cycles) = (0); (cycles) <= (50); cycles++)
            {
                if (!(BodyHead.transform.localScale.x > 0.01f))
                {
                    Vector3 headScale = BodyHead.transform.localScale;
                    headScale.x = BodyHead.transform.localScale.x + (0.25f);
                    BodyHead.transform.localScale = headScale;
                    Vector3 seg1Scale = BodySeg1.transform.localScale;
                    seg1Scale.x = BodySeg1.transform.localScale.x + (0.25f);
                    BodySeg1.transform.localScale = seg1Scale;
                    Vector3 seg2Scale = BodySeg2.transform.localScale;
                    seg2Scale.x = BodySeg2.transform.localScale.x + (0.25f);
                    BodySeg2.transform.localScale = seg2Scale;
                    Vector3 seg3Scale = BodySeg3.transform.localScale;
                    seg3Scale.x = BodySeg3.transform.localScale.x + (0.25f);
                    BodySeg3.transform.localScale = seg3Scale;
                    Vector3 seg4Scale = BodySeg4.transform.localScale;
                    seg4Scale.x = BodySeg4.transform.localScale.x + (0.25f);
                    BodySeg4.transform.localScale = seg4Scale;
                    Vector3 seg5Scale = BodySeg5.transform.localScale;
                    seg5Scale.x = BodySeg5.transform.localScale.x + (0.25f);
                    BodySeg5.transform.localScale = seg5Scale;
                    Vector3 seg6Scale = BodySeg6.transform.localScale;
                    seg6Scale.x = BodySeg6.transform.localScale.x + (0.25f);
                    BodySeg6.transform.localScale = seg6Scale;
                    Vector3 seg7Scale = BodySeg7.transform.localScale;
                    seg7Scale.x = BodySeg7.transform.localScale.x + (0.25f);
                    BodySeg7.transform.localScale = seg7Scale;
                    Vector3 seg8Scale = BodySeg8.transform.localScale;
                    seg8Scale.x = BodySeg8.transform.localScale.x + (0.25f);
                    BodySeg8.transform.localScale = seg8Scale;
                    yield return new WaitForSeconds((0.01f));
                }
            }

            // Hides every part without destroying it; the script and objects stay in the scene.
            BodyHead.GetComponent<Renderer>().enabled = false;
            BodySeg1.GetComponent<Renderer>().enabled = false;
            BodySeg2.GetComponent<Renderer>().enabled = false;
            BodySeg3.GetComponent<Renderer>().enabled = false;
            BodySeg4.GetComponent<Renderer>().enabled = false;
            BodySeg5.GetComponent<Renderer>().enabled = false;
            BodySeg6.GetComponent<Renderer>().enabled = false;
            BodySeg7.GetComponent<Renderer>().enabled = false;
            BodySeg8.GetComponent<Renderer>().enabled = false;
            MainGameScript.QueSound("BossDeathMaskSpawn");
            // Eight copies spawn at the boss root, and each is sent a direction number from 1 to 8
            // through SetParticleDirection.
            GameObject go1 = Instantiate(BossDeathParticleObj, new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
            go1.SendMessage("SetParticleDirection", 1);
            GameObject go2 = Instantiate(BossDeathParticleObj, new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
            go2.SendMessage("SetParticleDirection", 2);
            GameObject go3 = Instantiate(BossDeathParticleObj, new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
            go3.SendMessage("SetParticleDirection", 3);
            GameObject go4 = Instantiate(BossDeathParticleObj, new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
            go4.SendMessage("SetParticleDirection", 4);
            GameObject go5 = Instantiate(BossDeathParticleObj, new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
            go5.SendMessage("SetParticleDirection", 5);
            GameObject go6 = Instantiate(BossDeathParticleObj, new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
            go6.SendMessage("SetParticleDirection", 6);
            GameObject go7 = Instantiate(BossDeathParticleObj, new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
            go7.SendMessage("SetParticleDirection", 7);
            GameObject go8 = Instantiate(BossDeathParticleObj, new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
            go8.SendMessage("SetParticleDirection", 8);
            // Started as its own coroutine, so the piece appears while this sequence waits its
            // final 3.5 seconds.
            StartCoroutine(CreateCalendarPiece(ThisBossCalId));
            yield return new WaitForSeconds((3.5f));
            MainGameScript.QueSound("WarpEffect");
        }
    }

    /// <summary>
    /// Spawns the piece above and in front of the boss, turned 180 degrees on y, sets its id and
    /// shows it, then hides it again after 3 seconds.
    /// </summary>
    public virtual IEnumerator CreateCalendarPiece(int tmpId)
    {
        GameObject go = null;
        go = (GameObject)Instantiate(CalendarPiece, new UnityEngine.Vector3(transform.position.x + (0.3f), transform.position.y + (2.75f), transform.position.z + (1)), Quaternion.Euler(0, 180, 0));
        go.SendMessage("SetCalendarId", tmpId);
        go.SendMessage("SetCalPieceVisibility", true);
        go.SendMessage("AppearAnimation", true);
        yield return new WaitForSeconds((3));
        go.SendMessage("SetCalPieceVisibility", false);
    }

    /// <summary>
    /// Waits 2 seconds, raises the boss root by 0.55 units 76 times, about 41.8 units in all, waits
    /// 2 more seconds, then asks Update to start the second pattern.
    /// </summary>
    public virtual IEnumerator MoveSerpentOffTopOfScreen()
    {
        yield return new WaitForSeconds((2));

        for (int i = (0); i <= (75); i++)
        {
            float tmp = transform.position.y + (0.55f);
            Vector3 newPos = transform.position;
            newPos.y = tmp;
            transform.position = newPos;
            yield return new WaitForSeconds((0.02f));
        }

        yield return new WaitForSeconds((2));
        startAttackPattern2 = true;
    }

    public virtual void Main()
    {
    }
}
