/*
 * A Unity component that resets the player's state when a scene starts and then hands control to
 * the player in stages. Start runs as a coroutine in three phases. First it clears flags, caches
 * prefabs and tagged scene objects, and builds the inventory arrays with control switched off.
 * After 1.25 seconds it reloads saved boss status and inventory, redraws the HUD and sub menu, and
 * may spawn the helper bird. After 3 more seconds it turns the motor and control back on. Many
 * statics mirror instance fields so that other scripts can read player state through the class
 * without a reference.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class PlayerScript : MonoBehaviour
{
	public DummyWiiUGameController ControllerInput;
	public DummyWiiUGamePadButton WiiUGamePadButton;
	public static bool didJustJump;
	public static int didJustJumpCounter;
	/// <summary>
	/// Start sets this true only when no Haab start delay, idol-return cutscene or first cinema
	/// cutscene is running; Start never sets it back to false.
	/// </summary>
	public static bool AllowChrControllerInput;
	/// <summary>
	/// Start sets this false at the beginning and true only after the final 3 second wait, together
	/// with lvlStartAllowPlayerMovement.
	/// </summary>
	public static bool AllowPlayerControl;
	public static bool PlayerWalkingIntoBossRoom;
	public bool CPUmoving;
	public int mainCounter;
	public int tmpDialogueID;
	public static InControlMapper inControlMapper;
	public MainGameScript mainGameLoop;
	public tk2dSpriteAnimator anim;
	public static float PlayerXOffset;
	public static float PlayerYOffset;
	public int health;
	/// <summary>
	/// Static float copy of the int health, so other scripts can read health without a reference to
	/// this component.
	/// </summary>
	public static float _health;
	public bool _isPoisoned;
	public static bool isPoisoned;
	public static bool isInvincible;
	public bool _isInvincible;
	public int invincibilityCounter;
	public Transform Cam;
	public Transform PlayerTransform;
	bool walking;
	public Transform PlayerSprite;
	public static tk2dSprite PlayerTk2dSprite;
	public Transform boomerang;
	public Transform PlayerLandSmokeCubeParticle;
	public GameObject ExplodingBombWeapon;
	public GameObject ConchWarpParticleObj;
	public static GameObject ItemReceivedOverHeadPrefab;
	public static GameObject WaterSplashParticle;
	public GameObject _WaterSplashParticle;
	public static GameObject WaterBubble;
	public GameObject _WaterBubble;
	public int InWaterLifeCounter;
	public static bool playerBubbleReady;
	public tk2dSprite _HUDWeaponSpriteTexture;
	public static tk2dSprite HUDWeaponSpriteTexture;
	public tk2dSprite _HUDItemSpriteTexture;
	public static tk2dSprite HUDItemSpriteTexture;
	public GameObject HUDItemSprite;
	public static tk2dSprite SubMenuFaceSpriteTexture;
	public Vector3 SubMenuFaceSpriteOrigPos;
	public Vector3 SubMenuFaceSpriteOrigScale;
	public static bool _isDead;
	public static bool _isTouchingClimable;
	public static bool _isClimbing;
	public static float _climableItemXCenter;
	public static float _climableItemYMax;
	public static bool _hasItemIdol;
	public static bool _hasItemEmerald;
	public static bool _isJumping;
	public static bool _isWhipping;
	public static bool _isSpearing;
	public static bool _isPlayingArcade;
	public static bool _isCatchingBoomerang;
	public static bool _isReceivingPowerUp;
	public static int VineTouchCount;
	public static string _itemCollected;
	public int YellowDiamondCount;
	public static int _yellowDiamondCount;
	public int BlueDiamondCount;
	public static int _blueDiamondCount;
	public int NecklaceCount;
	public static int _necklaceCount;
	public float tileMapBoundsX;
	public ChrState player;
	public int i;
	public CharacterMotor chrMotor;
	public static CharacterMotor _chrMotor;
	public CharacterController chrController;
	public static int playerSpeed;
	public static bool _isInSand;
	public static int inSandCounter;
	public static bool _isInWater;
	public static bool subMenuVisible;
	public static bool relicDescScreenVisible;
	public int _currentSubMenuItem;
	public static int currentSubMenuItem;
	public subMenuSelectType currSubMenuSelectType;
	/// <summary>
	/// Inventory slots are indexed 1 to 15; the arrays have 16 entries so these indexes can be used
	/// directly.
	/// </summary>
	public int[] _subMenuInventory;
	public static int[] subMenuInventory;
	public GameObject[] _subMenuInventorySlot;
	public static GameObject[] subMenuInventorySlot;
	/// <summary>
	/// Ten entries; Start clears indexes 1 to 9 and never touches index 0, which keeps its default
	/// of false.
	/// </summary>
	public static bool[] bossDefeated;
	public static bool _isGrounded;
	public static bool _isDucking;
	public static bool _isTired;
	public static int PurpleKeyCount;
	public static int RedKeyCount;
	public static int BlueKeyCount;
	public static int GreenKeyCount;
	public static int GoldKeyCount;
	public static int SilverKeyCount;
	public bool subMenuDiscardItemMode;
	public bool CameraMoveInProgress;
	public static bool _CameraMoveInProgress;
	public bool PlayerCameraMoveInProgress;
	public static bool _PlayerCameraMoveInProgress;
	/// <summary>
	/// SubMenuItem1 to SubMenuItem15 are copied into inventory slot indexes 1 to 15 in Start.
	/// </summary>
	public GameObject SubMenuItem1;
	public GameObject SubMenuItem2;
	public GameObject SubMenuItem3;
	public GameObject SubMenuItem4;
	public GameObject SubMenuItem5;
	public GameObject SubMenuItem6;
	public GameObject SubMenuItem7;
	public GameObject SubMenuItem8;
	public GameObject SubMenuItem9;
	public GameObject SubMenuItem10;
	public GameObject SubMenuItem11;
	public GameObject SubMenuItem12;
	public GameObject SubMenuItem13;
	public GameObject SubMenuItem14;
	public GameObject SubMenuItem15;
	/// <summary>
	/// Defaults set in Start are weapon 2 in slot 11 and item 10 in slot 1, and the HUD sprites are
	/// first set to ids 2 and 10 to match.
	/// </summary>
	public static int CurrentWeaponId;
	public static int CurrentItemId;
	public GameObject SubMenuActiveWeaponIcon;
	public GameObject SubMenuActiveItemIcon;
	public static int CurrentWeaponSlotId;
	public static int _currentItemSlotId;
	public int CurrentItemSlotId;
	public bool cutSceneInProgress;
	public static bool _cutSceneInProgress;
	public static CharacterController ccToggle;
	public static bool hasObsidianUpgrade;
	public static bool hasObsidianFireRingUpgrade;
	public static bool hasStoneEye;
	public static bool hasConch;
	public static bool hasBoomerang;
	public static bool hasSilverKey;
	public static bool hasKaakTablet;
	public static bool hasLuckyCoin;
	public static bool hasSpear;
	public static bool hasMaskUpgrade;
	public static bool hasReviveUpgrade;
	public static bool hasAttackUpgrade;
	public static bool hasBird;
	public static bool hasAirTank;
	public static bool hasSunScreen;
	public static bool hasKKey;
	public static bool hasHeart4;
	public static bool hasHeart5;
	public static bool hasHeart6;
	public static bool eventLavaLowered;
	public static bool eventCalendarNowBroken;
	public static bool eventWelcome;
	public static bool eventShowAppearingBlocks;
	public static bool eventNewGameHaabEvent;
	public static bool eventBirdGotRelic;
	public static GameObject PauseMenuObj;
	public static bool gamePaused;
	public static int _PlayerDirection;
	public static GameObject WhipParticle;
	public static GameObject _keyUnlockSprite;
	public GameObject PlayerFireRingShotPrefab;
	public int playerWalkingIntoBossRoomCounter;
	public GameObject SpearThrowPrefab;
	public static bool playerSetupComplete;
	public static bool ReDrawHudWeaponAndItemIconsQue;
	public static bool subMenuAnimInProgress;
	public bool stickyFloorFixIsRunning;
	public int allStickyFloorFixCounter;
	public GameObject playerSurroundingCollider;
	public static GameObject helperBirdObj;
	public static bool _isInstantDeath;
	public static bool _helperBirdLifeRefillInProgress;
	public static int _helperBirdLifeRefillPotionType;
	public static bool _startReviveInProgress;
	public static bool _startReviveAnim;
	/// <summary>
	/// Only FPSupdateInterval gets a value here, 0.5 from the constructor; the other FPS fields
	/// keep their defaults.
	/// </summary>
	public float FPSupdateInterval;
	float FPSaccum;
	int FPSframes;
	float FPStimeleft;
	public float waterEndTime;
	public int waterResetLimit;
	public int waterTextDelay;
	public static bool okToUpdateBird;
	GameObject sunGodPrefab;
	public static bool justOutOfWater;
	public static bool turnToStone;
	public int turnToStoneCounter;
	public static bool isSunGodDeathAnim;
	public bool forceLeft;
	public bool forceRight;
	public static bool isTouchingPlatform;
	public GameObject whitePoof;
	public int attackStuckCounter;
	public bool lvlStartAllowPlayerMovement;
	public static GameObject ControlType;
	public static bool bossDefeatedPlayerInv;
	public static int BatKillCount;
	public static int GhostKillCount;
	public static int SnakeKillCount;
	/// <summary>
	/// These button and key mappings are filled in when Start calls LoadPPCMappings, near the end
	/// of its second phase.
	/// </summary>
	public static string PPCMap_A;
	public static string PPCMap_B;
	public static string PPCMap_X;
	public static string PPCMap_Y;
	public static string PPCMap_KB_Attack;
	public static string PPCMap_KB_Jump;
	public static string PPCMap_KB_Item;
	public static string PPCMap_KB_WPNSelect;
	public static string PPCMap_KB_ItemSelect;
	public static KeyCode PPCMap_KB_Attack_KeyCode;
	public static KeyCode PPCMap_KB_Jump_KeyCode;
	public static KeyCode PPCMap_KB_Item_KeyCode;
	public static KeyCode PPCMap_KB_WPNSelect_KeyCode;
	public static KeyCode PPCMap_KB_ItemSelect_KeyCode;
	public static bool forceClosedSubMenu;
	public int stuckCounter;
	public float TargetX;
	public float TargetY;
	public float CamMoveSpeed;
	public int MoveCameraCounter;
	public int MoveCameraCounterMax;
	public int NextRoomDirection;
	public float PlayerNudgeTargetX;
	public float PlayerNudgeTargetY;
	public float PlayerCamMoveSpeed;

	/// <summary>
	/// Unity runs the constructor before Start, so player already exists when Start writes its
	/// fields. Start sets CamMoveSpeed to 7 again anyway.
	/// </summary>
	public PlayerScript()
	{
		FPSupdateInterval = 0.5f;
		CamMoveSpeed = 7.0f;
		player = new ChrState();
	}

	/// <summary>
	/// Static accessor so other scripts can ask whether the whip attack is active.
	/// </summary>
	public static bool IsPlayerWhipping()
	{
		return _isWhipping;
	}
	public static bool IsPlayerSpearing()
	{
		return _isSpearing;
	}
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so each yield hands control back to the
	/// engine. The steps after a wait run in a later frame, after other objects have started.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		TargetX = 0f;
		TargetY = 0f;
		CamMoveSpeed = 7.0f;
		MoveCameraCounter = 0;
		MoveCameraCounterMax = 0;
		NextRoomDirection = 1;
		PlayerNudgeTargetX = 0f;
		PlayerNudgeTargetY = 0f;
		PlayerCamMoveSpeed = 7;
		stuckCounter = 0;
		bossDefeatedPlayerInv = false;
		lvlStartAllowPlayerMovement = false;
		isSunGodDeathAnim = false;
		attackStuckCounter = 0;
		BatKillCount = 0;
		GhostKillCount = 0;
		SnakeKillCount = 0;
		forceLeft = false;
		forceRight = false;
		isTouchingPlatform = false;
		Debug.Log("PlayerScript.Start()");
		justOutOfWater = false;
		_helperBirdLifeRefillPotionType = 0;
		_startReviveInProgress = false;
		_startReviveAnim = false;
		_helperBirdLifeRefillInProgress = false;
		_isInstantDeath = false;
		stickyFloorFixIsRunning = false;
		allStickyFloorFixCounter = 0;
		_isPlayingArcade = false;
		subMenuAnimInProgress = false;
		// Start sets this false here and true only after the first wait, once inventory and HUD
		// are rebuilt, so anything that checks it knows setup is finished.
		playerSetupComplete = false;
		playerWalkingIntoBossRoomCounter = 0;
		hasObsidianUpgrade = false;
		hasObsidianFireRingUpgrade = false;
		hasStoneEye = false;
		hasSilverKey = false;
		hasKaakTablet = false;
		hasMaskUpgrade = false;
		hasLuckyCoin = false;
		hasAirTank = false;
		hasSunScreen = false;
		hasKKey = false;
		turnToStone = false;
		turnToStoneCounter = 0;
		// Needs an object tagged PlayerController in the scene. Without one, GetComponent is
		// called on null, this line throws, and the rest of Start never runs.
		ccToggle = ((CharacterController)(GameObject.FindGameObjectWithTag("PlayerController").GetComponent(typeof(CharacterController))));
		// Resources.Load returns null when no asset with that name exists under a Resources
		// folder. The loaded prefabs are cached in statics for other code to instantiate.
		PauseMenuObj = ((GameObject)(Resources.Load("PauseMenu", typeof(GameObject))));
		gamePaused = false;
		WhipParticle = ((GameObject)(Resources.Load("WhipParticles", typeof(GameObject))));
		_keyUnlockSprite = ((GameObject)(Resources.Load("KeyUnlockSprite", typeof(GameObject))));
		PlayerFireRingShotPrefab = ((GameObject)(Resources.Load("PlayerFireRingShotPrefab", typeof(GameObject))));
		helperBirdObj = ((GameObject)(Resources.Load("HelperBirdInGamePrefab", typeof(GameObject))));
		sunGodPrefab = ((GameObject)(Resources.Load("SunGodPrefab", typeof(GameObject))));
		whitePoof = ((GameObject)(Resources.Load("WhitePoofPrefab", typeof(GameObject))));
		cutSceneInProgress = false;
		_cutSceneInProgress = false;
		// Copies the prefabs assigned in the inspector into statics so static code can reach them.
		WaterSplashParticle = _WaterSplashParticle;
		WaterBubble = _WaterBubble;
		InWaterLifeCounter = 0;
		didJustJumpCounter = 0;
		didJustJump = false;
		_isInSand = false;
		_isInWater = false;
		inSandCounter = 0;
		_isCatchingBoomerang = false;
		_isReceivingPowerUp = false;
		playerBubbleReady = true;
		// Defaults used until LoadInventory runs; CurrentItemId is overwritten from inventory slot
		// 1 further down.
		CurrentWeaponId = 2;
		CurrentWeaponSlotId = 11;
		CurrentItemId = 10;
		CurrentItemSlotId = 1;
		CameraMoveInProgress = false;
		PlayerCameraMoveInProgress = false;
		_currentItemSlotId = CurrentItemSlotId;
		// Only these four key counts are zeroed here; GoldKeyCount and SilverKeyCount keep
		// whatever static values they already had.
		PurpleKeyCount = 0;
		RedKeyCount = 0;
		BlueKeyCount = 0;
		GreenKeyCount = 0;
		subMenuDiscardItemMode = false;
		AllowPlayerControl = false;
		PlayerWalkingIntoBossRoom = false;
		HUDWeaponSpriteTexture = _HUDWeaponSpriteTexture;
		HUDItemSpriteTexture = _HUDItemSpriteTexture;
		// Copied before _currentSubMenuItem is set to 11 below, so the static first gets the
		// inspector value; both are set to 0 later in Start.
		currentSubMenuItem = _currentSubMenuItem;
		inControlMapper = new InControlMapper();
		// Health starts at 1 and is copied into the static _health; ShowHudRelics fills it to the
		// hearts owned, and ChangePlayerHealth keeps both fields in step.
		health = 1;
		_health = health;
		isPoisoned = false;
		_isPoisoned = false;
		isInvincible = false;
		_isInvincible = false;
		invincibilityCounter = 0;
		VineTouchCount = 0;
		// This speed of 7 is passed to CharacterMotorMovement.maxSidewaysSpeed below.
		playerSpeed = 7;
		// player is the ChrState made in the constructor; these writes reset the shared character
		// state to idle, alive and not attacking.
		player.@direction = 2;
		player.attackCounter = 0;
		player.isAttacking = false;
		player.isClimbing = false;
		player.isTouchingClimable = false;
		player.isJumping = false;
		player.isDead = false;
		_isDead = false;
		// Number of seconds added to Time.time to get waterEndTime.
		waterResetLimit = 16;
		// Time.time is read at setup; SetWater starts the 16 seconds again when the player enters
		// water.
		waterEndTime = Time.time + waterResetLimit;
		waterTextDelay = 0;
		_subMenuInventorySlot = new GameObject[16];
		subMenuInventorySlot = new GameObject[16];
		bossDefeated = new bool[10];
		// Called here and again after the first wait, once indexes 1 to 9 have been cleared.
		MainGameScript.LoadBossDefeatedStatus();
		_subMenuInventorySlot[1] = SubMenuItem1;
		_subMenuInventorySlot[2] = SubMenuItem2;
		_subMenuInventorySlot[3] = SubMenuItem3;
		_subMenuInventorySlot[4] = SubMenuItem4;
		_subMenuInventorySlot[5] = SubMenuItem5;
		_subMenuInventorySlot[6] = SubMenuItem6;
		_subMenuInventorySlot[7] = SubMenuItem7;
		_subMenuInventorySlot[8] = SubMenuItem8;
		_subMenuInventorySlot[9] = SubMenuItem9;
		_subMenuInventorySlot[10] = SubMenuItem10;
		_subMenuInventorySlot[11] = SubMenuItem11;
		_subMenuInventorySlot[12] = SubMenuItem12;
		_subMenuInventorySlot[13] = SubMenuItem13;
		_subMenuInventorySlot[14] = SubMenuItem14;
		_subMenuInventorySlot[15] = SubMenuItem15;
		// From here both names refer to the same array, so the array made for the static a few
		// lines up is dropped.
		subMenuInventorySlot = _subMenuInventorySlot;
		_currentSubMenuItem = 11;
		// The writes to indexes 0 to 2 of the static go to a fresh array that is replaced once
		// ClearInventory has run. After that, both names share _subMenuInventory.
		_subMenuInventory = new int[16];
		subMenuInventory = new int[16];
		subMenuInventory[0] = 0;
		subMenuInventory[1] = 0;
		subMenuInventory[2] = 0;
		_subMenuInventory[0] = 0;
		ClearInventory();
		subMenuInventory = _subMenuInventory;
		player.isIdle = true;
		player.isDucking = false;
		chrMotor = ((CharacterMotor)(GameObject.FindGameObjectWithTag("PlayerController").GetComponent(typeof(CharacterMotor))));
		// Both fields get the CharacterMotor of the same tagged object. It stays disabled until
		// the end of Start, when it is turned on through _chrMotor.
		_chrMotor = ((CharacterMotor)(GameObject.FindGameObjectWithTag("PlayerController").GetComponent(typeof(CharacterMotor))));
		chrController = ((CharacterController)(GameObject.FindGameObjectWithTag("PlayerController").GetComponent(typeof(CharacterController))));
		chrMotor.enabled = false;
		_chrMotor.enabled = false;
		ItemReceivedOverHeadPrefab = GameObject.FindGameObjectWithTag("ItemReceivedOverHeadPrefab");
		CharacterMotorMovement.maxSidewaysSpeed = playerSpeed;
		// The static and instance fields both get the component of the HUDWeaponSprite-tagged
		// object; sprite id 2 matches the default CurrentWeaponId.
		_HUDWeaponSpriteTexture = ((tk2dSprite)(GameObject.FindGameObjectWithTag("HUDWeaponSprite").GetComponent(typeof(tk2dSprite))));
		HUDWeaponSpriteTexture = ((tk2dSprite)(GameObject.FindGameObjectWithTag("HUDWeaponSprite").GetComponent(typeof(tk2dSprite))));
		_HUDWeaponSpriteTexture.SetSprite(2);
		_HUDItemSpriteTexture = ((tk2dSprite)(HUDItemSprite.GetComponent(typeof(tk2dSprite))));
		HUDItemSpriteTexture = ((tk2dSprite)(HUDItemSprite.GetComponent(typeof(tk2dSprite))));
		_HUDItemSpriteTexture.SetSprite(10);
		// StartCoroutine runs the redraw until its first yield right away, and the rest continues
		// on later frames while Start goes on.
		StartCoroutine(ReDrawSubMenuInventory());
		((BoxCollider)(PlayerSprite.GetComponent(typeof(BoxCollider)))).size = new Vector3(2.05f, 3.05f, 1);
		PlayerXOffset = 0f;
		PlayerYOffset = 0f;
		// Read after ClearInventory, so this replaces the default item 10 with whatever slot 1 now
		// holds.
		CurrentItemId = _subMenuInventory[1];
		chrMotor.enabled = false;
		subMenuVisible = false;
		relicDescScreenVisible = false;
		MainGameScript.EnableDialogueScreenItems(false);
		chrMotor.enabled = false;
		// Turning off the motor and its static canControl together keeps input from moving the
		// player during setup.
		CharacterMotor.canControl = false;
		PlayerTk2dSprite = ((tk2dSprite)(GetComponent(typeof(tk2dSprite))));
		// The face frame's starting position and scale are saved, so code that moves or scales it
		// has values to return to.
		SubMenuFaceSpriteOrigPos = GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.localPosition;
		SubMenuFaceSpriteOrigScale = GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform.localScale;
		// This wait gives other scene objects time to start before movement is toggled and saved
		// boss status is loaded again.
		yield return new WaitForSeconds(1.25f);
		// The StatueRoom scene is skipped on both sides of the wait, so this toggle only ever runs
		// in pairs: movement is turned off here and back on after the redraw. Control itself only
		// comes back once lvlStartAllowPlayerMovement is set after the final wait.
		if( (SceneIDScript.GetSceneFileName() != "StatueRoom") ) SetPlayerMovement(false);
		// Clears bosses 1 to 9 first so the reload below only marks those the save data lists.
		bossDefeated[1] = false;
		bossDefeated[2] = false;
		bossDefeated[3] = false;
		bossDefeated[4] = false;
		bossDefeated[5] = false;
		bossDefeated[6] = false;
		bossDefeated[7] = false;
		bossDefeated[8] = false;
		bossDefeated[9] = false;
		MainGameScript.LoadBossDefeatedStatus();
		LoadInventory();
		// This is read again after the wait, once the profile's inventory is loaded, so slot 1 now
		// holds the saved item.
		CurrentItemId = _subMenuInventory[1];
		ControlType = GameObject.FindGameObjectWithTag("ControlTypeObj");
		StartCoroutine(ReDrawSubMenuInventory());
		ReDrawHudWeaponAndItemIcons();
		if( (SceneIDScript.GetSceneFileName() != "StatueRoom") ) SetPlayerMovement(true);
		// Makes the motor do its movement in fixed update rather than once per frame.
		CharacterMotor.useFixedUpdate = true;
		Vector3 b;
		Vector3 r;
		Vector3 x;
		Vector3 z;
		// The bezels are moved relative to where they are: left +0.5 and right -0.5 in x, top
		// -0.25 and bottom +0.15 in y. For example, a left bezel at x = -10 ends at -9.5, and each
		// run of Start moves them again.
		b = GameObject.FindGameObjectWithTag("LeftBezel").transform.localPosition;
		b.x = GameObject.FindGameObjectWithTag("LeftBezel").transform.localPosition.x + .5f;
		GameObject.FindGameObjectWithTag("LeftBezel").transform.localPosition = b;
		r = GameObject.FindGameObjectWithTag("RightBezel").transform.localPosition;
		r.x = GameObject.FindGameObjectWithTag("RightBezel").transform.localPosition.x - .5f;
		GameObject.FindGameObjectWithTag("RightBezel").transform.localPosition = r;
		x = GameObject.FindGameObjectWithTag("TopBezel").transform.localPosition;
		x.y = GameObject.FindGameObjectWithTag("TopBezel").transform.localPosition.y - .25f;
		GameObject.FindGameObjectWithTag("TopBezel").transform.localPosition = x;
		z = GameObject.FindGameObjectWithTag("BottomBezel").transform.localPosition;
		z.y = GameObject.FindGameObjectWithTag("BottomBezel").transform.localPosition.y + .15f;
		GameObject.FindGameObjectWithTag("BottomBezel").transform.localPosition = z;
		this.ShowHudRelics();
		this.LoadEvents();
		// The two cutscene flags are converted to bool with the Boo runtime before testing. Input
		// is allowed only when all three conditions are false.
		if( (!MainGameScript.HaabStartDelay && !Boo.Lang.Runtime.RuntimeServices.ToBool(MainGameScript.returnIdolCutSceneInProgress) && !Boo.Lang.Runtime.RuntimeServices.ToBool(MainGameScript.firstCinemaCutSceneInProgress)) ) AllowChrControllerInput = true;
		// Selection is reset to 0 in both fields, moved one step right through SelectSubMenuItem,
		// then set to item type at location 0.
		this._currentSubMenuItem = 0;
		currentSubMenuItem = 0;
		this.SelectSubMenuItem(subMenuMovement.Right);
		currSubMenuSelectType = subMenuSelectType.Item;
		this.SetSubMenuSelectionLocation(0);
		// Both the active item icon and the selector are placed on the SubMenuItem1 object, which
		// matches item slot 1 being the current item.
		SubMenuActiveItemIcon.transform.position = GameObject.FindGameObjectWithTag("SubMenuItem1").transform.position;
		GameObject.FindGameObjectWithTag("SubMenuItemSelector").transform.position = SubMenuActiveItemIcon.transform.position;
		ReDrawHudWeaponAndItemIconsQue = false;
		// Set only after HUD, inventory and events are loaded, so code waiting for this flag sees
		// a fully built player.
		playerSetupComplete = true;
		Debug.Log((((("Helper Bird Load state for profile ") + MainGameScript.CurrentProfileIndex.ToString()) + (" = ")) + (PlayerPrefs.GetString((MainGameScript.CurrentProfileIndex) + ("_hasHelperBird"))).ToString()));
		// The preference key is the profile index followed by _hasHelperBird, for example
		// 2_hasHelperBird for profile 2. The bird spawns only when the stored string is exactly
		// True, at the player sprite's x and y with z set to 0.
		if( (PlayerPrefs.GetString((MainGameScript.CurrentProfileIndex) + ("_hasHelperBird")) == ("True")) ) UnityEngine.Object.Instantiate(helperBirdObj, new Vector3(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x, GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y, (0)), Quaternion.identity);
		LoadPPCMappings();
		((TextMesh)(GameObject.FindGameObjectWithTag("SubMenuButtonUsageTxt").GetComponent(typeof(TextMesh)))).text = (ControlType.GetComponent<ControllerTypeScript>()).GetTxt(cButton.Select) + (" RELICS    ") + (ControlType.GetComponent<ControllerTypeScript>()).GetTxt(cButton.Start) + (" EXIT    ") + (ControlType.GetComponent<ControllerTypeScript>()).GetTxt(cButton.LB) + ("/") + (ControlType.GetComponent<ControllerTypeScript>()).GetTxt(cButton.RB) + (" WEAPON SELECT");
		((TextMesh)(GameObject.FindGameObjectWithTag("RelicsScrnButtonUsageText").GetComponent(typeof(TextMesh)))).text = (ControlType.GetComponent<ControllerTypeScript>()).GetTxt(cButton.Select) + (" / ") + (ControlType.GetComponent<ControllerTypeScript>()).GetTxt(cButton.A) + (" TO GO BACK");
		// Both text objects are scaled to 0.2 on every axis.
		GameObject.FindGameObjectWithTag("SubMenuButtonUsageTxt").transform.localScale = new Vector3(.2f, .2f, .2f);
		GameObject.FindGameObjectWithTag("SubMenuItemText").transform.localScale = new Vector3(.2f, .2f, .2f);
		// During this final wait the scene is fully set up, but player control and the motor are
		// still off.
		yield return new WaitForSeconds(3);
		lvlStartAllowPlayerMovement = true;
		AllowPlayerControl = true;
		_chrMotor.enabled = true;
		// Runs last, once the player can move.
		Steam_Events.StartUp();
	}
}
