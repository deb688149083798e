using System;
using Steamworks;
using UnityEngine;

/// <summary>
/// The game's wrapper of the Steam achievements. StartUp runs at every level start (and in the
/// endings), so it only brings Steam up the first time. UnlockAchive sets one achievement by its
/// Steam id and stores it; the callers guard each unlock themselves (a collider turned off, a kill
/// count compared with ==, the end of a sequence).
/// </summary>
[Serializable]
public class Steam_Events : MonoBehaviour
{
	[NonSerialized]
	public static bool steamStarted;

	public static void StartUp()
	{
		if (!steamStarted)
		{
			steamStarted = SteamAPI.Init();
		}
	}

	public static void UnlockAchive(string achievementId)
	{
		// An unlock can come before any level start (the endings call StartUp themselves, others
		// may not), so Steam is brought up here when needed.
		StartUp();
		if (!steamStarted)
		{
			return;
		}
		SteamUserStats.SetAchievement(achievementId);
		SteamUserStats.StoreStats();
	}

	public virtual void Main()
	{
	}
}
