/*
 * Runs one boss gate-head encounter. Update polls every frame: once the head is in focus and
 * enabled, and the battle-start trigger reports the battle has begun, it plays the intro in
 * BeginAttackPatterns. That intro sets the flags that let Update keep scheduling fire-ball and
 * tidal-wave attacks, each guarded by an in-progress flag. HitDetected lowers healthPoints, and at
 * zero DeathSeq hides the head's parts, writes clear flags to PlayerPrefs for certain bosses and
 * restores the scene music. isLightningBoss and isKedoMoon switch visuals, attacks and music
 * handling for those variants.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GateHeadPrefabScript : MonoBehaviour
{
    /// <summary>
    /// When empty, Update fills this from the head's position truncated to whole units.
    /// </summary>
    public string MapSaveItemID;
    public GameObject poof;
    public GameObject warpEffect;
    public GameObject fireBallHoming;
    public GameObject HitCubeParticle;
    public GameObject EyeSparkle;
    public GameObject GateHead;
    public GameObject GateEye;
    public GameObject GateJaw;
    public GameObject GateFire1;
    public GameObject GateFire2;
    public GameObject DoorBarrier;
    public GameObject FireBall;
    public GameObject FireWallTidleWave;
    /// <summary>
    /// While false, Update hides the head once through DisableGateHeadFromLoad, and HitDetected and
    /// ShotFireBall do nothing.
    /// </summary>
    public bool enabledState;
    /// <summary>
    /// Also gates attack scheduling in Update. It is cleared for 0.2 s after each hit and for good
    /// on death.
    /// </summary>
    public bool allowHits = true;
    /// <summary>
    /// Counts down one per accepted hit, and DeathSeq starts when it reaches 0 or below.
    /// </summary>
    public int healthPoints = 3;
    public bool shotFireBalls;
    /// <summary>
    /// Only the value 1 makes ShotFireBall spawn a projectile.
    /// </summary>
    public int shotFireBallType;
    /// <summary>
    /// Set before the delayed ShotFireBall call is queued, so Update queues one call at a time
    /// instead of one per frame.
    /// </summary>
    public bool shotFireBallInProgress;
    /// <summary>
    /// Held true for the whole ShotFireWallTidleWave coroutine, so waves never overlap.
    /// </summary>
    public bool tidleWaveInProgress;
    public bool allowAttack;
    public bool enableFireTidleWave;
    /// <summary>
    /// Shared loop counter reset by HitDetected for its particle burst. The coroutines use their
    /// own local i instead.
    /// </summary>
    public int i;
    public int BossID;
    /// <summary>
    /// Latches so DisableGateHeadFromLoad starts only once, even though enabledState stays false
    /// every frame afterwards.
    /// </summary>
    private bool disableGateHeadFromLoadYN;
    /// <summary>
    /// Keeps the intro from replaying each frame. InFocus(false) sets it back to true, so the intro
    /// runs again on the next focus.
    /// </summary>
    private bool didJustStart = true;
    private bool inFocus;
    public bool HasHiddenDoorBarrier;
    public Transform DoorBarrierPosDummy;
    public GameObject sparkleObj;
    public GameObject gateHeadBattleStartTrigger;
    public bool isLightningBoss;
    /// <summary>
    /// For the lightning variant, holds the most recent wave instance so DeathSeq can destroy it.
    /// </summary>
    public GameObject lightningEmitterObj;
    public bool isKedoMoon;

    /// <summary>
    /// Hides the jaw, eye and both fire blocks. It pauses 0.2 s before the fire blocks, and only
    /// the non-lightning variant also turns off their FireBlockScript.
    /// </summary>
    public virtual IEnumerator DisableGateHeadFromLoad()
    {
        enabledState = false;
        StopCoroutine("ShotFireBall");
        GateJaw.GetComponent<Renderer>().enabled = false;
        GateJaw.GetComponent<Collider>().enabled = false;
        GateEye.GetComponent<Renderer>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        if (!isLightningBoss)
        {
            GateFire1.GetComponent<FireBlockScript>().enabled = false;
            GateFire2.GetComponent<FireBlockScript>().enabled = false;
            GateFire1.GetComponent<Renderer>().enabled = false;
            GateFire1.GetComponent<Collider>().enabled = false;
            GateFire2.GetComponent<Renderer>().enabled = false;
            GateFire2.GetComponent<Collider>().enabled = false;
        }
        else
        {
            GateFire1.GetComponent<Renderer>().enabled = false;
            GateFire1.GetComponent<Collider>().enabled = false;
            GateFire2.GetComponent<Renderer>().enabled = false;
            GateFire2.GetComponent<Collider>().enabled = false;
        }
    }

    public virtual void Update()
    {
        // Runs every frame but assigns only while the ID is still empty.
        if (MapSaveItemID == string.Empty)
            MapSaveItemID = MainGameScript.AssignMapSaveItemIdByPosition("GateHead", (int)transform.position.x,
                (int)transform.position.y);
        // All four conditions must hold at once. Clearing didJustStart below keeps this block to
        // one run until focus is lost.
        if (inFocus && enabledState && didJustStart && GateHeadBattleStartTriggerScript.getStartBattleStatus())
        {
            // Turns off the trigger's collider so the battle start is not fired again.
            gateHeadBattleStartTrigger.GetComponent<Collider>().enabled = false;
            didJustStart = false;
            if (HasHiddenDoorBarrier)
                StartCoroutine(CloseDoor());
            StartCoroutine(BeginAttackPatterns());
        }

        // Invoke delays the shot by 4 seconds. The flag is set first, and ShotFireBall clears it
        // when it runs, giving roughly one shot every 4 s while the conditions hold.
        if (shotFireBalls && !shotFireBallInProgress && allowAttack && !PlayerScript.subMenuVisible &&
            !PlayerScript.gamePaused && allowHits)
        {
            shotFireBallInProgress = true;
            Invoke("ShotFireBall", 4);
        }

        // Unlike fire balls, waves need no shotFireBalls. The coroutine clears the flag after its
        // 5 or 7 s wait, so a new wave follows at once.
        if (!tidleWaveInProgress && allowAttack && !PlayerScript.subMenuVisible && !PlayerScript.gamePaused && allowHits)
        {
            tidleWaveInProgress = true;
            StartCoroutine("ShotFireWallTidleWave");
        }

        // With enabledState false, the head is hidden a single time.
        if (!enabledState && !disableGateHeadFromLoadYN)
        {
            disableGateHeadFromLoadYN = true;
            StartCoroutine(DisableGateHeadFromLoad());
        }
    }

    /// <summary>
    /// Places the barrier at the dummy's position, then draws a column of seven sparkles one unit
    /// to its right, at offsets -4 to +2, 0.05 s apart.
    /// </summary>
    public virtual IEnumerator CloseDoor()
    {
        // The Kedo Moon variant leaves the current music playing.
        if (!isKedoMoon)
            BGMManagerScript.QueSong("StopSong");
        MainGameScript.QueSound("BossHit");
        Instantiate(DoorBarrier,
            new Vector3(DoorBarrierPosDummy.transform.position.x,
                DoorBarrierPosDummy.transform.position.y,
                DoorBarrierPosDummy.transform.position.z), Quaternion.identity);
        int i = -4;
        while (i < 3)
        {
            yield return new WaitForSeconds(0.05f);
            Instantiate(sparkleObj,
                new Vector3(DoorBarrierPosDummy.transform.position.x + 1,
                    DoorBarrierPosDummy.transform.position.y + i, -3),
                Quaternion.identity);
            i++;
        }
    }

    /// <summary>
    /// Intro sequence. It clears all attack flags and freezes the player, then plays the banner,
    /// music and sparkle effect. Without Kedo Moon that is 2 s, banner, 6 s, then roughly 0.6 s of
    /// sparkles, 1 s before the player can move and 2 s before attacks.
    /// </summary>
    public virtual IEnumerator BeginAttackPatterns()
    {
        shotFireBallInProgress = false;
        tidleWaveInProgress = false;
        shotFireBalls = false;
        allowAttack = false;
        PlayerScript.SetPlayerMovement(false);
        // Kedo Moon skips both the 2 s and 6 s waits, as well as the boss music.
        if (!isKedoMoon)
            yield return new WaitForSeconds(2);
        MainGameScript.SetBossBannerVisibility(true, "boss");
        if (!isKedoMoon)
        {
            BGMManagerScript.QueSong("Boss1");
            yield return new WaitForSeconds(6);
        }

        StartCoroutine(ShakeObj());
        // Offsets -6 to +3 make ten rows. Each row spawns three sparkles at x-2, x and x+2, 0.06 s
        // apart.
        int i = -6;
        while (i < 4)
        {
            yield return new WaitForSeconds(0.06f);
            Instantiate(sparkleObj,
                new Vector3(transform.position.x, transform.position.y + i, -3), Quaternion.identity);
            Instantiate(sparkleObj,
                new Vector3(transform.position.x - 2, transform.position.y + i, -3), Quaternion.identity);
            Instantiate(sparkleObj,
                new Vector3(transform.position.x + 2, transform.position.y + i, -3), Quaternion.identity);
            MainGameScript.QueSound("SndGhostAppear");
            i++;
        }

        yield return new WaitForSeconds(1);
        PlayerScript.SetPlayerMovement(true);
        yield return new WaitForSeconds(2);
        // The lightning variant starts without fire balls. HitDetected turns them on once health
        // falls to 5 or below.
        if (!isLightningBoss)
            shotFireBalls = true;
        allowAttack = true;
    }

    /// <summary>
    /// Sixteen cycles of -0.05, +0.1 and -0.05 on x, which add up to zero, so the head ends where
    /// it began after about 16 × 0.08 = 1.28 s.
    /// </summary>
    public virtual IEnumerator ShakeObj()
    {
        int i = 0;
        while (i < 16)
        {
            Vector3 position = transform.position;
            position.x = transform.position.x - 0.05f;
            transform.position = position;
            yield return new WaitForSeconds(0.04f);
            position = transform.position;
            position.x = transform.position.x + 0.1f;
            transform.position = position;
            yield return new WaitForSeconds(0.04f);
            position = transform.position;
            position.x = transform.position.x - 0.05f;
            transform.position = position;
            i++;
        }
    }

    /// <summary>
    /// Also started directly by Update. It sets its own flag in case it is started elsewhere.
    /// </summary>
    public virtual IEnumerator ShotFireWallTidleWave()
    {
        tidleWaveInProgress = true;
        StartCoroutine(ShakeObj());
        if (!isLightningBoss)
        {
            // For the non-lightning variant, the eye blinks nine times (ii from 0 to 8) at 0.16 s
            // per blink, about 1.44 s, before the wave appears.
            int ii = 0;
            while (ii <= 8)
            {
                GateEye.GetComponent<Renderer>().enabled = false;
                yield return new WaitForSeconds(0.08f);
                GateEye.GetComponent<Renderer>().enabled = true;
                yield return new WaitForSeconds(0.08f);
                ii++;
            }
        }

        // A fire wave spawns 3.5 units below the head. The lightning wave spawns 15 units left and
        // 4 down, rotated -90 degrees about z, and is kept in lightningEmitterObj.
        if (!isLightningBoss)
            Instantiate(FireWallTidleWave,
                new Vector3(transform.position.x, transform.position.y - 3.5f,
                    transform.position.z), Quaternion.identity);
        else
        {
            lightningEmitterObj = Instantiate(FireWallTidleWave,
                new Vector3(transform.position.x - 15, transform.position.y - 4f,
                    transform.position.z), Quaternion.Euler(0, 0, -90));
            MainGameScript.QueSound("Snd3SecRumble");
        }

        // This wait sets the gap between waves, because Update starts the next wave as soon as the
        // flag clears.
        if (!isLightningBoss)
            yield return new WaitForSeconds(5);
        else
            yield return new WaitForSeconds(7);
        tidleWaveInProgress = false;
    }

    /// <summary>
    /// Called by Update through Invoke after a 4 s delay, not as a coroutine. It spawns a homing
    /// fire ball one unit left of the head, and only when the type is 1 and the head is enabled.
    /// </summary>
    public virtual void ShotFireBall()
    {
        shotFireBallInProgress = true;
        if (shotFireBallType == 1 && enabledState)
        {
            if (!isLightningBoss)
                Instantiate(fireBallHoming,
                    new Vector3(transform.position.x - 1, transform.position.y, transform.position.z), Quaternion.identity);
            else
                Instantiate(fireBallHoming,
                    new Vector3(transform.position.x - 1, transform.position.y, transform.position.z), Quaternion.identity);
            MainGameScript.QueSound("SndFireLong");
        }

        shotFireBallInProgress = false;
    }

    /// <summary>
    /// Takes effect only while hits are allowed and the head is enabled. Surviving hits open a 0.2
    /// s window in which further hits are ignored.
    /// </summary>
    public virtual IEnumerator HitDetected(bool tmp)
    {
        if (allowHits && enabledState)
        {
            healthPoints--;
            // With healthPoints set to 8, for example, the third hit leaves 5 and the lightning
            // boss starts firing.
            if (isLightningBoss && healthPoints <= 5 && !shotFireBalls)
                shotFireBalls = true;
            MainGameScript.QueSound("blockhit");
            StartCoroutine(ShakeEffect());
            i = 0;
            // Six particles (i from 0 to 5), spaced 0.05 apart in x, 0.75 below the head.
            for (; i <= 5; i++)
                Instantiate(HitCubeParticle,
                    new Vector3(transform.position.x + i * 0.05f,
                        transform.position.y - 0.75f, transform.position.z),
                    Quaternion.identity);
            // On death, both flags are cleared here before DeathSeq starts, so later hits are
            // ignored immediately.
            if (healthPoints <= 0)
            {
                enabledState = false;
                allowHits = false;
                StartCoroutine(DeathSeq());
            }
            else
            {
                allowHits = false;
                yield return new WaitForSeconds(0.2f);
                allowHits = true;
            }
        }
    }

    /// <summary>
    /// Plays the death effects in order: one poof, the jaw breaking with nine more poofs, then the
    /// fire blocks and eye widening. Next it hides the parts, writes clear flags and, outside Kedo
    /// Moon, brings the scene music back after 6.5 s.
    /// </summary>
    public virtual IEnumerator DeathSeq()
    {
        yield return new WaitForSeconds(0.35f);
        PlayerScript._isTired = true;
        GetComponent<ParticleSystem>().Play();
        StopCoroutine("ShotFireBall");
        if (!isKedoMoon)
            BGMManagerScript.QueSong("StopSong");
        if (enableFireTidleWave)
            StopCoroutine("ShotFireWallTidleWave");
        if (isLightningBoss)
            Destroy(lightningEmitterObj);
        int i = 0;
        while (i < 1)
        {
            // Poofs land at random inside a box 8 units wide (x±4) and 4 units tall (y-3 to y+1),
            // 2 units lower in z than the head.
            Instantiate(poof,
                new Vector3(UnityEngine.Random.Range(transform.position.x - 4, transform.position.x + 4),
                    UnityEngine.Random.Range(transform.position.y - 3, transform.position.y + 1),
                    transform.position.z - 2), Quaternion.identity);
            yield return new WaitForSeconds(0.1f);
            i++;
        }

        GateJaw.GetComponent<Renderer>().enabled = false;
        GateJaw.GetComponent<Collider>().enabled = false;
        MainGameScript.QueSound("bonewallbreak");
        i = 0;
        while (i <= 8)
        {
            Instantiate(poof,
                new Vector3(UnityEngine.Random.Range(transform.position.x - 4, transform.position.x + 4),
                    UnityEngine.Random.Range(transform.position.y - 3, transform.position.y + 1),
                    transform.position.z - 2), Quaternion.identity);
            MainGameScript.QueSound("blockhit");
            yield return new WaitForSeconds(0.1f);
            i++;
        }

        MainGameScript.QueSound("BossDeathMaskSpawn");
        i = 0;
        // Nine steps 0.1 s apart. The fire blocks gain 1.5 per step, 13.5 in total in x, and the
        // eye gains 0.18 in total. The second fire block widens only for non-lightning bosses.
        while (i <= 8)
        {
            Vector3 fire1Scale = GateFire1.transform.localScale;
            fire1Scale.x = GateFire1.transform.localScale.x + 1.5f;
            GateFire1.transform.localScale = fire1Scale;
            if (!isLightningBoss)
            {
                Vector3 fire2Scale = GateFire2.transform.localScale;
                fire2Scale.x = GateFire2.transform.localScale.x + 1.5f;
                GateFire2.transform.localScale = fire2Scale;
            }

            Vector3 eyeScale = GateEye.transform.localScale;
            eyeScale.x = GateEye.transform.localScale.x + 0.02f;
            GateEye.transform.localScale = eyeScale;
            yield return new WaitForSeconds(0.1f);
            i++;
        }

        if (!isLightningBoss)
        {
            GateFire1.GetComponent<FireBlockScript>().enabled = false;
            GateFire2.GetComponent<FireBlockScript>().enabled = false;
        }

        GateFire1.GetComponent<Renderer>().enabled = false;
        GateFire1.GetComponent<Collider>().enabled = false;
        if (!isLightningBoss)
        {
            GateFire2.GetComponent<Renderer>().enabled = false;
            GateFire2.GetComponent<Collider>().enabled = false;
        }

        GateEye.GetComponent<Renderer>().enabled = false;
        StopCoroutine("ShotFireBall");
        GateFire1.GetComponent<Renderer>().enabled = false;
        GateFire1.GetComponent<Collider>().enabled = false;
        if (!isLightningBoss)
        {
            GateFire2.GetComponent<Renderer>().enabled = false;
            GateFire2.GetComponent<Collider>().enabled = false;
        }

        MainGameScript.QueSound("SndSecretFound");
        PlayerScript._isTired = true;
        Vector3 tmpPos = default(Vector3);
        // Clear flags are written only while the player is alive. Keys carry the current profile
        // index as a prefix, so each profile keeps its own record.
        if (isLightningBoss && !(PlayerScript._health <= 0) && !PlayerScript._isDead)
        {
            PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_ClearedChallenge1");
            PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_ClearedChallenge1", 1);
            PlayerPrefs.Save();
            tmpPos = transform.position;
            tmpPos.x = tmpPos.x - 6;
            // The statue sequence runs only when the matching event flag for this profile is still
            // 0.
            if (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventClearedChallenge1") == 0)
                MainGameScript.CreateHaabStatueSeq(3, tmpPos);
            PlayerScript.SetPlayerMovement(true);
            PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_ClearedChallenge1");
            PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_ClearedChallenge1", 1);
            PlayerPrefs.Save();
        }

        // Same handling for the boss in the OutsideTemple2 scene, using statue index 2 and its own
        // pair of keys.
        if (SceneIDScript._thisSceneFileName == "OutsideTemple2" && !(PlayerScript._health <= 0) &&
            !PlayerScript._isDead)
        {
            PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_ClearedOutsideTemple2");
            PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_ClearedOutsideTemple2", 1);
            PlayerPrefs.Save();
            tmpPos = transform.position;
            tmpPos.x = tmpPos.x - 6;
            if (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventClearedOutsideTemple2") == 0)
                MainGameScript.CreateHaabStatueSeq(2, tmpPos);
            PlayerScript.SetPlayerMovement(true);
            PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_ClearedOutsideTemple2");
            PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_ClearedOutsideTemple2", 1);
            PlayerPrefs.Save();
        }

        // The Kedo Moon variant neither stopped the music nor restores it here.
        if (!isKedoMoon)
        {
            yield return new WaitForSeconds(6.5f);
            // The track name is BGM followed by the scene's number, for example BGM4.
            BGMManagerScript.QueSong("BGM" + SceneIDScript._BGMNbrToPlay.ToString());
        }
    }

    /// <summary>
    /// A 0.05 s jolt of 0.15 units to the right on the GateHead child, then back again.
    /// </summary>
    public virtual IEnumerator ShakeEffect()
    {
        Vector3 position = GateHead.transform.position;
        position.x = GateHead.transform.position.x + 0.15f;
        GateHead.transform.position = position;
        yield return new WaitForSeconds(0.05f);
        position = GateHead.transform.position;
        position.x = GateHead.transform.position.x - 0.15f;
        GateHead.transform.position = position;
    }

    /// <summary>
    /// Called with the focus state. Losing focus stops the pending shot and resets didJustStart so
    /// the intro can run again. The variant tint below is applied on every call, whichever state is
    /// passed.
    /// </summary>
    public virtual void InFocus(bool tmp)
    {
        inFocus = tmp;
        if (!inFocus)
        {
            StopCoroutine("ShotFireBall");
            didJustStart = true;
        }

        if (isLightningBoss)
        {
            Debug.Log("isLightningBoss is focus..");
            // Removing the blue channel tints head and jaw. Renderer.material gives each renderer
            // its own material instance, so objects sharing the material are not changed.
            Color headColor = GateHead.GetComponent<Renderer>().material.color;
            headColor.b = 0;
            GateHead.GetComponent<Renderer>().material.color = headColor;
            Color jawColor = GateJaw.GetComponent<Renderer>().material.color;
            jawColor.b = 0;
            GateJaw.GetComponent<Renderer>().material.color = jawColor;
        }

        if (isKedoMoon)
        {
            Debug.Log("isKedoMoon is focus..");
            // Sets head and jaw to red 1, green 0.2 and blue 1, one channel at a time.
            Color headColor = GateHead.GetComponent<Renderer>().material.color;
            headColor.r = 1f;
            GateHead.GetComponent<Renderer>().material.color = headColor;
            headColor = GateHead.GetComponent<Renderer>().material.color;
            headColor.g = 0.2f;
            GateHead.GetComponent<Renderer>().material.color = headColor;
            headColor = GateHead.GetComponent<Renderer>().material.color;
            headColor.b = 1f;
            GateHead.GetComponent<Renderer>().material.color = headColor;
            Color jawColor = GateJaw.GetComponent<Renderer>().material.color;
            jawColor.r = 1f;
            GateJaw.GetComponent<Renderer>().material.color = jawColor;
            jawColor = GateJaw.GetComponent<Renderer>().material.color;
            jawColor.g = 0.2f;
            GateJaw.GetComponent<Renderer>().material.color = jawColor;
            jawColor = GateJaw.GetComponent<Renderer>().material.color;
            jawColor.b = 1f;
            GateJaw.GetComponent<Renderer>().material.color = jawColor;
        }
    }
}
