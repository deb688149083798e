using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// The level's main loop: Inspector-to-static copies, level start (profile, checkpoint, player and
/// camera placement, start text), the sound queue, screen shake, slow motion, the post-boss win
/// and warp, and the static HUD, world and level-loading helpers that other scripts call.
/// </summary>
public partial class MainGameScript : MonoBehaviour
{
	/// <summary>
	/// HUD text showing the gem count (RedrawHudText, SetHudGemCountVisible).
	/// </summary>
	public GameObject HUDGemCountTxt;

	public static GameObject _HUDGemCountTxt;

	/// <summary>
	/// HUD text showing the key counts, red, green, blue and purple (RedrawHudText).
	/// </summary>
	public GameObject HUDKeyCountTxt;

	public static GameObject _HUDKeyCountTxt;

	/// <summary>
	/// The floor bridge that EnableHiddenFloorBridge brings into the level.
	/// </summary>
	public GameObject HiddenFloorBridgeObj;

	public static GameObject _HiddenFloorBridgeObj;

	/// <summary>
	/// Sound names queued by QueSound and not yet played; Update plays every one of them, so
	/// several sounds queued in one frame all play in that frame.
	/// </summary>
	public static System.Collections.Generic.List<string> _sndQue = new System.Collections.Generic.List<string>();

	/// <summary>
	/// The time scale set for the current slow motion (0 when none runs) and the real time it has
	/// run so far.
	/// </summary>
	public static float slowMotionTimeScale;

	public static float slowMotionTimer;

	/// <summary>
	/// Real seconds a slow motion request lasts before the time scale goes back to 1.
	/// </summary>
	public static float slowMotionDuration = 0.25f;

	/// <summary>
	/// Awake runs before any Start of the scene, so the statics other scripts read are in place
	/// before they first need them.
	/// </summary>
	public virtual void Awake()
	{
		// Inspector -> static copies.
		_KeyGreen = KeyGreen;
		_KeyBlue = KeyBlue;
		_KeyPurple = KeyPurple;
		_KeyRed = KeyRed;
		_GreenElixir = GreenElixir;
		_Bomb = Bomb;
		FloatingTextPrefab = _floatingTextPrefab;
		BossLM1 = _BossLM1;
		BossLM2 = _BossLM2;
		BossLM3 = _BossLM3;
		BossLM4 = _BossLM4;
		BossLM5 = _BossLM5;
		_HaabIdol1 = HaabIdol1;
		_HaabIdol2 = HaabIdol2;
		_HaabIdol3 = HaabIdol3;
		_HaabIdol4 = HaabIdol4;
		bossNameBanner = BossNameBannerObj;
		_HUDGemCountTxt = HUDGemCountTxt;
		_HUDKeyCountTxt = HUDKeyCountTxt;
		_HiddenFloorBridgeObj = HiddenFloorBridgeObj;
		if (_GenerateSaveIDArrayDataString != null && _GenerateSaveIDArrayDataString != string.Empty)
		{
			GenerateSaveIDArrayDataString = _GenerateSaveIDArrayDataString;
		}
		// WarpEffect is private, so it is not set in the Inspector and comes from Resources.
		WarpEffect = (GameObject)Resources.Load("WarpEffect", typeof(GameObject));
		_WarpEffect = WarpEffect;
		LoadSoundClips();
		// The statics survive scene loads, so anything a previous scene left running is dropped.
		_sndQue.Clear();
		queShakeScreen = 0;
		ShakeScreenInProgress = false;
		slowMotionRequest = 0;
		if (slowMotionTimeScale > 0)
		{
			if (Time.timeScale == slowMotionTimeScale)
			{
				Time.timeScale = 1f;
			}
			slowMotionTimeScale = 0;
		}
		currentBossID = 0;
		PlayerWonBossBattleInProgress = false;
		PlayerWonBossBattleInProgressCounter = 0;
		PlayerWarpToStatueRoomInProgress = false;
		PlayerWarpToStatueRoomInProgressCounter = 0;
		levelCompleteSeqInProgress = false;
		returnIdolCutSceneInProgress = false;
		firstCinemaCutSceneInProgress = false;
		mainGameStartedComplete = false;
		// A level opened directly (not from the profile screen) still gets the saved profile.
		if (CurrentProfileIndex <= 0)
		{
			CurrentProfileIndex = GetCurrentProfileIndex();
		}
		CurrentlyActiveLevelFileName = FindThisSceneFileName();
		// The cut scene queued by the level end trigger; the Inspector value, when set, wins.
		_CutSceneQue = PlayerPrefs.GetString(RuntimeServices.op_Addition(CurrentProfileIndex, "_cSQue"));
		if (CutSceneQue != null && CutSceneQue != string.Empty)
		{
			_CutSceneQue = CutSceneQue;
		}
	}

