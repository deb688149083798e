/*
 * Runs the small final boss's entrance cutscenes and a boss name banner. StartAnimation picks a
 * sequence by scene name: the SkyPortal battle-royal intro, or a per-temple intro that shows each
 * boss's dialogue once per profile. Whether a dialogue was shown is kept in PlayerPrefs. When a
 * dialogue is skipped, the boss is put in progress and ResumeAfterDialogueEventDone plays the
 * awaken animation and returns player control. The banner class keeps its text objects in statics
 * set by StartBossBanner, places itself relative to the camera when shown, then opens, waits and
 * closes before hiding again.
 */
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using Object = UnityEngine.Object;
using Math = System.Math;

[System.Serializable]
public class BossFinalBossSmallScript : MonoBehaviour
{
    public GameObject FinalBossSmall;
    public tk2dSpriteAnimator BossAnim;
    public bool StartAnimationInProgress;
    public int StartAnimationCounter;
    [System.NonSerialized]
    public static int BattleRoyalTimerCounter;
    [System.NonSerialized]
    public static bool BattleRoyalMovingHeadInProgress;
    [System.NonSerialized]
    public static bool BattleRoyalDialogue1Completed;
    [System.NonSerialized]
    public static bool BattleRoyalDialogue2Completed;
    public bool isMainBattleRoyalFinalBossSprite;
    [System.NonSerialized]
    public static bool _isMainBattleRoyalFinalBossSprite;

    /// <summary>
    /// Every instance resets the shared static flags, and the last instance to start decides
    /// _isMainBattleRoyalFinalBossSprite. When a forced boss fight is on, Object.Destroy(this)
    /// removes only this component from a non-main sprite, not its GameObject.
    /// </summary>
    public virtual void Start()
    {
        StartAnimationInProgress = false;
        StartAnimationCounter = 0;
        BossFinalBossSmallScript.BattleRoyalTimerCounter = 0;
        BossFinalBossSmallScript.BattleRoyalMovingHeadInProgress = false;
        BossFinalBossSmallScript.BattleRoyalDialogue1Completed = false;
        BossFinalBossSmallScript._isMainBattleRoyalFinalBossSprite = isMainBattleRoyalFinalBossSprite;
        if (!isMainBattleRoyalFinalBossSprite && MainGameScript._battleRoyalForceBossFight)
        {
            Object.Destroy(this);
        }
    }

    public virtual void StartAnimation()
    {
        Debug.Log("StartAnimation()");
        if (SceneIDScript._thisSceneFileName == "SkyPortal")
        {
            StartCoroutine(StartBattleRoyalAnimation());
        }
        else
        {
            StartCoroutine(StartTypicalBossAnimation());
        }
    }

