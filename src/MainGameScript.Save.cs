/*
 * Stores the progress of each of three profile slots in Unity's PlayerPrefs under keys made of the
 * profile number and a suffix, such as "2_gems" or "2_BOSSID3", and reads it back into static
 * fields of MainGameScript and PlayerScript. Saving copies gems, counts, flags, inventory, bosses,
 * events and the checkpoint out of those statics. The getters and load methods read single keys
 * and return 0, an empty string or false where nothing is stored. Three boolean encodings share
 * the store: "True"/"False" for relics, tutorials and level completion, lowercase "true"/"false"
 * for bosses and a few other keys, and ints 0/1 for events, so each reader must compare against
 * the writer's exact text. ResetSaveProfile lays down the defaults that the gain-only save rules
 * rely on, and methods without a profile argument use CurrentProfileIndex, which
 * SaveCurrentProfileIndex sets.
 */
using Boo.Lang.Runtime;
using UnityEngine;

public partial class MainGameScript : MonoBehaviour
{
    /// <summary>
    /// Starts play in a slot by writing only its name, its checkpoint scene and the persisted
    /// current index. Every other key of the slot keeps whatever ResetSaveProfile or earlier play
    /// left there.
    /// </summary>
    public static void SaveNewProfile(int tmpProfileIndex, string tmpProfileName)
    {
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpProfileIndex, "_profileName"));
        PlayerPrefs.SetString(RuntimeServices.op_Addition(tmpProfileIndex, "_profileName"), tmpProfileName);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpProfileIndex, "_currentCPOwnerSceneFileName"));
        // Only the scene name of the checkpoint is written here, so LoadCheckPoint reads the id
        // and positions already stored in the slot, which are zeros after ResetSaveProfile.
        PlayerPrefs.SetString(RuntimeServices.op_Addition(tmpProfileIndex, "_currentCPOwnerSceneFileName"), "StatueRoom");
        PlayerPrefs.DeleteKey("currentProfileIndex");
        // Only the persisted index changes; the in-memory CurrentProfileIndex is left alone,
        // unlike in SaveCurrentProfileIndex.
        PlayerPrefs.SetInt("currentProfileIndex", tmpProfileIndex);
        // Writes the changes to disk now instead of waiting for a later flush.
        PlayerPrefs.Save();
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaveNewProfile...", tmpProfileIndex), " NAME: "), tmpProfileName));
    }

    /// <summary>
    /// Besides returning the name, this caches it in CurrentCPOwnerSceneFileName, the field
    /// SavePlayerPrefs checks before it writes a checkpoint. Since tmpIndex is an object, any value
    /// that concatenates to the profile number works.
    /// </summary>
    public static string GetCurrentCPOwnerSceneFileName(object tmpIndex)
    {
        // A missing key yields an empty string, which later makes SavePlayerPrefs skip
        // SaveCheckPoint.
        CurrentCPOwnerSceneFileName = PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_currentCPOwnerSceneFileName"));
        return CurrentCPOwnerSceneFileName;
    }

    public static int GetCurrentProfileIndex()
    {
        int profileIndex = default(int);
        // A missing key reads as 0.
        profileIndex = PlayerPrefs.GetInt("currentProfileIndex");
        // Zero or negative falls back to slot 1: a first run stores nothing, reads 0 and returns
        // 1, while a stored 3 is returned as 3.
        if ( profileIndex <= 0 )
            profileIndex = 1;
        Debug.Log(RuntimeServices.op_Addition("GetCurrentProfileIndex : ", profileIndex));
        return profileIndex;
    }

    public static int GetScore(int tmpIndex)
    {
        // Gems are kept under "_gems"; a slot with no save reads 0.
        return PlayerPrefs.GetInt(RuntimeServices.op_Addition(tmpIndex, "_gems"));
    }

    public static int GetNecklaceCount(int tmpIndex)
    {
        return PlayerPrefs.GetInt(RuntimeServices.op_Addition(tmpIndex, "_necklaceCount"));
    }

    public static int GetBlueDiamondCount(int tmpIndex)
    {
        return PlayerPrefs.GetInt(RuntimeServices.op_Addition(tmpIndex, "_blueDiamondCount"));
    }

    public static int GetYellowDiamondCount(int tmpIndex)
    {
        return PlayerPrefs.GetInt(RuntimeServices.op_Addition(tmpIndex, "_yellowDiamondCount"));
    }

    public static bool GetRelicFoundStoneEye(int tmpIndex)
    {
        // The comparison is case sensitive and matches the "True" that bool.ToString produces in
        // SaveGainedFlag; a stored "true" would read as false.
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_HasStoneEye")) == "True";
    }

    public static bool GetRelicFoundObsidianStone(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_Obsidian")) == "True";
    }

    public static bool GetRelicFoundIdol(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_HasIdol")) == "True";
    }

    public static bool GetRelicFireRing(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_ObsidianFireRingUpgrade")) == "True";
    }

    public static bool GetRelicKaakTablet(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_HasKaakTablet")) == "True";
    }

    public static bool GetRelicLuckyCoin(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_HasLuckyCoin")) == "True";
    }

    public static bool GetAirTank(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_HasAirTank")) == "True";
    }

    public static bool GetKKey(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_HasKKey")) == "True";
    }

    public static bool GetSunScreen(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_HasSunScreen")) == "True";
    }

    public static bool GetRelicWhiteKey(int tmpIndex)
    {
        // Reads the "_HasSilverKey" key, which SaveGainedFlag writes from
        // PlayerScript.hasSilverKey.
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_HasSilverKey")) == "True";
    }

    public static bool GetRelicMask(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_MaskUpgrade")) == "True";
    }

    public static bool GetRelicShell(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_HasConch")) == "True";
    }

    public static int GetInventoryItemFromSave(object profileIndex, object itemNbr)
    {
        // The slot number follows the suffix with no separator, as in "1_InventorySlot3". An
        // unsaved slot reads 0, the same value ResetSaveProfile writes.
        return PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(profileIndex, "_InventorySlot"), itemNbr));
    }

    public static bool GetWeaponBoomerang(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_Boomerang")) == "True";
    }

    // ------------------------------------------------------------------ save system

    /// <summary>
    /// Writes the player's progress to the profile: gems, diamond and necklace counts, relics,
    /// weapons and hearts ("True"/"False"), the inventory slots, the bosses beaten (lowercase
    /// "true"/"false"), the story events and the checkpoint. Flags that can only be gained are
    /// never turned back off by a save, so a flag the level has not loaded yet is not lost.
    /// tmpNoSavingNotice hides the "SAVING" notice.
    /// </summary>
    public static void SavePlayerPrefs(bool tmpNoSavingNotice, int tmpIndex)
    {
        // Gems and the three counts are written every time, even before player setup, so they
        // always take whatever the statics hold at that moment.
        Debug.Log(RuntimeServices.op_Addition("SavePlayerPrefs : ", tmpIndex));
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_gems"));
        PlayerPrefs.SetInt(RuntimeServices.op_Addition(tmpIndex, "_gems"), gems);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_necklaceCount"));
        PlayerPrefs.SetInt(RuntimeServices.op_Addition(tmpIndex, "_necklaceCount"), PlayerScript._necklaceCount);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_blueDiamondCount"));
        PlayerPrefs.SetInt(RuntimeServices.op_Addition(tmpIndex, "_blueDiamondCount"), PlayerScript._blueDiamondCount);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_yellowDiamondCount"));
        PlayerPrefs.SetInt(RuntimeServices.op_Addition(tmpIndex, "_yellowDiamondCount"), PlayerScript._yellowDiamondCount);
        // The player's flags are only meaningful once PlayerScript has loaded them for this level.
        if (PlayerScript.playerSetupComplete)
        {
            // Each flag below is gain-only: a held flag is written "True", and a flag not held
            // never overwrites a stored "True".
            SaveGainedFlag(tmpIndex, "_HasStoneEye", PlayerScript.hasStoneEye);
            SaveGainedFlag(tmpIndex, "_Obsidian", PlayerScript.hasObsidianUpgrade);
            SaveGainedFlag(tmpIndex, "_HasIdol", PlayerScript._hasItemIdol);
            SaveGainedFlag(tmpIndex, "_ObsidianFireRingUpgrade", PlayerScript.hasObsidianFireRingUpgrade);
            SaveGainedFlag(tmpIndex, "_HasKaakTablet", PlayerScript.hasKaakTablet);
            SaveGainedFlag(tmpIndex, "_HasLuckyCoin", PlayerScript.hasLuckyCoin);
            SaveGainedFlag(tmpIndex, "_HasAirTank", PlayerScript.hasAirTank);
            SaveGainedFlag(tmpIndex, "_HasKKey", PlayerScript.hasKKey);
            SaveGainedFlag(tmpIndex, "_HasSunScreen", PlayerScript.hasSunScreen);
            SaveGainedFlag(tmpIndex, "_HasSilverKey", PlayerScript.hasSilverKey);
            SaveGainedFlag(tmpIndex, "_HasConch", PlayerScript.hasConch);
            SaveGainedFlag(tmpIndex, "_MaskUpgrade", PlayerScript.hasMaskUpgrade);
            SaveGainedFlag(tmpIndex, "_Boomerang", PlayerScript.hasBoomerang);
            SaveGainedFlag(tmpIndex, "_Spear", PlayerScript.hasSpear);
            SaveGainedFlag(tmpIndex, "_hasAttackUpgrade", PlayerScript.hasAttackUpgrade);
            SaveGainedFlag(tmpIndex, "_HasHeart4", PlayerScript.hasHeart4);
            SaveGainedFlag(tmpIndex, "_HasHeart5", PlayerScript.hasHeart5);
            SaveGainedFlag(tmpIndex, "_HasHeart6", PlayerScript.hasHeart6);
            if (PlayerScript.subMenuInventory != null)
            {
                // Slot 0 is never saved. The loop also stops before the end of a shorter array:
                // with 10 entries it saves slots 1 to 9, and slots 10 to 15 keep their stored
                // values.
                for (int slot = 1; slot <= 15 && slot < PlayerScript.subMenuInventory.Length; slot++)
                {
                    PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_InventorySlot"), slot));
                    PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_InventorySlot"), slot), PlayerScript.subMenuInventory[slot]);
                }
            }
            if (PlayerScript.bossDefeated != null)
            {
                for (int bossId = 1; bossId <= 7 && bossId < PlayerScript.bossDefeated.Length; bossId++)
                {
                    // Boss keys look like "1_BOSSID3", and the loop is capped by the array length
                    // in the same way as the inventory loop.
                    string bossKey = RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_BOSSID"), bossId);
                    // A beaten boss is written "true". A boss not beaten in memory is written
                    // "false" only when the store does not already say "true", so a win recorded
                    // earlier is never undone.
                    if (PlayerScript.bossDefeated[bossId])
                    {
                        PlayerPrefs.DeleteKey(bossKey);
                        PlayerPrefs.SetString(bossKey, "true");
                    }
                    else if (PlayerPrefs.GetString(bossKey) != "true")
                    {
                        PlayerPrefs.DeleteKey(bossKey);
                        PlayerPrefs.SetString(bossKey, "false");
                    }
                }
            }
            // Events are written only when they have happened; a false value leaves the stored int
            // alone.
            SaveGainedEvent(tmpIndex, "_EventCalendarNowBroken", PlayerScript.eventCalendarNowBroken);
            SaveGainedEvent(tmpIndex, "_EventShowAppearingBlocks", PlayerScript.eventShowAppearingBlocks);
            SaveGainedEvent(tmpIndex, "_EventBirdGotRelic", PlayerScript.eventBirdGotRelic);
            SaveGainedEvent(tmpIndex, "_EventLavaLowered", PlayerScript.eventLavaLowered);
        }
        // Without a known checkpoint scene (null, or empty after reading a missing key) the stored
        // checkpoint is kept as it is.
        if (CurrentCPOwnerSceneFileName != null && CurrentCPOwnerSceneFileName != string.Empty)
        {
            SaveCheckPoint(tmpIndex);
        }
        // A single flush covers every write above, including those made inside SaveGainedFlag,
        // SaveGainedEvent and SaveCheckPoint, none of which call Save themselves.
        PlayerPrefs.Save();
        if (!tmpNoSavingNotice)
        {
            // Only the flag is raised here; the notice is shown by code that reads ShowSavingTxt.
            ShowSavingTxt = true;
        }
    }

    /// <summary>
    /// Relic, weapon and heart flags are stored as "True"/"False". A flag not held is written
    /// "False" only where nothing is stored yet.
    /// </summary>
    public static void SaveGainedFlag(int tmpIndex, string keySuffix, bool tmpFlag)
    {
        // The key is the profile number plus the suffix, such as "2_HasConch".
        string flagKey = RuntimeServices.op_Addition(tmpIndex, keySuffix);
        // Held: always written "True". Not held with nothing stored (GetString returns ""):
        // written "False". Not held with anything already stored: no write, so a "True" survives.
        if (tmpFlag || PlayerPrefs.GetString(flagKey) == string.Empty)
        {
            PlayerPrefs.DeleteKey(flagKey);
            PlayerPrefs.SetString(flagKey, tmpFlag.ToString());
        }
    }

    /// <summary>
    /// Story events are ints, 1 once the event happened; they are only ever set.
    /// </summary>
    public static void SaveGainedEvent(int tmpIndex, string keySuffix, bool tmpFlag)
    {
        // A false value writes nothing, not even a 0; a missing event key reads 0 through GetInt
        // anyway.
        if (tmpFlag)
        {
            PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, keySuffix));
            PlayerPrefs.SetInt(RuntimeServices.op_Addition(tmpIndex, keySuffix), 1);
        }
    }

    /// <summary>
    /// Gems and the diamond and necklace counts as last saved for the profile.
    /// </summary>
    public static void LoadPlayerProgress(int tmpIndex)
    {
        // Reads the same four keys SavePlayerPrefs writes; a missing key sets the value to 0.
        gems = GetScore(tmpIndex);
        PlayerScript._necklaceCount = GetNecklaceCount(tmpIndex);
        PlayerScript._blueDiamondCount = GetBlueDiamondCount(tmpIndex);
        PlayerScript._yellowDiamondCount = GetYellowDiamondCount(tmpIndex);
    }

    /// <summary>
    /// Writes the id, the four positions, the two player offsets and the scene name from the static
    /// checkpoint fields. It does not flush; the caller's PlayerPrefs.Save does that.
    /// </summary>
    public static void SaveCheckPoint(int tmpIndex)
    {
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_currentCPID"));
        PlayerPrefs.SetInt(RuntimeServices.op_Addition(tmpIndex, "_currentCPID"), CurrentCPID);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_currentCPPosX"));
        PlayerPrefs.SetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPPosX"), CurrentCPPosX);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_currentCPPosY"));
        PlayerPrefs.SetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPPosY"), CurrentCPPosY);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_currentCPCamPosX"));
        PlayerPrefs.SetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPCamPosX"), CurrentCPCamPosX);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_currentCPCamPosY"));
        PlayerPrefs.SetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPCamPosY"), CurrentCPCamPosY);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_currentCPPlayerXOffset"));
        PlayerPrefs.SetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPPlayerXOffset"), CurrentCPPlayerXOffset);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_currentCPPlayerYOffset"));
        PlayerPrefs.SetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPPlayerYOffset"), CurrentCPPlayerYOffset);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_currentCPOwnerSceneFileName"));
        PlayerPrefs.SetString(RuntimeServices.op_Addition(tmpIndex, "_currentCPOwnerSceneFileName"), CurrentCPOwnerSceneFileName);
    }

    public static void LoadCheckPoint(int tmpIndex)
    {
        // A slot with no checkpoint reads 0 and 0f for every value here.
        CurrentCPID = PlayerPrefs.GetInt(RuntimeServices.op_Addition(tmpIndex, "_currentCPID"));
        CurrentCPPosX = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPPosX"));
        CurrentCPPosY = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPPosY"));
        CurrentCPCamPosX = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPCamPosX"));
        CurrentCPCamPosY = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPCamPosY"));
        CurrentCPPlayerXOffset = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPPlayerXOffset"));
        CurrentCPPlayerYOffset = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(tmpIndex, "_currentCPPlayerYOffset"));
        // The return value is discarded; the call is made for its side effect of setting
        // CurrentCPOwnerSceneFileName.
        GetCurrentCPOwnerSceneFileName(tmpIndex);
    }

    /// <summary>
    /// Reads the profile in CurrentProfileIndex, so that index must already be set, for example by
    /// SaveCurrentProfileIndex.
    /// </summary>
    public static void LoadBossDefeatedStatus()
    {
        if (PlayerScript.bossDefeated == null)
        {
            // A new array has 10 entries and only indices 1 to 7 are used. An array that already
            // exists must have at least 8 entries.
            PlayerScript.bossDefeated = new bool[10];
        }
        for (int bossId = 1; bossId <= 7; bossId++)
        {
            // Lowercase "true" matches what SavePlayerPrefs, ResetSaveProfile and
            // ForceAllCalendarFoundCheat write; a missing key reads as not beaten.
            PlayerScript.bossDefeated[bossId] = PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_BOSSID"), bossId)) == "true";
        }
        Debug.Log(RuntimeServices.op_Addition("LoadBossDefeatedStatus : profile ", CurrentProfileIndex));
    }

    /// <summary>
    /// Gives every profile slot that has never been saved its default data. Runs to the end
    /// before it returns: the profile screen waits on ResetGameSaveDataInProgress without
    /// yielding, so the flag is false again when this returns.
    /// </summary>
    public static void CheckForExistingProfileData()
    {
        // Profiles are numbered 1 to 3.
        for (int profileIndex = 1; profileIndex <= 3; profileIndex++)
        {
            // A slot counts as never saved when its name is missing or empty. A reset slot holds
            // "EMPTY    ", which is not empty, so it is not reset again on the next run.
            if (PlayerPrefs.GetString(RuntimeServices.op_Addition(profileIndex, "_profileName")) == string.Empty)
            {
                Debug.Log(RuntimeServices.op_Addition("CheckForExistingProfileData : no data for profile ", profileIndex));
                ResetSaveProfile(profileIndex, "new");
            }
        }
        ResetGameSaveDataInProgress = false;
    }

    /// <summary>
    /// Puts a profile back to a new, empty game: name "EMPTY    " (what the profile screen treats
    /// as a free slot), checkpoint in StatueRoom, no gems, relics, items, bosses, events or level
    /// completions, and every map object back in place.
    /// </summary>
    public static void ResetSaveProfile(int tmpIndex, string tmpReason)
    {
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ResetSaveProfile : ", tmpIndex), " : "), tmpReason));
        // Raised for the duration of the reset; both ResetMapSaveItems and the end of this method
        // lower it.
        ResetGameSaveDataInProgress = true;
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_profileName"));
        PlayerPrefs.SetString(RuntimeServices.op_Addition(tmpIndex, "_profileName"), "EMPTY    ");
        // Twenty int keys go to 0, among them the four events that SaveGainedEvent later sets to
        // 1.
        string[] intKeys = new string[] { "_gems", "_necklaceCount", "_blueDiamondCount", "_yellowDiamondCount", "_ClearedOutsideTemple1", "_ClearedOutsideTemple2", "_ClearedChallenge1", "_ClearedUnderGroundCave1", "_EventClearedOutsideTemple1", "_EventClearedOutsideTemple2", "_EventClearedChallenge1", "_EventClearedUnderGroundCave1", "_EventCalendarNowBroken", "_EventShowAppearingBlocks", "_EventBirdGotRelic", "_EventLavaLowered", "_EventNewGameStartedHaadEvent", "_twinTalk", "_keysPurchased", "_BadEnding" };
        for (int keyIndex = 0; keyIndex < intKeys.Length; keyIndex++)
        {
            PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, intKeys[keyIndex]));
            PlayerPrefs.SetInt(RuntimeServices.op_Addition(tmpIndex, intKeys[keyIndex]), 0);
        }
        // Writing "False" instead of leaving these keys missing means SaveGainedFlag finds a
        // stored value and only ever rewrites a key to "True".
        string[] flagKeys = new string[] { "_HasStoneEye", "_Obsidian", "_HasIdol", "_ObsidianFireRingUpgrade", "_HasKaakTablet", "_HasLuckyCoin", "_HasAirTank", "_HasKKey", "_HasSunScreen", "_HasSilverKey", "_HasConch", "_MaskUpgrade", "_Boomerang", "_Spear", "_hasAttackUpgrade", "_HasHeart4", "_HasHeart5", "_HasHeart6", "_hasHelperBird", "_hasPotionUpgrade" };
        for (int keyIndex = 0; keyIndex < flagKeys.Length; keyIndex++)
        {
            PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, flagKeys[keyIndex]));
            PlayerPrefs.SetString(RuntimeServices.op_Addition(tmpIndex, flagKeys[keyIndex]), "False");
        }
        // The same 15 slots that SavePlayerPrefs saves.
        for (int slot = 1; slot <= 15; slot++)
        {
            PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_InventorySlot"), slot));
            PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_InventorySlot"), slot), 0);
        }
        // Bosses are reset to lowercase "false". The "_SGDia_boss" keys are only deleted, so they
        // read back as defaults.
        for (int bossId = 1; bossId <= 7; bossId++)
        {
            PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_BOSSID"), bossId));
            PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_BOSSID"), bossId), "false");
            PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_SGDia_boss"), bossId));
        }
        // Statue room doors lock again; door ids stay below 20 (the K door is 10).
        for (int doorId = 1; doorId <= 20; doorId++)
        {
            // Door keys are deleted without being rewritten, so every door reads back its default
            // value.
            PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_DOORID"), doorId));
        }
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_BossRushComplete"));
        PlayerPrefs.SetString(RuntimeServices.op_Addition(tmpIndex, "_BossRushComplete"), "false");
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_EventCalendarCompleted"));
        PlayerPrefs.SetString(RuntimeServices.op_Addition(tmpIndex, "_EventCalendarCompleted"), "false");
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_cSQue"));
        // Fills the level names first; an entry with an empty name has no completion key and is
        // skipped.
        SaveItemIDFileNamesScript.LoadLevelCompleteFlagArray();
        for (int levelIndex = 0; levelIndex < SaveItemIDFileNamesScript.LevelCompleteFlagDataArray.Length; levelIndex++)
        {
            if (SaveItemIDFileNamesScript.LevelCompleteFlagDataArray[levelIndex] != string.Empty)
            {
                PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_LevelComplete_"), SaveItemIDFileNamesScript.LevelCompleteFlagDataArray[levelIndex]));
                PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_LevelComplete_"), SaveItemIDFileNamesScript.LevelCompleteFlagDataArray[levelIndex]), "False");
            }
        }
        // A new game starts at checkpoint 0 of the statue room.
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_currentCPID"));
        // The id goes to 0; the six float keys below go to 0f.
        PlayerPrefs.SetInt(RuntimeServices.op_Addition(tmpIndex, "_currentCPID"), 0);
        string[] cpFloatKeys = new string[] { "_currentCPPosX", "_currentCPPosY", "_currentCPCamPosX", "_currentCPCamPosY", "_currentCPPlayerXOffset", "_currentCPPlayerYOffset" };
        for (int keyIndex = 0; keyIndex < cpFloatKeys.Length; keyIndex++)
        {
            PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, cpFloatKeys[keyIndex]));
            PlayerPrefs.SetFloat(RuntimeServices.op_Addition(tmpIndex, cpFloatKeys[keyIndex]), 0f);
        }
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpIndex, "_currentCPOwnerSceneFileName"));
        // The same starting scene SaveNewProfile writes.
        PlayerPrefs.SetString(RuntimeServices.op_Addition(tmpIndex, "_currentCPOwnerSceneFileName"), "StatueRoom");
        // Every map object of every level back in place; this clears ResetGameSaveDataInProgress.
        LoadSaveItemIdList();
        // Puts this profile's map objects back, using the id list that LoadSaveItemIdList has just
        // ensured.
        SaveItemIDFileNamesScript.ResetMapSaveItems(tmpIndex);
        ResetGameSaveDataInProgress = false;
        // Flushes the whole reset to disk in one write.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The reset and revert of map objects read the id list that SaveItemIDFileNamesScript builds
    /// in its Start; a scene without that script, or a call before its Start, builds it here.
    /// </summary>
    public static void LoadSaveItemIdList()
    {
        // Nothing to do once the list is built and non-empty.
        if (SaveItemIDFileNamesScript.SaveItemIdFileNameArray != null && SaveItemIDFileNamesScript.GetFileNameArraySize() > 0)
        {
            return;
        }
        // Uses an instance of the script already in the scene when there is one.
        SaveItemIDFileNamesScript saveItemIds = (SaveItemIDFileNamesScript)UnityEngine.Object.FindObjectOfType(typeof(SaveItemIDFileNamesScript));
        if (saveItemIds == null)
        {
            // With none in the scene, a new GameObject carrying the script is created.
            saveItemIds = (SaveItemIDFileNamesScript)new GameObject("SaveItemIDFileNames").AddComponent(typeof(SaveItemIDFileNamesScript));
        }
        // Start is called directly so the list exists before this method returns, instead of
        // waiting for Unity to run Start on the next frame.
        saveItemIds.Start();
    }

    public static void SaveCurrentProfileIndex(int tmpIndex)
    {
        // The in-memory index is updated too, so methods that read CurrentProfileIndex agree with
        // the persisted value that GetCurrentProfileIndex returns.
        CurrentProfileIndex = tmpIndex;
        PlayerPrefs.DeleteKey("currentProfileIndex");
        PlayerPrefs.SetInt("currentProfileIndex", tmpIndex);
        PlayerPrefs.Save();
        Debug.Log(RuntimeServices.op_Addition("SaveCurrentProfileIndex : ", tmpIndex));
    }

    /// <summary>
    /// Fills LevelCompleteFlagDataArray (sized by InitLevelCompleteFlagDataArray) with each
    /// level's name and its saved completion, key "&lt;p&gt;_LevelComplete_&lt;Scene&gt;" = "True".
    /// </summary>
    public static void LoadLevelCompleteFlagsFromPlayerPrefs(int tmpIndex)
    {
        // The arrays are set up again when either of them is missing.
        if (LevelCompleteFlagDataArray == null || SaveItemIDFileNamesScript.LevelCompleteFlagDataArray == null)
        {
            InitLevelCompleteFlagDataArray();
        }
        for (int levelIndex = 0; levelIndex < LevelCompleteFlagDataArray.Length; levelIndex++)
        {
            // Each call replaces every entry, discarding earlier in-memory state. Both arrays are
            // read at the same index, so the script's name array must be at least as long as
            // LevelCompleteFlagDataArray.
            LevelCompleteFlagDataArray[levelIndex] = new LevelCompleteFlag();
            LevelCompleteFlagDataArray[levelIndex].levelName = SaveItemIDFileNamesScript.LevelCompleteFlagDataArray[levelIndex];
            if (LevelCompleteFlagDataArray[levelIndex].levelName != string.Empty)
            {
                // Only the exact text "True" counts as complete. Entries with an empty name keep
                // the default completedFlag of the new entry.
                LevelCompleteFlagDataArray[levelIndex].completedFlag = PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tmpIndex, "_LevelComplete_"), LevelCompleteFlagDataArray[levelIndex].levelName)) == "True";
            }
        }
    }

    public static void SetSaveLevelCompleteFlag(string levelFileName, bool tmpFlag)
    {
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SetSaveLevelCompleteFlag : ", levelFileName), " : "), tmpFlag));
        // Writes to the profile in CurrentProfileIndex. There is no flush here, so the value
        // reaches disk at the next PlayerPrefs.Save.
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_LevelComplete_"), levelFileName));
        PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_LevelComplete_"), levelFileName), tmpFlag.ToString());
        if (LevelCompleteFlagDataArray != null)
        {
            // Every loaded entry with this name is updated so that memory agrees with the store;
            // entries that are null are skipped.
            for (int levelIndex = 0; levelIndex < LevelCompleteFlagDataArray.Length; levelIndex++)
            {
                if (LevelCompleteFlagDataArray[levelIndex] != null && LevelCompleteFlagDataArray[levelIndex].levelName == levelFileName)
                {
                    LevelCompleteFlagDataArray[levelIndex].completedFlag = tmpFlag;
                }
            }
        }
    }

    /// <summary>
    /// Taken when the player walks through a door into a level: the progress held now is saved,
    /// and that save is what leaving the level early goes back to.
    /// </summary>
    public static void SaveLvlSnapShotData(object tmpIndex)
    {
        Debug.Log(RuntimeServices.op_Addition("SaveLvlSnapShotData : ", tmpIndex));
        // Convert.ToInt32 accepts a boxed int or a numeric string. Passing false makes the
        // "SAVING" notice appear.
        SavePlayerPrefs(false, System.Convert.ToInt32(tmpIndex));
    }

    /// <summary>
    /// Leaving a level early: the level's map objects come back (unless the level is complete)
    /// and gems and counts go back to the last save.
    /// </summary>
    public static void RevertLvlSnapShotData(int tmpIndex)
    {
        // When the scene id script gives no name, the level recorded as currently active is used
        // instead.
        string sceneFileName = SceneIDScript.GetSceneFileName();
        if (sceneFileName == null || sceneFileName == string.Empty)
        {
            sceneFileName = CurrentlyActiveLevelFileName;
        }
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("RevertLvlSnapShotData : ", tmpIndex), " : "), sceneFileName));
        LoadSaveItemIdList();
        // The map objects of that one level are restored from the saved data.
        SaveItemIDFileNamesScript.RevertMapSaveItems(tmpIndex, sceneFileName);
        // Only gems and the three counts are reloaded; relic flags, inventory and bosses in memory
        // are not touched here.
        LoadPlayerProgress(tmpIndex);
        // Flushes any writes made during the revert.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A tutorial shows once per profile, key "&lt;p&gt;_Tutorial_&lt;name&gt;" = "True". A trigger
    /// without a name always shows.
    /// </summary>
    public static bool GetTutorialFlag(string tutorialName)
    {
        if (tutorialName == null || tutorialName == string.Empty)
        {
            return false;
        }
        // Missing keys read as not shown yet.
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_Tutorial_"), tutorialName)) == "True";
    }

    public static void SetTutorialFlag(string tutorialName, bool tmpFlag)
    {
        // Names that are null or empty are ignored, which keeps GetTutorialFlag returning false
        // for them.
        if (tutorialName == null || tutorialName == string.Empty)
        {
            return;
        }
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_Tutorial_"), tutorialName));
        PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_Tutorial_"), tutorialName), tmpFlag.ToString());
        // Flushed at once, unlike SetSaveLevelCompleteFlag, so a tutorial stays seen even if
        // nothing saves afterwards.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Debug menu: every calendar boss beaten, in memory and in the profile.
    /// </summary>
    public static void ForceAllCalendarFoundCheat()
    {
        Debug.Log("ForceAllCalendarFoundCheat()");
        if (PlayerScript.bossDefeated == null)
        {
            // Same sizing as LoadBossDefeatedStatus: 10 entries, of which 1 to 7 are used.
            PlayerScript.bossDefeated = new bool[10];
        }
        for (int bossId = 1; bossId <= 7; bossId++)
        {
            PlayerScript.bossDefeated[bossId] = true;
            // Uses the same lowercase "true" and "_BOSSID" keys as the normal save, so the save
            // path keeps these wins.
            PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_BOSSID"), bossId));
            PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_BOSSID"), bossId), "true");
        }
        // Written to disk immediately rather than at the next save.
        PlayerPrefs.Save();
    }
}
