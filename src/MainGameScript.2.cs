using Boo.Lang.Runtime;
using UnityEngine;

public partial class MainGameScript : MonoBehaviour
{
    /// <summary>
    /// Keys are the profile index followed by a suffix, so profile 2 stores its name under
    /// "2_profileName"; the getters below build keys the same way.
    /// </summary>
    public static void SaveNewProfile(int tmpProfileIndex, string tmpProfileName)
    {
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpProfileIndex, "_profileName"));
        PlayerPrefs.SetString(RuntimeServices.op_Addition(tmpProfileIndex, "_profileName"), tmpProfileName);
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(tmpProfileIndex, "_currentCPOwnerSceneFileName"));
        // A new profile always starts at the scene "StatueRoom", whatever was saved under that
        // index before.
        PlayerPrefs.SetString(RuntimeServices.op_Addition(tmpProfileIndex, "_currentCPOwnerSceneFileName"), "StatueRoom");
        PlayerPrefs.DeleteKey("currentProfileIndex");
        // Saving a new profile also makes it the active one, so GetCurrentProfileIndex returns it
        // afterwards.
        PlayerPrefs.SetInt("currentProfileIndex", tmpProfileIndex);
        // This writes the preferences to disk now rather than waiting for the application to quit,
        // so the new profile survives a crash.
        PlayerPrefs.Save();
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaveNewProfile...", tmpProfileIndex), " NAME: "), tmpProfileName));
    }

    public static string GetCurrentCPOwnerSceneFileName(object tmpIndex)
    {
        // A missing key returns an empty string. The result is also kept in the static field, so
        // every call overwrites it.
        CurrentCPOwnerSceneFileName = PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_currentCPOwnerSceneFileName"));
        return CurrentCPOwnerSceneFileName;
    }

    public static int GetCurrentProfileIndex()
    {
        int profileIndex = default(int);
        profileIndex = PlayerPrefs.GetInt("currentProfileIndex");
        // An unset key reads as 0, so 0 and any negative value fall back to profile 1. Profile
        // indices are therefore expected to start at 1.
        if ( profileIndex <= 0 )
            profileIndex = 1;
        Debug.Log(RuntimeServices.op_Addition("GetCurrentProfileIndex : ", profileIndex));
        return profileIndex;
    }

    public static int GetScore(int tmpIndex)
    {
        // A missing key reads as 0, so a profile that was never saved reports no gems.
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
        // Flags are stored as strings. Only the exact text "True" counts, so "true" or a missing
        // key reads as false.
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(tmpIndex, "_HasStoneEye")) == "True";
    }

    public static bool GetRelicFoundObsidianStone(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_Obsidian")) == "True";
    }

    public static bool GetRelicFoundIdol(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_HasIdol")) == "True";
    }

    public static bool GetRelicFireRing(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_ObsidianFireRingUpgrade")) == "True";
    }

    public static bool GetRelicKaakTablet(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_HasKaakTablet")) == "True";
    }

    public static bool GetRelicLuckyCoin(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_HasLuckyCoin")) == "True";
    }

    public static bool GetAirTank(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_HasAirTank")) == "True";
    }

    public static bool GetKKey(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_HasKKey")) == "True";
    }

    public static bool GetSunScreen(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_HasSunScreen")) == "True";
    }

    public static bool GetRelicWhiteKey(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_HasSilverKey")) == "True";
    }

    public static bool GetRelicMask(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_MaskUpgrade")) == "True";
    }

    public static bool GetRelicShell(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_HasConch")) == "True";
    }

    public static int GetInventoryItemFromSave(object profileIndex, object itemNbr)
    {
        // The key is index, suffix, then slot number. For example, profile 1, slot 3 reads
        // "1_InventorySlot3". An empty slot reads as 0.
        return PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(profileIndex, "_InventorySlot"), itemNbr));
    }

    public static bool GetWeaponBoomerang(int tmpIndex)
    {
        return PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_Boomerang")) == "True";
    }
}
