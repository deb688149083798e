using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

public partial class MainGameScript : MonoBehaviour
{

    /// <summary>
    /// Cutscene run as a coroutine; each wait is scaled game time, so a slow-motion request
    /// stretches the whole sequence.
    /// </summary>
    IEnumerator ShowEventCalendarCompleted()
    {
        // Movement is locked again before several waits, so the player stays frozen even if
        // something else re-enables it during the first seconds.
        PlayerScript.SetPlayerMovement(false);
        StatueGameMainScript.EnableCinemaBars = true;

        yield return new WaitForSeconds(1f);

        PlayerScript.SetPlayerMovement(false);
        yield return new WaitForSeconds(2f);


        PlayerScript.SetPlayerMovement(false);
        yield return new WaitForSeconds(2f);


        // Pieces are started without waiting on them; the 0.25 s gaps only stagger their start, so
        // the flickers overlap.
        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(1));
        PlayerScript.SetPlayerMovement(false);
        yield return new WaitForSeconds(0.25f);

        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(2));
        PlayerScript.SetPlayerMovement(false);
        yield return new WaitForSeconds(0.25f);

        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(3));
        yield return new WaitForSeconds(0.25f);

        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(4));
        yield return new WaitForSeconds(0.25f);

        // Order 7, 6, 5 is deliberate as written; the last three pieces appear in reverse.
        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(7));
        yield return new WaitForSeconds(0.25f);

        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(6));
        yield return new WaitForSeconds(0.25f);

        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(5));
        yield return new WaitForSeconds(0.25f);

        // Throws if no object tagged Cabinet_SOP exists or it has no sopArcadeCabStatusScript
        // child.
        StartCoroutine(((sopArcadeCabStatusScript)GameObject.FindWithTag("Cabinet_SOP").GetComponentInChildren(typeof(sopArcadeCabStatusScript))).AppearAnimation());
        yield return new WaitForSeconds(3.5f);

        MainGameScript.QueSound("Snd_6SecRumble");
        yield return new WaitForSeconds(2.5f);

        //Store it in playerprefs so sopcabinet does not need to check if it has been removed ever again
        PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_EventCalendarCompleted");
        // Key is per profile, e.g. profile 2 writes "2_EventCalendarCompleted".
        PlayerPrefs.SetString(MainGameScript.CurrentProfileIndex + "_EventCalendarCompleted", "true");

        StatueGameMainScript.EnableFadeOutCinemaBars = true;

        // Persist right after setting the flag so the completion survives a quit during the final
        // wait.
        SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);



        yield return new WaitForSeconds(4f);
        DialogueScript.QueD(65);
    }

    /// <summary>
    /// The statue room plays what was queued for it: the first level's calendar break, a beaten
    /// boss's statue change, then the return of an idol brought back from a level, and last the
    /// completed calendar once all seven bosses are beaten. The queue key is used up here.
    /// </summary>
    public virtual IEnumerator RunStatueRoomCutSceneQue()
    {
        string cutSceneName = _CutSceneQue;
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(CurrentProfileIndex, "_cSQue"));
        int statueBossId = GetBossIdFromCutSceneName(cutSceneName);
        int returnIdolId = GetPendingIdolReturnId();
        if (cutSceneName == "FirstLevelComplete")
        {
            firstCinemaCutSceneInProgress = true;
        }
        if (returnIdolId > 0)
        {
            returnIdolCutSceneInProgress = true;
        }
        // The statues are set up after 1.5 s and the calendar after 2.5 s.
        yield return new WaitForSeconds(3f);
        if (cutSceneName == "FirstLevelComplete")
        {
            yield return StartCoroutine(FirstLevelCompleteSeq());
        }
        if (statueBossId > 0)
        {
            yield return StartCoroutine(BossDefeatedStatueSeq(statueBossId));
        }
        if (returnIdolId > 0)
        {
            yield return StartCoroutine(ReturnIdolSeq(returnIdolId));
        }
        if (AreAllCalendarBossesDefeated() && PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_EventCalendarCompleted")) != "true")
        {
            if (LargeCalendarScript.StartHasCompleted && GameObject.FindWithTag("Cabinet_SOP") != null)
            {
                Debug.Log("ShowEventCalendarCompleted() Start...");
                yield return StartCoroutine(ShowEventCalendarCompleted());
            }
        }
    }

    /// <summary>
    /// "Boss1Defeated" .. "Boss7Defeated" and "BossIdolDefeated" (boss 7) name the boss whose
    /// statue changes.
    /// </summary>
    public static int GetBossIdFromCutSceneName(string cutSceneName)
    {
        if (cutSceneName == "BossIdolDefeated")
        {
            return 7;
        }
        for (int bossId = 1; bossId <= 7; bossId++)
        {
            if (cutSceneName == RuntimeServices.op_Addition(RuntimeServices.op_Addition("Boss", bossId), "Defeated"))
            {
                return bossId;
            }
        }
        return 0;
    }

    public static string GetCutSceneNameForBossId(int bossId)
    {
        if (bossId == 7)
        {
            return "BossIdolDefeated";
        }
        return RuntimeServices.op_Addition(RuntimeServices.op_Addition("Boss", bossId), "Defeated");
    }

    /// <summary>
    /// The first idol (1 OutsideTemple1, 2 OutsideTemple2, 3 Challenge1, 4 UnderGroundCave1)
    /// taken in its level and not yet returned to the statue room; 0 if none.
    /// </summary>
    public static int GetPendingIdolReturnId()
    {
        string[] areaNames = new string[] { "OutsideTemple1", "OutsideTemple2", "Challenge1", "UnderGroundCave1" };
        for (int areaIndex = 0; areaIndex < areaNames.Length; areaIndex++)
        {
            if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_Cleared"), areaNames[areaIndex])) == 1 && PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_EventCleared"), areaNames[areaIndex])) == 0)
            {
                return areaIndex + 1;
            }
        }
        return 0;
    }

    public static bool AreAllCalendarBossesDefeated()
    {
        for (int bossId = 1; bossId <= 7; bossId++)
        {
            if (PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_BOSSID"), bossId)) != "true")
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// After the first level the large calendar shakes and breaks apart; from then on its pieces
    /// come back one per beaten boss.
    /// </summary>
    public virtual IEnumerator FirstLevelCompleteSeq()
    {
        Debug.Log("FirstLevelCompleteSeq() Start...");
        PlayerScript.SetPlayerMovement(false);
        StatueGameMainScript.EnableCinemaBars = true;
        yield return new WaitForSeconds(1f);
        if (LargeCalendarScript.StartHasCompleted)
        {
            yield return StartCoroutine(LargeCalendarScript.Shake());
            yield return StartCoroutine(LargeCalendarScript.BreakApartAnimation());
        }
        PlayerScript.eventCalendarNowBroken = true;
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(CurrentProfileIndex, "_EventCalendarNowBroken"));
        PlayerPrefs.SetInt(RuntimeServices.op_Addition(CurrentProfileIndex, "_EventCalendarNowBroken"), 1);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(2f);
        firstCinemaCutSceneInProgress = false;
        StatueGameMainScript.EnableFadeOutCinemaBars = true;
        PlayerScript.SetPlayerMovement(true);
        PlayerScript.AllowChrControllerInput = true;
        Debug.Log("FirstLevelCompleteSeq() Done...");
    }

    /// <summary>
    /// The beaten boss's statue turns, and its calendar piece flickers back in.
    /// </summary>
    public virtual IEnumerator BossDefeatedStatueSeq(int bossId)
    {
        Debug.Log(RuntimeServices.op_Addition("BossDefeatedStatueSeq() Start... ", bossId));
        GameObject statueObj = null;
        if (bossId == 1)
        {
            statueObj = StatueGameMainScript._Statue1;
        }
        if (bossId == 2)
        {
            statueObj = StatueGameMainScript._Statue2;
        }
        if (bossId == 3)
        {
            statueObj = StatueGameMainScript._Statue3;
        }
        if (bossId == 4)
        {
            statueObj = StatueGameMainScript._Statue4;
        }
        if (bossId == 5)
        {
            statueObj = StatueGameMainScript._Statue5;
        }
        if (bossId == 6)
        {
            statueObj = StatueGameMainScript._Statue6;
        }
        if (bossId == 7)
        {
            statueObj = StatueGameMainScript._Statue7;
        }
        PlayerScript.SetPlayerMovement(false);
        StatueGameMainScript.EnableCinemaBars = true;
        yield return new WaitForSeconds(1f);
        if (statueObj != null)
        {
            yield return StartCoroutine(StatueGameMainScript.DestroyStatue(bossId));
        }
        if (LargeCalendarScript.StartHasCompleted && PlayerPrefs.GetInt(RuntimeServices.op_Addition(CurrentProfileIndex, "_EventCalendarNowBroken")) == 1)
        {
            MainGameScript.QueSound("CollectedItem");
            yield return StartCoroutine(LargeCalendarScript.FlickerInCalendarPiece(bossId));
        }
        yield return new WaitForSeconds(1f);
        StatueGameMainScript.EnableFadeOutCinemaBars = true;
        PlayerScript.SetPlayerMovement(true);
        Debug.Log(RuntimeServices.op_Addition("BossDefeatedStatueSeq() Done... ", bossId));
    }

    /// <summary>
    /// An idol brought back from its level is returned to its Haab statue in the statue room.
    /// </summary>
    public virtual IEnumerator ReturnIdolSeq(int idolId)
    {
        HaabStatueScript haabStatue = null;
        UnityEngine.Object[] haabStatues = UnityEngine.Object.FindObjectsOfType(typeof(HaabStatueScript));
        for (int statueIndex = 0; statueIndex < haabStatues.Length; statueIndex++)
        {
            HaabStatueScript candidate = (HaabStatueScript)haabStatues[statueIndex];
            if (haabStatue == null || candidate.statueId == idolId)
            {
                haabStatue = candidate;
            }
        }
        Debug.Log(RuntimeServices.op_Addition("ReturnIdolSeq() Start... ", idolId));
        if (haabStatue != null)
        {
            PlayerScript.SetPlayerMovement(false);
            StatueGameMainScript.EnableCinemaBars = true;
            haabStatue.StartReturnIdolAnim(idolId);
            yield return new WaitForSeconds(0.5f);
            // The return animation clears the cut scene flag when it is done.
            while (PlayerScript._cutSceneInProgress)
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
        returnIdolCutSceneInProgress = false;
        PlayerScript.AllowChrControllerInput = true;
    }

    /// <summary>
    /// The beaten boss's death particles reached the player: the level clear pose, then the warp.
    /// </summary>
    public virtual IEnumerator PlayerWonBossBattle()
    {
        Debug.Log(RuntimeServices.op_Addition("PlayerWonBossBattle() Start... boss ", currentBossID));
        levelCompleteSeqInProgress = true;
        PlayerScript.SetPlayerMovement(false);
        yield return new WaitForSeconds(3f);
        // A level with portals opens portal 1 for the player to walk into (PortalScript warps
        // on to the statue room); without one the player warps out at once.
        PortalScript exitPortal = (PortalScript)UnityEngine.Object.FindObjectOfType(typeof(PortalScript));
        if (exitPortal != null)
        {
            exitPortal.VerifyThisPortalID(1);
            exitPortal.SetVisibility(true);
            levelCompleteSeqInProgress = false;
            PlayerScript.SetPlayerMovement(true);
            yield break;
        }
        PlayerWarpToStatueRoomInProgress = true;
    }

    /// <summary>
    /// The player warps out to the statue room, where the beaten boss's statue change is queued.
    /// </summary>
    public virtual IEnumerator PlayerWarpToStatueRoom()
    {
        Debug.Log("PlayerWarpToStatueRoom() Start...");
        PlayerScript.SetPlayerMovement(false);
        GameObject playerSprite = GameObject.FindGameObjectWithTag("PlayerSprite");
        // A portal has already warped the player out (x scale 0) and faded the screen.
        bool warpedByPortal = playerSprite != null && playerSprite.transform.localScale.x == 0f;
        if (!warpedByPortal)
        {
            MainGameScript.QueSound("WarpEffect");
            if (playerSprite != null)
            {
                if (_WarpEffect != null)
                {
                    UnityEngine.Object.Instantiate(_WarpEffect, playerSprite.transform.position, Quaternion.identity);
                }
                playerSprite.GetComponent<Renderer>().enabled = false;
            }
            yield return new WaitForSeconds(1f);
            StartCoroutine(FadeOutScreen());
            yield return new WaitForSeconds(1.5f);
        }
        int bossId = GetBeatenBossIdOfThisLevel();
        if (bossId > 0)
        {
            PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(CurrentProfileIndex, "_cSQue"));
            PlayerPrefs.SetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_cSQue"), GetCutSceneNameForBossId(bossId));
        }
        PlayerWonBossBattleInProgress = false;
        PlayerWarpToStatueRoomInProgress = false;
        LoadLevel("StatueRoom", true, true);
    }

    /// <summary>
    /// The boss of this level: the one that drew the life meter, else the temple's boss by scene
    /// (the pairs RevertThisLvl uses).
    /// </summary>
    public static int GetBeatenBossIdOfThisLevel()
    {
        if (currentBossID >= 1 && currentBossID <= 7)
        {
            return currentBossID;
        }
        string[] bossSceneNames = new string[] { "Temple1-2", "Temple2", "Temple3", "Temple4", "Temple5", "Temple6", "IdolCave" };
        for (int sceneIndex = 0; sceneIndex < bossSceneNames.Length; sceneIndex++)
        {
            if (CurrentlyActiveLevelFileName == bossSceneNames[sceneIndex])
            {
                return sceneIndex + 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// The hidden floor bridge rumbles into view and becomes solid.
    /// </summary>
    public static IEnumerator EnableHiddenFloorBridge()
    {
        Debug.Log("EnableHiddenFloorBridge() Start...");
        MainGameScript.QueSound("Snd3SecRumble");
        MainGameScript.ShakeScreen(60);
        yield return new WaitForSeconds(1f);
        if (_HiddenFloorBridgeObj == null)
        {
            yield break;
        }
        for (int flickerIndex = 0; flickerIndex < 10; flickerIndex++)
        {
            _HiddenFloorBridgeObj.GetComponent<Renderer>().enabled = true;
            yield return new WaitForSeconds(0.05f);
            _HiddenFloorBridgeObj.GetComponent<Renderer>().enabled = false;
            yield return new WaitForSeconds(0.05f);
        }
        _HiddenFloorBridgeObj.GetComponent<Renderer>().enabled = true;
        if (_HiddenFloorBridgeObj.GetComponent<Collider>() != null)
        {
            _HiddenFloorBridgeObj.GetComponent<Collider>().enabled = true;
        }
        MainGameScript.QueSound("SndSecretFound");
        Debug.Log("EnableHiddenFloorBridge() Done...");
    }
}
