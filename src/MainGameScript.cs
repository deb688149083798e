/*
 * Holds game-wide state for one MonoBehaviour, mostly as public static fields that any script can
 * read or write through the type name without a reference to the component. Those statics cover
 * song names, screen-shake requests, checkpoint coordinates, save-ID counters, boss and cut-scene
 * flags and the battle-royal boss settings. Instance fields hold the Inspector-assigned audio
 * clips and prefabs, several of which have a static twin of the same name with an underscore added
 * or removed. The two battle-royal setters write their statics directly, and
 * InitLevelCompleteFlagDataArray sizes the level-complete array from the count loaded by
 * SaveItemIDFileNamesScript.
 */
using System;
using UnityEngine;

[Serializable]
public partial class MainGameScript : MonoBehaviour
{
	/// <summary>
	/// Static fields belong to the type, not to any instance, so their values are shared by every
	/// MainGameScript and are not reset when Unity loads another scene.
	/// </summary>
	public static string CurrentSongName;

	public static bool ResetGameSaveDataInProgress;

	public bool musicOnOff;

	public static bool HaabStartDelay;

	public static object returnIdolCutSceneInProgress;

	public static bool startHaabPlayerDelay;

	public static object firstCinemaCutSceneInProgress;

	public static bool ShakeScreenInProgress;

	public static int queShakeScreen;

	public Vector3 CameraOrigPos;

	public float screenShakeXoffset;

	public float screenShakeYoffset;

	public static bool levelCompleteStatueLoadCompleted;

	public static string _sndToPlay;

	public static string _songToPlay;

	public AudioClip SndRumble;

	public AudioClip SndCollectedItem;

	public AudioClip SndThrow;

	public AudioClip SndEnemyHit;

	public AudioClip SndPunch;

	public AudioClip SndBlockHit;

	public AudioClip SndBoneWallBreak;

	public AudioClip SndBombExplosion;

	public AudioClip SndPlayerDeath;

	public AudioClip SndFloorShake;

	public AudioClip SndEnemyDeath;

	public AudioClip SndItemPickup1;

	public AudioClip SndItemPickup2;

	public AudioClip SndItemPickup3;

	public AudioClip SndPlayerJump;

	public AudioClip SndTextType;

	public AudioClip SND_GemPickUp;

	public AudioClip SndCheckPoint;

	/// <summary>
	/// These clips are private and carry no SerializeField attribute, so Unity's Inspector neither
	/// shows nor saves them; they stay null unless code assigns them.
	/// </summary>
	private AudioClip SndConch;

	private AudioClip SndSecretFound;

	private AudioClip SndSignificantItemFound;

	private AudioClip SndWaterSplash;

	private AudioClip SndWaterDrip;

	private AudioClip SndFireLong;

	private AudioClip SndBlockAppearing;

	private AudioClip SndBadEvent;

	private AudioClip SndBatHit;

	private AudioClip SndDiamondCollect;

	private AudioClip SndfallingScreen;

	private AudioClip SndZombieHit;

	private AudioClip SndRatHit;

	private AudioClip SndGhostAppear;

	private AudioClip SndGhostHit;

	private AudioClip SndThunder;

	private AudioClip SndThunderSmall;

	private AudioClip SndSkeletonWake;

	private AudioClip SndArrowTrap;

	private AudioClip SndBossDoorOpen;

	private AudioClip SndPlayerDeathJing;

	private AudioClip SndCalendarReappear;

	private AudioClip SndCalendarCongrats;

	private AudioClip SndBirdFlap;

	private AudioClip SndBirdTweet1;

	private AudioClip SndBirdTweet2;

	private AudioClip SndIdolBossFistSmash;

	private AudioClip Snd_WalkIntoRoom;

	private AudioClip Snd_6SecRumble;

	private AudioClip Snd_GetYellowDiamond;

	private AudioClip Snd_Pause;

	private AudioClip Snd_SunBeam;

	private AudioClip Snd_Fuse;

	private AudioClip Snd_Stoned;

	private AudioClip Snd_GrowShrink;

	private AudioClip Snd_Grow;

	private AudioClip Snd_SnakeBite;

	private AudioClip Snd_ObsidianClank;

	private AudioClip Snd_BlueBlast;

	private AudioClip Snd_3SecRumble;

	private AudioClip Snd_SandWalk;

	public AudioClip SndBossHit;

	public AudioClip SndBossFinalHit;

	public AudioClip SndBossDeathMaskSpawn;

	public AudioClip SndWarpEffect;

	private AudioClip SndIdolBossScream;

	public static int currentBossID;

	public static bool startNewSong;

	public Vector3 OriginCameraPos;

	public GameObject LevelStartObject;

	public GameObject LevelStartTxt;

	public GameObject KeyGreen;

	/// <summary>
	/// Static copies such as _KeyGreen sit beside the Inspector fields; Awake fills them
	/// (MainGameScript.LevelLoop.cs).
	/// </summary>
	public static GameObject _KeyGreen;

	public GameObject KeyBlue;

	public static GameObject _KeyBlue;

	public GameObject KeyPurple;

	public static GameObject _KeyPurple;

	public GameObject KeyRed;

	public static GameObject _KeyRed;

	public GameObject GreenElixir;

	public static GameObject _GreenElixir;

	public GameObject Bomb;

	public static GameObject _Bomb;

	public static int gems;

	public static GameObject FloatingTextPrefab;

	public GameObject _floatingTextPrefab;

