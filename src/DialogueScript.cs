using System.Collections;
using UnityEngine;

[System.Serializable]
public partial class DialogueScript : MonoBehaviour
{
    public bool inFocus;

    public bool allowTextSnd;

    public bool TxtTypingInProgress;

    public string txtString;

    public int txtCurrentCharPos;

    public int txtStringLength;

    public bool ShakeScreenInProgress;

    public Vector3 CameraOrigPos;

    public Transform PlayerFaceOriginalTransform;

    public Transform bkgBlackPlaneOriginalTransform;

    public Font standardFont;

    public Font mayanFont;

    private string TargetDialogueText;

    private int MayanTextCounter;

    private GameObject mayanSpriteObj;

    private int randMaxMayanTextLength;

    public int actIndex;

    public DialogueEvent[] dialogueEvents;

    [System.NonSerialized]
    public static bool dialogueInProgress;

    [System.NonSerialized]
    public static tk2dSprite DialogueNPCFaceSpriteTexture;

    public int currentEventId;

    [System.NonSerialized]
    public static tk2dSprite SubMenuFaceSpriteTexture;

    public GameObject ControlType;

    [System.NonSerialized]
    public static int twinsCounter;

    [System.NonSerialized]
    public static int twinsRnd;

    [System.NonSerialized]
    public static int _queDFix;

    [System.NonSerialized]
    public static int ExternalQueRequestedID = -1;
    public DialogueScript()
    {
    }

    public virtual IEnumerator Start()
    {
        TargetDialogueText = "DialogueText";
        ControlType = GameObject.FindGameObjectWithTag("ControlTypeObj");
        MayanTextCounter = 0;
        twinsCounter = 0;
        randMaxMayanTextLength = 10;
        PlayerFaceOriginalTransform = GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform;
        standardFont = (Font)Resources.Load("Font/sydneyhunter", typeof(Font));
        mayanSpriteObj = (GameObject)Resources.Load("MayanTextSpritePrefab", typeof(GameObject));
        ShakeScreenInProgress = false;
        TxtTypingInProgress = false;
        inFocus = false;
        // 110 events with 29 acts each. Ids and act indexes used elsewhere must stay below these
        // bounds.
        int dialogueArrayLength = 110;
        dialogueEvents = new DialogueEvent[dialogueArrayLength];
        for (int i = 0; i < dialogueArrayLength; i++)
        {
            dialogueEvents[i] = new DialogueEvent();
            for (int x = 0; x < 29; x++) dialogueEvents[i].acts[x] = new Act();
        }

        // Event data is filled only after three seconds. Until then dialogueEvents holds blank
        // events.
        yield return new WaitForSeconds(3f);
        initDialogueEvents();
        dialogueInProgress = false;
        ExternalQueRequestedID = -1;

        yield return new WaitForSeconds(1f);
        // The black plane is looked up one second later still, after the dialogue UI has had time
        // to exist.
        bkgBlackPlaneOriginalTransform = GameObject.FindGameObjectWithTag("DialogueMainBoxBLKPlane").transform;
    }