	public virtual IEnumerator Start()
	{
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("MainGameScript.Start() : ", CurrentlyActiveLevelFileName), " : profile "), CurrentProfileIndex), " : CutSceneQue = "), _CutSceneQue));
		// A checkpoint belongs to one scene; entering another scene starts at its level start.
		if (CurrentCPOwnerSceneFileName != CurrentlyActiveLevelFileName)
		{
			ResetCurrentCheckPoint(CurrentlyActiveLevelFileName);
		}
		LoadPlayerProgress(CurrentProfileIndex);
		RedrawHudText();
		SetHudGemCountVisible(true);
		if (bossNameBanner != null && bossNameBanner.GetComponent(typeof(BossNameBannerScript)) != null)
		{
			((BossNameBannerScript)bossNameBanner.GetComponent(typeof(BossNameBannerScript))).StartBossBanner(true);
		}
		// The statue room sets up its statues and plays what the level end queued.
		levelCompleteStatueLoadCompleted = CurrentlyActiveLevelFileName == "StatueRoom";
		StatueGameMainScript.levelCompleteStatueLoadCompleted = levelCompleteStatueLoadCompleted;
		if (CurrentlyActiveLevelFileName == "StatueRoom")
		{
			StartCoroutine(RunStatueRoomCutSceneQue());
		}
		// SceneIDScript copies its start values into statics in its own Start, so they are read
		// a moment later.
		yield return new WaitForSeconds(0.1f);
		PlacePlayerAndCamera();
		StartCoroutine(ShowLevelStartText());
		mainGameStartedComplete = true;
	}

	public virtual void Update()
	{
		PlayQuedSounds();
		if (queShakeScreen > 0 && !ShakeScreenInProgress)
		{
			StartCoroutine(ShakeScreenSeq(queShakeScreen));
			queShakeScreen = 0;
		}
		UpdateSlowMotion();
		if (ShowSavingTxt)
		{
			ShowSavingTxt = false;
			if (SavingNotificationScript.SavingObj != null && SavingNotificationScript.savingText != null && !SavingNotificationScript.isSaving)
			{
				StartCoroutine(SavingNotificationScript.ShowSavingNotificationAction());
			}
		}
		// The boss death particles set these when they reach the player.
		if (PlayerWonBossBattleInProgress)
		{
			PlayerWonBossBattleInProgressCounter++;
			if (!_PlayerWonBossBattleInProgress)
			{
				_PlayerWonBossBattleInProgress = true;
				StartCoroutine(PlayerWonBossBattle());
			}
		}
		if (PlayerWarpToStatueRoomInProgress)
		{
			PlayerWarpToStatueRoomInProgressCounter++;
			if (!_PlayerWarpToStatueRoomInProgress)
			{
				_PlayerWarpToStatueRoomInProgress = true;
				StartCoroutine(PlayerWarpToStatueRoom());
			}
		}
	}

	// ------------------------------------------------------------------ level start

	/// <summary>
	/// The scene's own file name, from its SceneIDScript, else the loaded level name.
	/// </summary>
	public static string FindThisSceneFileName()
	{
		SceneIDScript sceneID = (SceneIDScript)UnityEngine.Object.FindObjectOfType(typeof(SceneIDScript));
		if (sceneID != null && sceneID.ThisSceneFileName != null && sceneID.ThisSceneFileName != string.Empty)
		{
			return sceneID.ThisSceneFileName;
		}
		return Application.loadedLevelName;
	}

	/// <summary>
	/// Checkpoint 0 is the level start of the given scene.
	/// </summary>
	public static void ResetCurrentCheckPoint(string sceneFileName)
	{
		CurrentCPID = 0;
		CurrentCPPosX = 0f;
		CurrentCPPosY = 0f;
		CurrentCPCamPosX = 0f;
		CurrentCPCamPosY = 0f;
		CurrentCPPlayerXOffset = 0f;
		CurrentCPPlayerYOffset = 0f;
		CurrentCPOwnerSceneFileName = sceneFileName;
	}

	/// <summary>
	/// Puts the player and the camera at the checkpoint of this scene, or at the scene's start
	/// values when the checkpoint is the level start. A start value of (0, 0) means the scene
	/// keeps its own placement.
	/// </summary>
	public virtual void PlacePlayerAndCamera()
	{
		float playerX = SceneIDScript._playerStartingPosX;
		float playerY = SceneIDScript._playerStartingPosY;
		float camX = SceneIDScript._camStartingPosX;
		float camY = SceneIDScript._camStartingPosY;
		if (CurrentCPID > 0 && CurrentCPOwnerSceneFileName == CurrentlyActiveLevelFileName)
		{
			playerX = CurrentCPPosX + CurrentCPPlayerXOffset;
			playerY = CurrentCPPosY + CurrentCPPlayerYOffset;
			camX = CurrentCPCamPosX;
			camY = CurrentCPCamPosY;
		}
		GameObject playerObj = GameObject.FindGameObjectWithTag("PlayerController");
		if (playerObj != null && (playerX != 0f || playerY != 0f))
		{
			Vector3 playerPos = playerObj.transform.position;
			playerPos.x = playerX;
			playerPos.y = playerY;
			playerObj.transform.position = playerPos;
		}
		GameObject camObj = GameObject.FindGameObjectWithTag("tk2dCamera");
		if (camObj != null)
		{
			if (camX != 0f || camY != 0f)
			{
				Vector3 camPos = camObj.transform.position;
				camPos.x = camX;
				camPos.y = camY;
				camObj.transform.position = camPos;
			}
			OriginCameraPos = camObj.transform.position;
			CameraOrigPos = OriginCameraPos;
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Level Start : checkpoint ", CurrentCPID), " : player "), playerX), ", "), playerY), " : camera "), camX), RuntimeServices.op_Addition(", ", camY)));
	}

	/// <summary>
	/// Shows the scene's start message over the view for 3 seconds.
	/// </summary>
	public virtual IEnumerator ShowLevelStartText()
	{
		string line1 = SceneIDScript._startMessageLine1;
		string line2 = SceneIDScript._startMessageLine2;
		if (line1 == null)
		{
			line1 = string.Empty;
		}
		if (line2 == null)
		{
			line2 = string.Empty;
		}
		if (line1 == string.Empty && line2 == string.Empty)
		{
			yield break;
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Level Start Message : ", line1), " : "), line2));
		if (LevelStartTxt == null)
		{
			yield break;
		}
		string startText = line1;
		if (line2 != string.Empty)
		{
			startText = RuntimeServices.op_Addition(RuntimeServices.op_Addition(line1, "\n"), line2);
		}
		((TextMesh)LevelStartTxt.GetComponent(typeof(TextMesh))).text = startText;
		GameObject camObj = GameObject.FindGameObjectWithTag("tk2dCamera");
		if (LevelStartObject != null)
		{
			if (camObj != null)
			{
				Vector3 startObjPos = LevelStartObject.transform.position;
				startObjPos.x = camObj.transform.position.x;
				startObjPos.y = camObj.transform.position.y;
				LevelStartObject.transform.position = startObjPos;
			}
			if (LevelStartObject.GetComponent<Renderer>() != null)
			{
				LevelStartObject.GetComponent<Renderer>().enabled = true;
			}
		}
		LevelStartTxt.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(3f);
		LevelStartTxt.GetComponent<Renderer>().enabled = false;
		if (LevelStartObject != null && LevelStartObject.GetComponent<Renderer>() != null)
		{
			LevelStartObject.GetComponent<Renderer>().enabled = false;
		}
	}

	// ------------------------------------------------------------------ sound

	/// <summary>
	/// Queues a sound effect by name; Update plays it. Names map to this class's AudioClip fields.
	/// </summary>
	public static void QueSound(string sndName)
	{
		_sndToPlay = sndName;
		_sndQue.Add(sndName);
	}

	public virtual void PlayQuedSounds()
	{
		if (_sndQue.Count == 0)
		{
			return;
		}
		AudioSource sndSource = GetComponent<AudioSource>();
		if (sndSource == null)
		{
			sndSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		}
		while (_sndQue.Count > 0)
		{
			string sndName = _sndQue[0];
			_sndQue.RemoveAt(0);
			AudioClip clip = GetQuedSoundClip(sndName);
			if (clip != null)
			{
				sndSource.PlayOneShot(clip);
			}
			else
			{
				Debug.Log(RuntimeServices.op_Addition("QueSound : no clip for ", sndName));
			}
		}
	}

	/// <summary>
	/// The clip a queued name plays. Callers spell names with or without the "Snd" prefix and in
	/// either case; every spelling used is listed here.
	/// </summary>
	public virtual AudioClip GetQuedSoundClip(string sndName)
	{
		switch (sndName)
		{
			case "rumble": return SndRumble;
			case "CollectedItem": return SndCollectedItem;
			case "Throw": return SndThrow;
			case "EnemyHit": return SndEnemyHit;
			case "SndPunch": return SndPunch;
			case "blockhit": return SndBlockHit;
			case "bonewallbreak": return SndBoneWallBreak;
			case "bombexplosion": return SndBombExplosion;
			case "SndBombExplosion": return SndBombExplosion;
			case "SndPlayerDeath": return SndPlayerDeath;
			case "floorshake": return SndFloorShake;
			case "enemydeath": return SndEnemyDeath;
			case "itempickup1": return SndItemPickup1;
			case "SndItemPickup1": return SndItemPickup1;
			case "itempickup2": return SndItemPickup2;
			case "itempickup3": return SndItemPickup3;
			case "SndPlayerJump": return SndPlayerJump;
			case "TextType": return SndTextType;
			case "SND_GemPickUp": return SND_GemPickUp;
			case "SndSecretFound": return SndSecretFound;
			case "SndSignificantItemFound": return SndSignificantItemFound;
			case "SndWaterSplash": return SndWaterSplash;
			case "WaterDrip": return SndWaterDrip;
			case "SndFireLong": return SndFireLong;
			case "SndBlockAppearing": return SndBlockAppearing;
			case "SndBadEvent": return SndBadEvent;
			case "SndBatHit": return SndBatHit;
			case "SndfallingScreen": return SndfallingScreen;
			case "SndZombieHit": return SndZombieHit;
			case "SndRatHit": return SndRatHit;
			case "SndGhostAppear": return SndGhostAppear;
			case "SndGhostHit": return SndGhostHit;
			case "SndThunder": return SndThunder;
			case "SndThunderSmall": return SndThunderSmall;
			case "SndSkeletonWake": return SndSkeletonWake;
			case "SndArrowTrap": return SndArrowTrap;
			case "SndBossDoorOpen": return SndBossDoorOpen;
			case "SndPlayerDeathJing": return SndPlayerDeathJing;
			case "SndBirdFlap": return SndBirdFlap;
			case "SndBirdTweet1": return SndBirdTweet1;
			case "SndBirdTweet2": return SndBirdTweet2;
			case "SndIdolBossFistSmash": return SndIdolBossFistSmash;
			case "SND_WalkIntoRoom": return Snd_WalkIntoRoom;
			case "Snd_6SecRumble": return Snd_6SecRumble;
			case "SndGetYellowDiamond": return Snd_GetYellowDiamond;
			case "SndPause": return Snd_Pause;
			case "SndSunBeam": return Snd_SunBeam;
			case "SndFuse": return Snd_Fuse;
			case "SndStoned": return Snd_Stoned;
			case "SndGrowShrink": return Snd_GrowShrink;
			case "SndGrow": return Snd_Grow;
			case "SndSnakeBite": return Snd_SnakeBite;
			case "SndObsidianClank": return Snd_ObsidianClank;
			case "SndBlueBlast": return Snd_BlueBlast;
			case "Snd3SecRumble": return Snd_3SecRumble;
			case "SndSandWalk": return Snd_SandWalk;
			case "BossHit": return SndBossHit;
			case "BossDeathMaskSpawn": return SndBossDeathMaskSpawn;
			case "WarpEffect": return SndWarpEffect;
			case "SndIdolBossScream": return SndIdolBossScream;
		}
		return null;
	}

	/// <summary>
	/// The private clips are not serialised, so they are loaded from Resources/Sounds; a public
	/// clip left empty in the Inspector is loaded the same way, under its field name.
	/// </summary>
	public virtual void LoadSoundClips()
	{
		SndRumble = LoadSnd(SndRumble, "Sounds/SndRumble");
		SndCollectedItem = LoadSnd(SndCollectedItem, "Sounds/SndCollectedItem");
		SndThrow = LoadSnd(SndThrow, "Sounds/SndThrow");
		SndEnemyHit = LoadSnd(SndEnemyHit, "Sounds/SndEnemyHit");
		SndPunch = LoadSnd(SndPunch, "Sounds/SndPunch");
		SndBlockHit = LoadSnd(SndBlockHit, "Sounds/SndBlockHit");
		SndBoneWallBreak = LoadSnd(SndBoneWallBreak, "Sounds/SndBoneWallBreak");
		SndBombExplosion = LoadSnd(SndBombExplosion, "Sounds/SndBombExplosion");
		SndPlayerDeath = LoadSnd(SndPlayerDeath, "Sounds/SndPlayerDeath");
		SndFloorShake = LoadSnd(SndFloorShake, "Sounds/SndFloorShake");
		SndEnemyDeath = LoadSnd(SndEnemyDeath, "Sounds/SndEnemyDeath");
		SndItemPickup1 = LoadSnd(SndItemPickup1, "Sounds/SndItemPickup1");
		SndItemPickup2 = LoadSnd(SndItemPickup2, "Sounds/SndItemPickup2");
		SndItemPickup3 = LoadSnd(SndItemPickup3, "Sounds/SndItemPickup3");
		SndPlayerJump = LoadSnd(SndPlayerJump, "Sounds/SndPlayerJump");
		SndTextType = LoadSnd(SndTextType, "Sounds/SndTextType");
		SND_GemPickUp = LoadSnd(SND_GemPickUp, "Sounds/SND_GemPickUp");
		SndSecretFound = LoadSnd(SndSecretFound, "Sounds/SndSecretFound");
		SndSignificantItemFound = LoadSnd(SndSignificantItemFound, "Sounds/SndSignificantItemFound");
		SndWaterSplash = LoadSnd(SndWaterSplash, "Sounds/SndWaterSplash");
		SndWaterDrip = LoadSnd(SndWaterDrip, "Sounds/SndWaterDrip");
		SndFireLong = LoadSnd(SndFireLong, "Sounds/SndFireLong");
		SndBlockAppearing = LoadSnd(SndBlockAppearing, "Sounds/SndBlockAppearing");
		SndBadEvent = LoadSnd(SndBadEvent, "Sounds/SndBadEvent");
		SndBatHit = LoadSnd(SndBatHit, "Sounds/SndBatHit");
		SndfallingScreen = LoadSnd(SndfallingScreen, "Sounds/SndfallingScreen");
		SndZombieHit = LoadSnd(SndZombieHit, "Sounds/SndZombieHit");
		SndRatHit = LoadSnd(SndRatHit, "Sounds/SndRatHit");
		SndGhostAppear = LoadSnd(SndGhostAppear, "Sounds/SndGhostAppear");
		// These paths are the ones the ending scene loads the same sounds from.
		SndGhostHit = LoadSnd(SndGhostHit, "Sounds/ghostHit");
		SndThunder = LoadSnd(SndThunder, "Sounds/SndThunder");
		SndThunderSmall = LoadSnd(SndThunderSmall, "Sounds/SndThunderSmall");
		SndSkeletonWake = LoadSnd(SndSkeletonWake, "Sounds/SndSkeletonWake");
		SndArrowTrap = LoadSnd(SndArrowTrap, "Sounds/SndArrowTrap");
		SndBossDoorOpen = LoadSnd(SndBossDoorOpen, "Sounds/SndBossDoorOpen");
		SndPlayerDeathJing = LoadSnd(SndPlayerDeathJing, "Sounds/SndPlayerDeathJing");
		SndBirdFlap = LoadSnd(SndBirdFlap, "Sounds/flap");
		SndBirdTweet1 = LoadSnd(SndBirdTweet1, "Sounds/tweet1");
		SndBirdTweet2 = LoadSnd(SndBirdTweet2, "Sounds/tweet2");
		SndIdolBossFistSmash = LoadSnd(SndIdolBossFistSmash, "Sounds/SndIdolBossFistSmash");
		Snd_WalkIntoRoom = LoadSnd(Snd_WalkIntoRoom, "Sounds/Snd_WalkIntoRoom");
		Snd_6SecRumble = LoadSnd(Snd_6SecRumble, "Sounds/SND_SOP_RISE");
		Snd_GetYellowDiamond = LoadSnd(Snd_GetYellowDiamond, "Sounds/Snd_GetYellowDiamond");
		Snd_Pause = LoadSnd(Snd_Pause, "Sounds/Snd_Pause");
		Snd_SunBeam = LoadSnd(Snd_SunBeam, "Sounds/SndSunBeam");
		Snd_Fuse = LoadSnd(Snd_Fuse, "Sounds/Snd_Fuse");
		Snd_Stoned = LoadSnd(Snd_Stoned, "Sounds/Snd_Stoned");
		Snd_GrowShrink = LoadSnd(Snd_GrowShrink, "Sounds/Snd_GrowShrink");
		Snd_Grow = LoadSnd(Snd_Grow, "Sounds/Snd_Grow");
		Snd_SnakeBite = LoadSnd(Snd_SnakeBite, "Sounds/Snd_SnakeBite");
		Snd_ObsidianClank = LoadSnd(Snd_ObsidianClank, "Sounds/Snd_ObsidianClank");
		Snd_BlueBlast = LoadSnd(Snd_BlueBlast, "Sounds/Snd_BlueBlast");
		Snd_3SecRumble = LoadSnd(Snd_3SecRumble, "Sounds/Snd_3SecRumble");
		Snd_SandWalk = LoadSnd(Snd_SandWalk, "Sounds/Snd_SandWalk");
		SndBossHit = LoadSnd(SndBossHit, "Sounds/SndBossHit");
		SndBossDeathMaskSpawn = LoadSnd(SndBossDeathMaskSpawn, "Sounds/SndBossDeathMaskSpawn");
		SndWarpEffect = LoadSnd(SndWarpEffect, "Sounds/SndWarpEffect");
		SndIdolBossScream = LoadSnd(SndIdolBossScream, "Sounds/SndIdolBossScream");
	}

	public static AudioClip LoadSnd(AudioClip current, string path)
	{
		if (current != null)
		{
			return current;
		}
		return Resources.Load<AudioClip>(path);
	}

	// ------------------------------------------------------------------ screen

	/// <summary>
	/// Queues a shake of the tk2dCamera for the given number of steps; the longest request
	/// queued before the next shake starts wins.
	/// </summary>
	public static void ShakeScreen(int shakeFrameCount)
	{
		if (shakeFrameCount > queShakeScreen)
		{
			queShakeScreen = shakeFrameCount;
		}
	}

	/// <summary>
	/// Each step nudges the camera up to 0.2 units on x and y, holds 0.04 s, then puts it back.
	/// </summary>
	public virtual IEnumerator ShakeScreenSeq(int shakeFrameCount)
	{
		GameObject camObj = GameObject.FindGameObjectWithTag("tk2dCamera");
		if (camObj == null)
		{
			yield break;
		}
		ShakeScreenInProgress = true;
		CameraOrigPos = camObj.transform.position;
		for (int shakeIndex = 0; shakeIndex < shakeFrameCount; shakeIndex++)
		{
			screenShakeXoffset = UnityEngine.Random.Range(-0.2f, 0.2f);
			screenShakeYoffset = UnityEngine.Random.Range(-0.2f, 0.2f);
			camObj.transform.position = new Vector3(CameraOrigPos.x + screenShakeXoffset, CameraOrigPos.y + screenShakeYoffset, CameraOrigPos.z);
			yield return new WaitForSeconds(0.04f);
			camObj.transform.position = CameraOrigPos;
		}
		camObj.transform.position = CameraOrigPos;
		screenShakeXoffset = 0f;
		screenShakeYoffset = 0f;
		ShakeScreenInProgress = false;
	}

	/// <summary>
	/// Enemies ask for slow motion by setting slowMotionRequest to a time scale; it lasts
	/// slowMotionDuration real seconds. A pause (time scale below the request) is never overridden.
	/// </summary>
	public virtual void UpdateSlowMotion()
	{
		if (slowMotionRequest > 0)
		{
			if (Time.timeScale == 1f || (slowMotionTimeScale > 0 && Time.timeScale == slowMotionTimeScale))
			{
				Time.timeScale = slowMotionRequest;
				slowMotionTimeScale = slowMotionRequest;
				slowMotionTimer = 0f;
				Debug.Log(RuntimeServices.op_Addition("Slow Motion : ", slowMotionRequest));
			}
			slowMotionRequest = 0;
		}
		if (slowMotionTimeScale > 0)
		{
			slowMotionTimer += Time.unscaledDeltaTime;
			if (slowMotionTimer >= slowMotionDuration)
			{
				if (Time.timeScale == slowMotionTimeScale)
				{
					Time.timeScale = 1f;
				}
				slowMotionTimeScale = 0;
			}
		}
	}

	/// <summary>
	/// Fades the black cut scene plane in over about a second; callers load a scene after it.
	/// </summary>
	public static IEnumerator FadeOutScreen()
	{
		GameObject blackPlane = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane");
		if (blackPlane == null)
		{
			yield break;
		}
		Color tmpColor = blackPlane.GetComponent<Renderer>().material.color;
		tmpColor.a = 0f;
		blackPlane.GetComponent<Renderer>().material.color = tmpColor;
		blackPlane.GetComponent<Renderer>().enabled = true;
		for (int fadeStep = 0; fadeStep < 10; fadeStep++)
		{
			tmpColor = blackPlane.GetComponent<Renderer>().material.color;
			tmpColor.a = tmpColor.a + 0.1f;
			blackPlane.GetComponent<Renderer>().material.color = tmpColor;
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Level end: the player strikes the level clear pose while the black plane falls from above
	/// the view down over it.
	/// </summary>
	public static IEnumerator FallingBarsSeq()
	{
		Debug.Log("FallingBarsSeq() Start...");
		levelCompleteSeqInProgress = true;
		PlayerScript.SetPlayerMovement(false);
		yield return new WaitForSeconds(1f);
		QueSound("SndfallingScreen");
		GameObject blackPlane = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane");
		GameObject camObj = GameObject.FindGameObjectWithTag("tk2dCamera");
		if (blackPlane == null || camObj == null)
		{
			yield break;
		}
		Color tmpColor = blackPlane.GetComponent<Renderer>().material.color;
		tmpColor.a = 1f;
		blackPlane.GetComponent<Renderer>().material.color = tmpColor;
		blackPlane.GetComponent<Renderer>().enabled = true;
		float targetY = camObj.transform.position.y;
		Vector3 planePos = blackPlane.transform.position;
		planePos.x = camObj.transform.position.x;
		planePos.y = targetY + 30f;
		blackPlane.transform.position = planePos;
		for (int fallStep = 0; fallStep < 20; fallStep++)
		{
			planePos = blackPlane.transform.position;
			planePos.y = planePos.y - 1.5f;
			blackPlane.transform.position = planePos;
			yield return new WaitForSeconds(0.05f);
		}
		MainGameScript.ShakeScreen(5);
	}

	// ------------------------------------------------------------------ HUD

	public static void AwardPoints(int tmpPoints)
	{
		gems += tmpPoints;
		RedrawHudText();
	}

	/// <summary>
	/// Writes the gem count and the key counts (red, green, blue, purple) into the HUD texts.
	/// </summary>
	public static void RedrawHudText()
	{
		if (_HUDGemCountTxt != null)
		{
			((TextMesh)_HUDGemCountTxt.GetComponent(typeof(TextMesh))).text = gems.ToString();
		}
		if (_HUDKeyCountTxt != null)
		{
			((TextMesh)_HUDKeyCountTxt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(PlayerScript.RedKeyCount.ToString(), "  "), PlayerScript.GreenKeyCount.ToString()), "  "), PlayerScript.BlueKeyCount.ToString()), "  "), PlayerScript.PurpleKeyCount.ToString());
		}
	}

	/// <summary>
	/// Boss fights hide the gem count; the boss life meter takes its place.
	/// </summary>
	public static void SetHudGemCountVisible(bool tmp)
	{
		if (_HUDGemCountTxt != null && _HUDGemCountTxt.GetComponent<Renderer>() != null)
		{
			_HUDGemCountTxt.GetComponent<Renderer>().enabled = tmp;
		}
	}

	/// <summary>
	/// Health runs 0..100 over five segments of 20; a segment shows while the health reaches
	/// into it.
	/// </summary>
	public static void DrawBossLifeMeter(int tmpHealth)
	{
		SetBossLifeMeterSegment(BossLM1, tmpHealth > 0);
		SetBossLifeMeterSegment(BossLM2, tmpHealth > 20);
		SetBossLifeMeterSegment(BossLM3, tmpHealth > 40);
		SetBossLifeMeterSegment(BossLM4, tmpHealth > 60);
		SetBossLifeMeterSegment(BossLM5, tmpHealth > 80);
	}

	public static void SetBossLifeMeterSegment(GameObject segment, bool visible)
	{
		if (segment != null && segment.GetComponent<Renderer>() != null)
		{
			segment.GetComponent<Renderer>().enabled = visible;
			BossLmSegmentSpriteTexture = (tk2dSprite)segment.GetComponent(typeof(tk2dSprite));
		}
	}

	/// <summary>
	/// Shows or hides the boss name banner. "boss" takes its two lines from the scene's
	/// SceneIDScript; "largeK" and "shadow" name the two final bosses.
	/// </summary>
	public static void SetBossBannerVisibility(bool tmp, string bannerType)
	{
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SetBossBannerVisibility : ", tmp), " : "), bannerType));
		if (bossNameBanner == null)
		{
			return;
		}
		BossNameBannerScript banner = (BossNameBannerScript)bossNameBanner.GetComponent(typeof(BossNameBannerScript));
		if (BossNameBannerScript._txtLine1 == null || BossNameBannerScript._txtLine2 == null)
		{
			banner.StartBossBanner(true);
		}
		if (tmp)
		{
			if (bannerType == "largeK")
			{
				banner.SetLine1("KUKULKAN");
				banner.SetLine2(string.Empty);
			}
			else if (bannerType == "shadow")
			{
				banner.SetLine1("SHADOW SYDNEY");
				banner.SetLine2(string.Empty);
			}
			else
			{
				banner.SetLine1(SceneIDScript._bossBannerTxtLine1);
				banner.SetLine2(SceneIDScript._bossBannerTxtLine2);
			}
		}
		banner.SetVisibility(tmp);
	}

	/// <summary>
	/// Shows or hides the dialogue box parts. The down blinker is only ever hidden here; the
	/// dialogue shows it when it waits for a key.
	/// </summary>
	public static void EnableDialogueScreenItems(bool tmp)
	{
		if (!tmp)
		{
			SetRendererByTag("DialogueDownBlinker", false);
		}
		SetRendererByTag("DialogueNPCFaceSprite", tmp);
		SetRendererByTag("DialogueMainBox", tmp);
		SetRendererByTag("DialogueSpeakerText", tmp);
		SetRendererByTag("DialogueText", tmp);
		SetRendererByTag("DialogueMainBoxBLKPlane", tmp);
		SetRendererByTag("SubMenuFaceFrames", tmp);
	}

	public static void SetRendererByTag(string tagName, bool tmp)
	{
		GameObject tmpObj = GameObject.FindGameObjectWithTag(tagName);
		if (tmpObj != null && tmpObj.GetComponent<Renderer>() != null)
		{
			tmpObj.GetComponent<Renderer>().enabled = tmp;
		}
	}

	/// <summary>
	/// A floating text (points, "+1 HEALTH") rising from the given point.
	/// </summary>
	public static void NewFloatingText(string tmpText, float x, float y)
	{
		Debug.Log(RuntimeServices.op_Addition("NewFloatingText : ", tmpText));
		if (FloatingTextPrefab == null)
		{
			return;
		}
		GameObject floatingText = (GameObject)UnityEngine.Object.Instantiate(FloatingTextPrefab, new Vector3(x, y, -2f), Quaternion.identity);
		FloatingTextScript floatingTextScript = (FloatingTextScript)floatingText.GetComponent(typeof(FloatingTextScript));
		floatingTextScript.StartCoroutine(floatingTextScript.StartFloatingText(tmpText));
	}

	// ------------------------------------------------------------------ world

	/// <summary>
	/// True when a and b are at most range units apart.
	/// </summary>
	public static bool CalcDistance(float a, float b, int range)
	{
		return Mathf.Abs(a - b) <= range;
	}

	/// <summary>
	/// Spawns the Haab statue holding idol 1..4 at pos and plays its animation; the animation
	/// saves the matching cleared flag.
	/// </summary>
	public static void CreateHaabStatueSeq(int statueId, Vector3 pos)
	{
		GameObject haabIdol = null;
		if (statueId == 1)
		{
			haabIdol = _HaabIdol1;
		}
		if (statueId == 2)
		{
			haabIdol = _HaabIdol2;
		}
		if (statueId == 3)
		{
			haabIdol = _HaabIdol3;
		}
		if (statueId == 4)
		{
			haabIdol = _HaabIdol4;
		}
		Debug.Log(RuntimeServices.op_Addition("CreateHaabStatueSeq : ", statueId));
		if (haabIdol == null)
		{
			return;
		}
		haabStatueObj = (GameObject)UnityEngine.Object.Instantiate(haabIdol, pos, Quaternion.identity);
		HaabStatueScript haabStatue = (HaabStatueScript)haabStatueObj.GetComponent(typeof(HaabStatueScript));
		haabStatue.SetStatueId(statueId);
		haabStatue.StartCoroutine(haabStatue.StartAnim(true));
	}

	/// <summary>
	/// Drops a pot's loot. With a save id (even an empty one) the id is a key code from
	/// PotScript.SetPotLootType: 1 green, 2 red, 3 blue; a key already taken from that spot is
	/// not dropped again. Without a save id (null) it is an item id, matched against the
	/// GreenElixir and Bomb prefabs, else a key code.
	/// </summary>
	public static void DropLoot(int lootId, float x, float y, string saveId)
	{
		GameObject loot = null;
		if (saveId != null)
		{
			if (saveId != string.Empty)
			{
				string savedValue = PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_"), saveId));
				if (savedValue != string.Empty && savedValue != "True")
				{
					Debug.Log(RuntimeServices.op_Addition("DropLoot : key already taken : ", saveId));
					return;
				}
			}
			if (lootId == 1)
			{
				loot = _KeyGreen;
			}
			if (lootId == 2)
			{
				loot = _KeyRed;
			}
			if (lootId == 3)
			{
				loot = _KeyBlue;
			}
		}
		else
		{
			if (IsItemPrefab(_GreenElixir, lootId))
			{
				loot = _GreenElixir;
			}
			if (IsItemPrefab(_Bomb, lootId))
			{
				loot = _Bomb;
			}
			// A pot whose key save id was never set passes null too; its key codes are 1..3.
			if (loot == null && lootId == 1)
			{
				loot = _KeyGreen;
			}
			if (loot == null && lootId == 2)
			{
				loot = _KeyRed;
			}
			if (loot == null && lootId == 3)
			{
				loot = _KeyBlue;
			}
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("DropLoot : ", lootId), " : "), saveId));
		if (loot == null)
		{
			return;
		}
		GameObject dropped = (GameObject)UnityEngine.Object.Instantiate(loot, new Vector3(x, y, -1f), Quaternion.identity);
		ItemScript droppedItem = (ItemScript)dropped.GetComponent(typeof(ItemScript));
		if (droppedItem != null && saveId != null && saveId != string.Empty)
		{
			droppedItem.MapSaveItemID = saveId;
		}
	}

	public static bool IsItemPrefab(GameObject prefab, int itemId)
	{
		if (prefab == null)
		{
			return false;
		}
		ItemScript prefabItem = (ItemScript)prefab.GetComponent(typeof(ItemScript));
		return prefabItem != null && prefabItem.InventoryIdNbr == itemId;
	}

	/// <summary>
	/// The save id of a map object: "&lt;Kind&gt;_&lt;Scene&gt;_x&lt;X&gt;_y&lt;Y&gt;", as listed by
	/// SaveItemIDFileNamesScript. With GenerateSaveIDArrayData set, each id is also collected
	/// into GenerateSaveIDArrayDataString for that list.
	/// </summary>
	public static string AssignMapSaveItemIdByPosition(string itemKind, int x, int y)
	{
		string sceneName = CurrentlyActiveLevelFileName;
		if (sceneName == null || sceneName == string.Empty)
		{
			sceneName = SceneIDScript._thisSceneFileName;
		}
		string mapSaveItemId = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(itemKind, "_"), sceneName), "_x"), x.ToString()), "_y"), y.ToString());
		if (GenerateSaveIDArrayData)
		{
			if (GenerateSaveIDArrayDataString == null)
			{
				GenerateSaveIDArrayDataString = string.Empty;
			}
			NextMapSaveItemIDCounter++;
			if (itemKind == "KeyP" || itemKind == "KeyR" || itemKind == "KeyG" || itemKind == "KeyB")
			{
				NextMapSaveItemIDKeys++;
			}
			GenerateSaveIDArrayDataString = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(GenerateSaveIDArrayDataString, "\""), mapSaveItemId), "\",\n");
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("MapSaveItemID ", NextMapSaveItemIDCounter), " : "), mapSaveItemId));
		}
		return mapSaveItemId;
	}

	/// <summary>
	/// Marks a map object (key, diamond, wall, block) as taken for the current profile; the
	/// object's own Start hides it while the value is not "True", and RevertMapSaveItems brings it
	/// back.
	/// </summary>
	public static void SetMapSaveItemCollected(string mapSaveItemId)
	{
		if (mapSaveItemId == null || mapSaveItemId == string.Empty)
		{
			return;
		}
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_"), mapSaveItemId));
		PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(CurrentProfileIndex, "_"), mapSaveItemId), "False");
	}

	// ------------------------------------------------------------------ level loading

	/// <summary>
	/// Loads a scene. tmpNewLevelEntry starts the scene at its level start (checkpoint 0); false
	/// continues at the checkpoint saved for the profile. tmpSaveCheckPoint writes that checkpoint
	/// to the profile now, so a continue lands in the scene being loaded.
	/// </summary>
	public static void LoadLevel(string levelFileName, bool tmpNewLevelEntry, bool tmpSaveCheckPoint)
	{
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("LoadLevel : ", levelFileName), " : "), tmpNewLevelEntry), " : "), tmpSaveCheckPoint));
		CurrentlyActiveLevelFileName = levelFileName;
		if (tmpNewLevelEntry)
		{
			ResetCurrentCheckPoint(levelFileName);
		}
		else
		{
			LoadCheckPoint(CurrentProfileIndex);
			if (CurrentCPOwnerSceneFileName != levelFileName)
			{
				ResetCurrentCheckPoint(levelFileName);
			}
		}
		if (tmpSaveCheckPoint)
		{
			SaveCheckPoint(CurrentProfileIndex);
			PlayerPrefs.Save();
		}
		Application.LoadLevel(levelFileName);
	}
}