	/// <summary>
	/// The static BossLM slots are copied from the Inspector _BossLM slots in Awake.
	/// </summary>
	public static GameObject BossLM1;

	public static GameObject BossLM2;

	public static GameObject BossLM3;

	public static GameObject BossLM4;

	public static GameObject BossLM5;

	public GameObject _BossLM1;

	public GameObject _BossLM2;

	public GameObject _BossLM3;

	public GameObject _BossLM4;

	public GameObject _BossLM5;

	public GameObject BossDeathParticleObj;

	public static bool PlayerWonBossBattleInProgress;

	/// <summary>
	/// Instance twin of the static PlayerWonBossBattleInProgress flag; being a public instance
	/// field, it is the one the Inspector can show, while the static is not serialized.
	/// </summary>
	public bool _PlayerWonBossBattleInProgress;

	public static int PlayerWonBossBattleInProgressCounter;

	public static bool PlayerWarpToStatueRoomInProgress;

	public bool _PlayerWarpToStatueRoomInProgress;

	public static int PlayerWarpToStatueRoomInProgressCounter;

	public static tk2dSprite BossLmSegmentSpriteTexture;

	public static float i;

	public GameObject HaabIdol1;

	public static GameObject _HaabIdol1;

	public GameObject HaabIdol2;

	public static GameObject _HaabIdol2;

	public GameObject HaabIdol3;

	public static GameObject _HaabIdol3;

	public GameObject HaabIdol4;

	public static GameObject _HaabIdol4;

	public static string _CutSceneQue;

	public string CutSceneQue;

	private GameObject WarpEffect;

	public static GameObject _WarpEffect;

	public static int CurrentCPID;

	public static float CurrentCPPosX;

	public static float CurrentCPPosY;

	public static float CurrentCPCamPosX;

	public static float CurrentCPCamPosY;

	public static float CurrentCPPlayerXOffset;

	public static float CurrentCPPlayerYOffset;

	public static string CurrentCPOwnerSceneFileName;

	public static int CurrentProfileIndex;

	public static GameObject SavingNotificationObj;

	public static bool ShowSavingTxt;

	public static string CurrentlyActiveLevelFileName;

	public static int NextMapSaveItemIDCounter;

	public static int NextMapSaveItemIDKeys;

	public static bool GenerateSaveIDArrayData;

	public static string GenerateSaveIDArrayDataString;

	public string _GenerateSaveIDArrayDataString;

	/// <summary>
	/// Stays null until InitLevelCompleteFlagDataArray runs, so code that indexes it before then
	/// throws NullReferenceException.
	/// </summary>
	public static LevelCompleteFlag[] LevelCompleteFlagDataArray;

	public GameObject LargeLightningObj;

	public GameObject LargeLightningUpObj;

	public GameObject CutSceneKulkulcanStanding;

	public GameObject LargeCalendarAnimationObject;

	public GameObject MagicSparkle;

	/// <summary>
	/// The two setters below write these statics; because they are static, a value set for one
	/// scene is still there in the next.
	/// </summary>
	public static bool _battleRoyalForceBossFight;

	public static int _battleRoyalCurrntBossID;

	public static bool _battleRoyalCurrentBossJustDiedFlag;

	public GameObject BossNameBannerObj;

	public static GameObject bossNameBanner;

	public GameObject LightningObj;

	public GameObject haadDoorObj;

	public static float slowMotionRequest;

	public static bool isDemoBuild;

	public static bool isDebugBuild;

	public static GameObject haabStatueObj;

	public static bool levelCompleteSeqInProgress;

	public static float wind;

	public static bool mainGameStartedComplete;

	/// <summary>
	/// Unity creates MonoBehaviour instances itself and may run this constructor during
	/// deserialization, so start-up work belongs in Unity callbacks rather than here.
	/// </summary>
	public MainGameScript()
	{
	}

	/// <summary>
	/// Stores the flag and logs every call through Debug.Log, so each change shows in the Unity
	/// console with its new value, for example "SetBattleRoyalForceBossFight : True".
	/// </summary>
	public static void SetBattleRoyalForceBossFight(bool tmp)
	{
		_battleRoyalForceBossFight = tmp;
		Debug.Log("SetBattleRoyalForceBossFight : " + tmp);
	}

	/// <summary>
	/// Stores the boss ID as given, with no range check and no log, unlike
	/// SetBattleRoyalForceBossFight.
	/// </summary>
	public static void SetBattleRoyalCurrentBossID(int tmp)
	{
		_battleRoyalCurrntBossID = tmp;
	}

	/// <summary>
	/// Must load first: the new array takes its length from
	/// SaveItemIDFileNamesScript.LevelCompleteFlagDataArray, so calling this before the load would
	/// size it from whatever that array held before.
	/// </summary>
	public static void InitLevelCompleteFlagDataArray()
	{
		// If the loaded array is null, the cast below gives null and reading Length throws
		// NullReferenceException, so nothing is assigned to LevelCompleteFlagDataArray.
		SaveItemIDFileNamesScript.LoadLevelCompleteFlagArray();
		// The array is only sized from the loaded count, so every element starts as the default
		// value of LevelCompleteFlag; LoadLevelCompleteFlagsFromPlayerPrefs fills it, and an empty
		// loaded array gives a zero-length one.
		LevelCompleteFlagDataArray = new LevelCompleteFlag[((Array)SaveItemIDFileNamesScript.LevelCompleteFlagDataArray).Length];
	}
}