    public virtual void Update()
    {
        // The idle branch runs when no line is typing or the cursor has reached the end of the
        // string. In that branch the advance button moves to the next act, and while typing it
        // skips ahead.
        if (!TxtTypingInProgress || !(txtCurrentCharPos < txtStringLength))
        {
            if (dialogueInProgress)
            {
                PlayerScript.AllowPlayerControl = false;
                GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = true;
                if (InControlMapper.GetButtonDown("B") || InControlMapper.GetButtonDown("A") || Input.GetButtonDown("Attack") || Input.GetButtonDown("Jump"))
                {
                    if (GameObject.FindGameObjectWithTag("DialogueButtonText").GetComponent<Renderer>().enabled)
                    {
                        actIndex++;
                        StartCoroutine(DrawAct(currentEventId, actIndex));
                    }
                }
            }
            else
                TxtTypingInProgress = false;
        }
        else
        {
            // Text types out when the speaker is Sydney or Anna, or when the speaker is anyone
            // other than the Mayan. The Mayan's text types out only once the player has the conch.
            // Otherwise glyph sprites are spawned below instead of letters.
            if (!(dialogueEvents[currentEventId].acts[actIndex].SpeakerName.ToLower() != "sydney" && dialogueEvents[currentEventId].acts[actIndex].SpeakerName.ToLower() != "anna")
                || (dialogueEvents[currentEventId].acts[actIndex].SpeakerName.ToLower() == "mayan" && PlayerScript.hasConch || dialogueEvents[currentEventId].acts[actIndex].SpeakerName.ToLower() != "mayan"))
            {
                // Substring(0, txtCurrentCharPos) is taken before the increment, so the first
                // frame shows an empty string. With a 5-character line, frames show 0,1,2,3,4
                // characters and the full text only comes from the idle branch or a skip. The
                // cursor must never exceed txtStringLength, or Substring throws.
                GameObject.FindWithTag("DialogueText").GetComponent<TextMesh>().text = txtString.Substring(0, txtCurrentCharPos);
                txtCurrentCharPos++;
                MainGameScript.QueSound("TextType");
            }
            if (dialogueEvents[currentEventId].acts[actIndex].SpeakerName.ToLower() == "mayan" && !PlayerScript.hasConch)
            {
                // At most randMaxMayanTextLength + 1 glyphs are drawn, each 1.65 units to the
                // right of the last. With a limit of 10, glyph x offsets run from 1 to 1 + 10 *
                // 1.65 = 17.5. The counter keeps rising past the limit, so no further sprites
                // appear.
                if (MayanTextCounter <= randMaxMayanTextLength)
                    Instantiate(mayanSpriteObj, new Vector3(GameObject.FindWithTag("DialogueText").transform.position.x + 1 + MayanTextCounter * 1.65f, GameObject.FindWithTag("DialogueText").transform.position.y - 1f, -12f), Quaternion.identity);
                MayanTextCounter++;
                // Untranslated Mayan speech never reaches the end of a real string, so the blinker
                // is lit here to signal the player may advance.
                if (MayanTextCounter >= randMaxMayanTextLength)
                    GameObject.FindGameObjectWithTag("DialogueDownBlinker").GetComponent<Renderer>().enabled = true;
            }
            // Attack and Jump count only on the frame they are pressed, like B and A.
            if (InControlMapper.GetButtonDown("B") || InControlMapper.GetButtonDown("A") || Input.GetButtonDown("Attack") || Input.GetButtonDown("Jump"))
            {
                if (GameObject.FindGameObjectWithTag("DialogueButtonText").GetComponent<Renderer>().enabled)
                {
                    if (!(dialogueEvents[currentEventId].acts[actIndex].SpeakerName.ToLower() != "sydney" && dialogueEvents[currentEventId].acts[actIndex].SpeakerName.ToLower() != "anna")
                || (dialogueEvents[currentEventId].acts[actIndex].SpeakerName.ToLower() == "mayan" && PlayerScript.hasConch || dialogueEvents[currentEventId].acts[actIndex].SpeakerName.ToLower() != "mayan"))
                        GameObject.FindWithTag("DialogueText").GetComponent<TextMesh>().text = txtString;
                    // Skipping jumps the cursor to the end and clears the typing flag, so the next
                    // frame takes the idle branch where a second press advances the act.
                    txtCurrentCharPos = txtStringLength;
                    TxtTypingInProgress = false;
                    // Untranslated Mayan lines skip straight to the next act on the first press,
                    // since there is no full text to reveal.
                    if (dialogueEvents[currentEventId].acts[actIndex].SpeakerName.ToLower() == "mayan" && !PlayerScript.hasConch)
                    {
                        actIndex++;
                        StartCoroutine(DrawAct(currentEventId, actIndex));
                    }
                }
            }
        }
        // External requests are honoured only when no dialogue is running. The id is reset to -1
        // afterwards so the same conversation is not started twice.
        if (ExternalQueRequestedID > -1 && !dialogueInProgress)
        {
            QueDialogue(ExternalQueRequestedID);
            ExternalQueRequestedID = -1;
        }
        // _queDFix is copied and zeroed before the coroutine starts, so a request made while the
        // submenu was open launches exactly one QueDFix.
        if (_queDFix > 0)
        {
            int queuedEventId = 0;
            queuedEventId = _queDFix;
            _queDFix = 0;
            StartCoroutine(QueDFix(queuedEventId));
        }
    }