    /// <summary>
    /// Runs only while dialogue 31 has not completed, because SetDialogueCompletedFlag(31) sets
    /// BattleRoyalDialogue1Completed. The sprite is hidden 0.65 s in, and the branch taken depends
    /// on the profile's saved state.
    /// </summary>
    public virtual IEnumerator StartBattleRoyalAnimation()
    {
        Debug.Log("StartAnimation -- StartBattleRoyalAnimation()");
        if (!BossFinalBossSmallScript.BattleRoyalDialogue1Completed)
        {
            Debug.Log("StartAnimation -- SkyPortal");
            yield return new WaitForSeconds(0.15f);
            StartAnimationInProgress = true;
            yield return new WaitForSeconds(0.5f);
            GameObject.FindGameObjectWithTag("BossFinalSmallSprite").GetComponent<Renderer>().enabled = false;
            // This call marks dialogue 7 as shown, so this first-time path runs once per profile.
            // It lasts about 20.5 s in total: 3.5 s, then the slide-in, 13 s, the boss appears,
            // and 4 s more.
            if (ShowThisBossDialogue(7))
            {
                yield return new WaitForSeconds(3.5f);
                StartCoroutine(((LargeCalendarSunGodTrapColliderScript)GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").GetComponent(typeof(LargeCalendarSunGodTrapColliderScript))).BattleRoyalSlideInAnimation());
                yield return new WaitForSeconds(13);
                BossAnim.Play("AppearAnim");
                GameObject.FindGameObjectWithTag("BossFinalSmallSprite").GetComponent<Renderer>().enabled = true;
                yield return new WaitForSeconds(4);
                DialogueScript.QueD(31);
            }
            else if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BossRushComplete") == "true")
            {
                StartCoroutine(((CollapsibleFloorScript)GameObject.FindWithTag("CollapsibleFloorTilesPrefab").GetComponent(typeof(CollapsibleFloorScript))).StartFalling(true));
                MainGameScript.QueSound("SndSecretFound");
                Debug.Log("SKIP Boss Rush" + PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BossRushComplete"));
                yield return new WaitForSeconds(2.75f);
                BGMManagerScript.QueSong("BGM5");
                PlayerScript.AllowPlayerControl = true;
                PlayerScript._chrMotor.enabled = true;
            }
            else
            {
                // Retry path: the calendar is reset through BattleRoyalRetryStart, and the boss
                // reappears with dialogue 82 instead of the first-time intro.
                yield return new WaitForSeconds(2.0f);
                ((LargeCalendarSunGodTrapColliderScript)GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").GetComponent(typeof(LargeCalendarSunGodTrapColliderScript))).BattleRoyalRetryStart();
                BossAnim.Play("AppearAnim");
                GameObject.FindGameObjectWithTag("BossFinalSmallSprite").GetComponent<Renderer>().enabled = true;
                yield return new WaitForSeconds(2.5f);
                DialogueScript.QueD(82);
            }
        }
    }

    /// <summary>
    /// The boss appears after 3.15 s. Two seconds later, the scene name picks the dialogue pair:
    /// Temple1-2 to Temple6 map to boss ids 1 to 6 and dialogues 74 to 79. In any other scene no
    /// branch runs, so StartAnimationInProgress stays true.
    /// </summary>
    public virtual IEnumerator StartTypicalBossAnimation()
    {
        Debug.Log("StartTypicalBossAnimation() ---- ");
        StartAnimationInProgress = true;
        yield return new WaitForSeconds(3.15f);
        BossAnim.Play("AppearAnim");
        GameObject.FindGameObjectWithTag("BossFinalSmallSprite").GetComponent<Renderer>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(1.5f);
        if (SceneIDScript._thisSceneFileName == "Temple1-2")
        {
            // Showing dialogue queues it and leaves the fight waiting on the dialogue system.
            // Skipping it starts the boss right away and runs the resume sequence.
            if (ShowThisBossDialogue(1))
            {
                DialogueScript.QueD(74);
            }
            else
            {
                ((BossScript)GameObject.FindWithTag("BossSprite").GetComponent(typeof(BossScript))).SetInProgress();
                StartCoroutine(ResumeAfterDialogueEventDone());
            }
        }
        if (SceneIDScript._thisSceneFileName == "Temple2")
        {
            if (ShowThisBossDialogue(2))
            {
                DialogueScript.QueD(75);
            }
            else
            {
                ((BossScript)GameObject.FindWithTag("BossSprite").GetComponent(typeof(BossScript))).SetInProgress();
                StartCoroutine(ResumeAfterDialogueEventDone());
            }
        }
        if (SceneIDScript._thisSceneFileName == "Temple3")
        {
            if (ShowThisBossDialogue(3))
            {
                DialogueScript.QueD(76);
            }
            else
            {
                ((BossVersion2Script)GameObject.FindWithTag("BossSprite").GetComponent(typeof(BossVersion2Script))).SetInProgress();
                StartCoroutine(ResumeAfterDialogueEventDone());
            }
        }
        if (SceneIDScript._thisSceneFileName == "Temple4")
        {
            if (ShowThisBossDialogue(4))
            {
                DialogueScript.QueD(77);
            }
            else
            {
                ((BossScript)GameObject.FindWithTag("BossSprite").GetComponent(typeof(BossScript))).SetInProgress();
                StartCoroutine(ResumeAfterDialogueEventDone());
            }
        }
        if (SceneIDScript._thisSceneFileName == "Temple5")
        {
            if (ShowThisBossDialogue(5))
            {
                DialogueScript.QueD(78);
            }
            else
            {
                ((BossVersion2Script)GameObject.FindWithTag("BossSprite").GetComponent(typeof(BossVersion2Script))).SetInProgress();
                StartCoroutine(ResumeAfterDialogueEventDone());
            }
        }
        if (SceneIDScript._thisSceneFileName == "Temple6")
        {
            if (ShowThisBossDialogue(6))
            {
                DialogueScript.QueD(79);
            }
            else
            {
                ((BossVersion3Script)GameObject.FindWithTag("BossSprite").GetComponent(typeof(BossVersion3Script))).SetInProgress();
                StartCoroutine(ResumeAfterDialogueEventDone());
            }
        }
    }

    /// <summary>
    /// The key joins the profile index, "_SGDia_boss" and the id; profile 0 with id 3 gives
    /// "0_SGDia_boss3". The first call for a key returns true and stores 1, and every later call
    /// returns false. Calling this therefore uses up the single showing, even if the caller then
    /// shows nothing.
    /// </summary>
    public virtual bool ShowThisBossDialogue(int bossDialogueId)
    {
        bool showDialogue;
        showDialogue = true;
        if (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_SGDia_boss" + bossDialogueId.ToString()) == 1)
        {
            showDialogue = false;
        }
        else
        {
            PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_SGDia_boss" + bossDialogueId.ToString());
            PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_SGDia_boss" + bossDialogueId.ToString(), 1);
        }

        return showDialogue;
    }

    /// <summary>
    /// The awaken clip plays, the sun-beam sound follows at 3 s, and control returns at 9 s.
    /// StartAnimationInProgress is cleared only at that point.
    /// </summary>
    public virtual IEnumerator ResumeAfterDialogueEventDone()
    {
        FinalBossSmall.GetComponent<Animation>().Play("FinbalBossBossAwaken");
        yield return new WaitForSeconds(3);
        MainGameScript.QueSound("SndSunBeam");
        yield return new WaitForSeconds(6);
        StartAnimationInProgress = false;
        // Boss type 4 is the serpent, and its battle state machine must be started here.
        if (BossScript.GetBossType() == 4)
        {
            BossSerpentScript.SetState("startBattle");
        }
        PlayerScript.SetPlayerMovement(true);
        Debug.Log("ResumeAfterDialogueEventDone");
    }

    /// <summary>
    /// Static callback for a finished dialogue; only id 31, the end of the battle-royal intro, has
    /// an effect. It blocks the intro from replaying, marks the moving-head phase as in progress,
    /// and wakes the next god statue.
    /// </summary>
    public static void SetDialogueCompletedFlag(int tmpID)
    {
        if (tmpID == 31)
        {
            Debug.Log("SetDialogueCompletedFlag(31)....");
            BossFinalBossSmallScript.BattleRoyalDialogue1Completed = true;
            BossFinalBossSmallScript.BattleRoyalMovingHeadInProgress = true;
            PortalOfTheGodsStatueScript.ChooseNextGodToWake();
        }
    }

    public virtual void Main()
    {
        // Binds BossAnim to the animator on the object tagged BossFinalSmallSprite, which holds
        // the AppearAnim clip played by both sequences.
        this.BossAnim = (tk2dSpriteAnimator)GameObject.FindGameObjectWithTag("BossFinalSmallSprite").GetComponent(typeof(tk2dSpriteAnimator));
    }
}
[System.Serializable]
public class BossNameBannerScript : MonoBehaviour
{
    /// <summary>
    /// Inspector references copied into the statics below by StartBossBanner. SetLine1, SetLine2
    /// and SetVisibility read the statics, so StartBossBanner must run first.
    /// </summary>
    public GameObject txtLine1;
    public GameObject txtLine2;
    [System.NonSerialized]
    public static GameObject _txtLine1;
    [System.NonSerialized]
    public static GameObject _txtLine2;
    public GameObject magicSparkle;

    public virtual void FixedUpdate()
    {
        // Sends the banner off-screen to y 9999 while dialogue runs or the game is paused. Nothing
        // here brings it back; only another SetVisibility(true) does.
        if (DialogueScript.GetDialogueInProgress() || PlayerScript.gamePaused)
        {
            Vector3 position = this.transform.position;
            position.y = 9999;
            this.transform.position = position;
        }
    }

    /// <summary>
    /// The parameter is not read. The lines get placeholder text, the banner is hidden with x scale
    /// 2.25, and its height is fixed at 0.4.
    /// </summary>
    public virtual void StartBossBanner(bool tmp)
    {
        BossNameBannerScript._txtLine1 = this.txtLine1;
        BossNameBannerScript._txtLine2 = this.txtLine2;
        ((TextMesh)this.txtLine1.GetComponent(typeof(TextMesh))).text = "Line1";
        ((TextMesh)this.txtLine2.GetComponent(typeof(TextMesh))).text = "Line2";
        SetVisibility(false);
        Vector3 scale = this.transform.localScale;
        scale.y = 0.4f;
        this.transform.localScale = scale;
    }

    public virtual void SetVisibility(bool visibility)
    {
        if (visibility)
        {
            StartCoroutine(OpenAnimation());
            Vector3 scale = this.transform.localScale;
            scale.x = 0;
            this.transform.localScale = scale;
            Vector3 position = this.transform.position;
            position.x = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x;
            this.transform.position = position;
            position = this.transform.position;
            position.y = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 8;
            this.transform.position = position;
            position = this.transform.position;
            position.z = (8 * -1.5f);
            this.transform.position = position;
            Debug.Log("_txtLine1 : " + _txtLine1);
            Debug.Log("_txtLine2 : " + _txtLine2);
            // The KUKULKAN banner sits 4.5 lower, at camera y plus 3.5, and 0.75 further right.
            if (((TextMesh)_txtLine1.GetComponent(typeof(TextMesh))).text == "KUKULKAN")
            {
                position = this.transform.position;
                position.y = this.transform.position.y - 4.5f;
                this.transform.position = position;
                position = this.transform.position;
                position.x = this.transform.position.x + 0.75f;
                this.transform.position = position;
            }
        }

        if (!visibility)
        {
            // Hiding moves the banner far above view and restores the 2.25 width that
            // StartBossBanner left it with.
            Vector3 position = this.transform.position;
            position.y = 9999;
            this.transform.position = position;
            Vector3 scale = this.transform.localScale;
            scale.x = 2.25f;
            this.transform.localScale = scale;
        }
    }

    /// <summary>
    /// The offset is relative to the current position, and SetVisibility(true) overwrites x, y and
    /// z. It therefore has to be applied after showing, or the offset is lost.
    /// </summary>
    public virtual void SetYOffset(float offset)
    {
        Vector3 position = this.transform.position;
        position.y = this.transform.position.y + offset;
        this.transform.position = position;
    }

    public virtual void SetLine1(string tmpString)
    {
        ((TextMesh)_txtLine1.GetComponent(typeof(TextMesh))).text = tmpString;
    }

    public virtual void SetLine2(string tmpString)
    {
        ((TextMesh)_txtLine2.GetComponent(typeof(TextMesh))).text = tmpString;
    }

    /// <summary>
    /// Five widening steps of 0.55 every 0.04 s, a 3 s hold, then four narrowing steps before the
    /// banner hides. The counts differ because the first widening step is overwritten by
    /// SetVisibility.
    /// </summary>
    public virtual IEnumerator OpenAnimation()
    {
        int i;
        for (i = 0; i <= 4; i++)
        {
            Vector3 scale = this.transform.localScale;
            scale.x = this.transform.localScale.x + 0.55f;
            this.transform.localScale = scale;
            yield return new WaitForSeconds(0.04f);
        }

        yield return new WaitForSeconds(3);
        for (i = 0; i <= 3; i++)
        {
            Vector3 scale = this.transform.localScale;
            scale.x = this.transform.localScale.x - 0.55f;
            this.transform.localScale = scale;
            yield return new WaitForSeconds(0.04f);
        }

        SetVisibility(false);
    }

    public virtual void Main()
    {
    }
}