    public virtual void ClearMayanText()
    {
        GameObject[] objArray = null;
        objArray = GameObject.FindGameObjectsWithTag("MayanTextSprite");
        GameObject[] g = objArray;
        for (int count = 0, _count = g.Length; count < _count; ++count)
            Destroy(g[count]);
        MayanTextCounter = 0;
        // Random.Range(3, 14) yields 3 to 13 as the glyph limit for the next untranslated line.
        randMaxMayanTextLength = Random.Range(3, 14);
    }

    public static void QueD(int EventId)
    {
        Debug.Log("QueD :: " + EventId);
        // Player control is cut immediately, even when the dialogue start is deferred behind the
        // submenu.
        PlayerScript.AllowPlayerControl = false;

        if (!PlayerScript.subMenuAnimInProgress && !PlayerScript.subMenuVisible)
        {
            // Requests are routed by submenu state. With the submenu closed, the branched id goes
            // straight to ExternalQueRequestedID, which Update picks up. With it open or
            // animating, the raw id is parked in _queDFix and branching happens later in QueDFix.
            ExternalQueRequestedID = CheckForBranchingLogicEvent(EventId);
        }
        if (PlayerScript.subMenuAnimInProgress || PlayerScript.subMenuVisible)
        {
            _queDFix = EventId;
        }
    }

    /// <summary>
    /// Closes the submenu, waits one second for it to retract, then hands the branched id to
    /// Update. If the submenu has already closed by the time this runs, nothing is queued and the
    /// request is dropped.
    /// </summary>
    public virtual IEnumerator QueDFix(int EventId)
    {
        if (PlayerScript.subMenuAnimInProgress || PlayerScript.subMenuVisible)
        {
            PlayerScript.SetForceClosedSubMenu();
            yield return new WaitForSeconds(1f);

            ExternalQueRequestedID = CheckForBranchingLogicEvent(EventId);
        }
    }

    /// <summary>
    /// Maps a requested event id to the variant that fits saved story progress. Unmatched ids come
    /// back unchanged. Flags are read from PlayerPrefs keys prefixed by the current profile index.
    /// Some keys compare against "true" and others against "True", and the comparison is
    /// case-sensitive.
    /// </summary>
    public static int CheckForBranchingLogicEvent(int EventId)
    {
        Debug.Log("CheckForBranchingLogicEvent() started : EventId = " + EventId);

        Debug.Log(MainGameScript.CurrentProfileIndex + "_EventCalendarNowBroken" + " : " + PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventCalendarNowBroken"));

        // The lava checks both look up an object tagged LavaPrefab, so event 19 needs that object
        // in the scene. A lava y between -19 and -10 with no stone eye leaves 19 unchanged.
        if (EventId == 19 && PlayerScript.hasStoneEye && GameObject.FindGameObjectWithTag("LavaPrefab").transform.position.y > -10)
        {
            EventId = 21;
            Debug.Log("Player has Stone Eye - Change to Event ID 21");
        }
        else if (EventId == 19 && GameObject.FindGameObjectWithTag("LavaPrefab").transform.position.y < -19)
        {
            EventId = 22;
            Debug.Log("Player Lowered Lava - Change to Event ID 22");
        }
        else if (EventId == 36)
        {
            // For event 36 the later boss checks can overwrite the broken-calendar result of 10.
            // The full-completion test wins first, then the first boss-progress step that matches.
            if (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventCalendarNowBroken") == 1)
                EventId = 10;
            if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID1") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID2") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID3") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID4") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID5") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID6") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID7") == "true" && PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventClearedOutsideTemple1") == 1 && 
            PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventClearedOutsideTemple2") == 1 && 
            PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventClearedChallenge1") == 1 && 
            PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventClearedUnderGroundCave1") == 1 && 
            PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_EventCalendarCompleted") == "true")
            {
                EventId = 65;
                if (EventId == 65 && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_HasKKey") == "True")
                {
                    EventId = 66;
                    // With the key, Random.Range(0, 5) yields 0 to 4. Three of five outcomes (0,
                    // 1, 2) pick 98, and the rest keep 66.
                    int rnd = Random.Range(0, 5);
                    if (rnd <= 2)
                    {
                        EventId = 98;
                    }
                }
            }

            else if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID1") == "true" &&
                PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID2") != "true")
                EventId = 93;
            else if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID2") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID3") != "true")
                EventId = 94;
            else if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID3") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID4") != "true")
                EventId = 95;
            else if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID4") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID5") != "true")
                EventId = 96;
            else if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID5") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID6") != "true")
                EventId = 97;
            else if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID6") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID7") != "true")
                EventId = 99;
            else if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID7") == "true" && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BossRushComplete") != "true" && EventId != 65)
                EventId = 98;
        }
        else if (EventId == 40 && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_HasKaakTablet") == "True")
        {
            EventId = 42;
            if (EventId == 42 && PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventShowAppearingBlocks") == 1)
            {
                EventId = 43;
            }
        }
        else if (EventId == 44 && MainGameScript.isDemoBuild == false)
        {
            EventId = 46;
            Debug.Log("Dialogue Branch : 44 => 46");
        }
        else if (EventId == 50 && PlayerScript.eventBirdGotRelic == true)
        {
            EventId = 51;
            Debug.Log("Dialogue Branch : 50 => 51");
        }
        else if (EventId == 47 && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_Obsidian") == "True")
        {
            EventId = 53;
            Debug.Log("Dialogue Branch : 47 => 53");
        }
        else if (EventId == 32 &&
            (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_hasHelperBird") == "True" &&
            PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_InventorySlot14") == 14 ||
            PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_InventorySlot15") == 11))
        {
            EventId = 57;
            Debug.Log("Dialogue Branch : 32 => 57");
        }
        else if (EventId == 32 &&
            (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_hasHelperBird") == "True" &&
            PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_InventorySlot14") == 52 ||
            PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_InventorySlot15") == 53))
        {
            EventId = 58;
            Debug.Log("Dialogue Branch : 32 => 58");
        }
        else if (EventId == 68 && PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventShowAppearingBlocks") == 1)
        {
            EventId = 69;
        }
        else if (EventId == 67 && PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_HasAirTank") == "True")
        {
            EventId = 100;
        }
        else if (EventId == 48)
        {
            // The twins branches are ordered by priority: later ifs overwrite earlier ones. Every
            // fourth talk picks one of four random lines. The final check forces 48 whenever
            // _twinTalk is not 1, discarding everything above. twinsCounter is static and reset in
            // Start.
            twinsCounter++;
            Debug.Log("twinsCounter : " + twinsCounter);
            if (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_twinTalk") == 1)
                EventId = 108;
            if (MainGameScript.GetSunScreen(MainGameScript.CurrentProfileIndex) == false)
                EventId = 105;
            if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_HasSilverKey") != "True")
                EventId = 107;
            if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_hasPotionUpgrade") != "True")
                EventId = 106;
            if (twinsCounter % 4 == 0)
            {
                twinsRnd = Random.Range(0, 4);
                if (twinsRnd <= 0)
                    EventId = 101;
                if (twinsRnd == 1)
                    EventId = 102;
                if (twinsRnd == 2)
                    EventId = 103;
                if (twinsRnd >= 3)
                    EventId = 104;
            }
            if (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_twinTalk") != 1)
                EventId = 48;
        }
        Debug.Log("CheckForBranchingLogicEvent() completed : EventId = " + EventId);
        return EventId;
    }

    /// <summary>
    /// Each frame nudges the camera up to 0.2 units on x and y, holds 0.04 s, then snaps back to
    /// the saved origin. 25 frames last about one second. A call while a shake is running does
    /// nothing, so the origin is not recorded mid-shake.
    /// </summary>
    public virtual IEnumerator ShakeScreen(int shakeFrameCount)
    {
        if (!ShakeScreenInProgress)
        {
            ShakeScreenInProgress = true;
            int i = 0;
            CameraOrigPos = new Vector3(0f, 0f, 0f);
            CameraOrigPos = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
            Debug.Log("ShakeScreen().....................");
            for (; i < shakeFrameCount; )
            {
                Vector3 vec3 = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
                vec3.x = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x + Random.RandomRange(-0.2f, 0.2f); GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = vec3;

                vec3 = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
                vec3.y = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + Random.RandomRange(-0.2f, 0.2f);
                GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = vec3;
                yield return new WaitForSeconds(0.04f);
                GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = CameraOrigPos;
                i++;
                continue;
            }
            // The origin is restored again after the loop so the camera ends where it started even
            // when shakeFrameCount is zero.
            GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = CameraOrigPos;
            ShakeScreenInProgress = false;
        }
    }

    public static void RestartBGMForSignificantItem()
    {
        Debug.Log("PlayBGMWithDelay : ");
        string songNameToPlay = null;
        songNameToPlay = "BGM" + SceneIDScript._BGMNbrToPlay;
        BGMManagerScript.QueSong(songNameToPlay);
    }

    /// <summary>
    /// Runs this game's scripted consequences of the finished event, held by EventGenerator
    /// (DialogueScript.StartAndEventGenerators.cs/.EventScenes.cs). EventID arrives boxed and is compared by value.
    /// </summary>
    public virtual IEnumerator CheckForEventAnimationAfterDialogueExit(object EventID)
    {
        return new EventGenerator(EventID, this).GetEnumerator();
        // Another game's version of this body: it needs 23 members that exist nowhere in src, so it stays out of the build.
#if ORIGINAL_DUPLICATE
        if (SceneIDScript.GetSceneFileName() != "EndingScene1")
        {
            Debug.Log("checkpoint 11 A = ");

            yield return new WaitForSeconds(0.2f);
        }
        Debug.Log("checkpoint 12 = ");

        switch ((int)EventID)
        {
            case 17:
                MainGameScript.hasLaser =
                    true; MainGameScript.hasGotWalkingStick = true; PlayerPrefs.SetString(MainGameScript.CurrentProfileIndex + "_hasGotWalkingStick", MainGameScript.hasGotWalkingStick.ToString());
                MainGameScript.GiveAirStilt(); break;
            case 31:
                Debug.Log(MainGameScript.CurrentProfileIndex + "_EventCalendarCompleted" + " : " + PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_EventCalendarCompleted"));

                // Random.Range with ints excludes the upper bound, so the lava rises by 3 to 7. It
                // is written to the first of three slots not yet turned into decoration, and
                // nothing is written when all three are.
                int lavaAmountToRaise = Random.Range(3, 8);
                if (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventTurnLavaIntoDecoration0") == 0)
                    PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_EventLavaAmountToRaise0", lavaAmountToRaise);
                else if (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventTurnLavaIntoDecoration1") == 0)
                    PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_EventLavaAmountToRaise1", lavaAmountToRaise);
                else if (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventTurnLavaIntoDecoration2") == 0)
                    PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_EventLavaAmountToRaise2", lavaAmountToRaise);

                break;
            case 36:
                MainGameScript.HasDragonHead = true;
                PlayerScript.MaxHealth = 12f;
                if (PlayerScript.HasBlueSlug && PlayerScript.HasFireSlug && PlayerScript.HasGreySlug && PlayerScript.HasGreenSlug)
                    PlayerScript.NormalAmmoEquip = true;
                MainGameScript.StartFadeToBlack(0.02f, 2f);
                PlayerScript.AllowPlayerControl = false;
                break;
            case 34:
                PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_ForceRetractedSubmenuLastEvent", 4);
                MainGameScript.ForceSkipGhostSceneAndCinematicOnWorldReload = false;
                break;
            case 41:
                PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_ForceRetractedSubmenuLastEvent", 4);
                MainGameScript.ForceSkipGhostSceneAndCinematicOnWorldReload = false;
                break;
            case 62:
                PlayerScript.MaxHealth = 14f;
                PlayerScript.NeutralizedTerrainEnabled = true;
                break;
            case 64:
                PlayerScript.AllowPlayerControl = false;
                MainGameScript.StopTime();
                MainGameScript.StartFadeToBlack(0.02f, 2f);
                break;
            case 67:
                break;
            case 18:
                break;
            case 20:
                break;
            case 23:
                MainGameScript.SetSunScreen(MainGameScript.CurrentProfileIndex);
                BossObjects._boss2Timer2Txt.GetComponent<NG_TextMesh>().text = "Ready?";
                break;
            case 24:
                if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_SunScreenType") == "Archer")
                    PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_CurrentBossSpikeZoneMax", 20);
                if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_SunScreenType") == "Hammer")
                    PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_CurrentBossSpikeZoneMax", 10);
                MainGameScript.SetSunScreen(MainGameScript.CurrentProfileIndex);
                break;
            case 25:
                if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_SunScreenType") == "Archer")
                    PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_CurrentBossCloudZoneMax", 12);
                if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_SunScreenType") == "Hammer")
                    PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_CurrentBossCloudZoneMax", 24);
                MainGameScript.SetSunScreen(MainGameScript.CurrentProfileIndex);
                break;
            case 26:
                MainGameScript.SetSunScreen(MainGameScript.CurrentProfileIndex);
                break;
            case 27:
                MainGameScript.SetSunScreen(MainGameScript.CurrentProfileIndex); PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_EventTwinBossTrigger", 1);
                break;
            case 45:
                MainGameScript.HasBirdFlute = true;
                break;
            case 60:
                MainGameScript.HasDragonHead = true;
                PlayerScript.MaxHealth = 12f;
                break;
            case 61:
                PlayerScript.MaxHealth = 24f;
                break;
            case 63:
                MainGameScript.HasLightsaber = true;
                MainGameScript.HasBlaster = true;
                Light b2 = PlayerScript._chrPlayer.transform.Find("PlayerLight2").GetComponent<Light>();
                b2.range = 9f;
                b2.intensity = 3.5f;
                b2.color = new Color(0f, 0.5f, 1f, 1f);
                PlayerScript.player.GetComponent<AudioSource>().clip = PlayerScript._spaceBlasterSnd;
                PlayerScript.player.GetComponent<AudioSource>().volume = 1f;
                PlayerScript.player.GetComponent<AudioSource>().PlayOneShot(PlayerScript.player.GetComponent<AudioSource>().clip);
                break;
        }
        // Events 34 and 41 set the sun screen after the switch in addition to their own case work.
        if ((int)EventID == 41 || (int)EventID == 34)
        {
            MainGameScript.SetSunScreen(MainGameScript.CurrentProfileIndex);
        }
        if ((int)EventID == 18 || (int)EventID == 20 || (int)EventID == 36 || (int)EventID == 41 || (int)EventID == 45 || (int)EventID == 61 || (int)EventID == 62 || (int)EventID == 64)
        {
            RestartBGMForSignificantItem();
        }

        // The world-refresh check reads currentEventId at the time it runs, which may differ from
        // EventID if another conversation has started during the delays.
        yield return new WaitForSeconds(.2f);
        if (!dialogueEvents[currentEventId].forceWorldRefresh)
        {
            yield break;
        }
        // 35 appears twice in this list. Event 35 has no case in the switch above, so only this
        // check acts on it.
        if ((int)EventID == 36 || (int)EventID == 63 || (int)EventID == 60 || (int)EventID == 18 || (int)EventID == 20 || (int)EventID == 31 || (int)EventID == 34 || (int)EventID == 35 || (int)EventID == 37 || (int)EventID == 41 || (int)EventID == 24 || (int)EventID == 25 || (int)EventID == 27 || (int)EventID == 32 || (int)EventID == 35 || (int)EventID == 43)
        {
            if (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventCalendarNowBroken") == 1)
            {
                PlayerPrefs.SetInt(MainGameScript.CurrentProfileIndex + "_ForceRetractedSubmenuLastEvent", 0);
            }
        }
#endif
    }

    /// <summary>
    /// The conch decides between the readable and the Mayan text object. EndingScene1 and event 45
    /// always use the readable one.
    /// </summary>
    public virtual void QueDialogue(int EventId)
    {
        if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_HasConch") == "True")
            TargetDialogueText = "DialogueText";
        else
            TargetDialogueText = "DialogueTextMayan";

        if (SceneIDScript.GetSceneFileName() == "EndingScene1" || EventId == 45)
            TargetDialogueText = "DialogueText";
        ShowDialogueScreen();
        // Player movement stays enabled in the ending scene and is only frozen elsewhere.
        if (SceneIDScript.GetSceneFileName() != "EndingScene1")
        {
            PlayerScript._chrMotor.enabled = false;
            PlayerScript.AllowPlayerControl = false;
        }
        // Acts start at index 1, so acts[0] is never drawn. Each event holds 29 acts, created in
        // Start.
        actIndex = 1;
        currentEventId = EventId;
        allowTextSnd = true;
        StartCoroutine(DrawAct(EventId, actIndex));
        // These events restart the music when the conversation opens.
        switch (EventId)
        {
            case 17:
            case 18:
            case 20:
            case 23:
            case 24:
            case 25:
            case 26:
            case 27:
            case 34:
            case 41:
            case 60:
            case 61:
            case 63:
            case 64:
                RestartBGMForSignificantItem();
                break;
        }
    }
}
