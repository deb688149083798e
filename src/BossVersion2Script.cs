/*
 * Runs one boss fight as a state machine keyed by the static string BossState, which moves from
 * "Wait" to "FillPowerMeter", then "Live", then "Dead". Start resets the fight fields. Each Update
 * pins the sprite to BossObj, stops if the game is paused or dialogue is running, and then acts on
 * the current state. In "Live" it steers the boss toward the player and, for bossType 3 and 5,
 * picks an attack from the health band and starts its coroutine; each attack coroutine clears
 * AttackType and restores AllowAttack when it ends. OnTriggerEnter lowers the shared static
 * health, and UpdateBossHealth switches the state to "Dead" at zero or below.
 */
using UnityEngine;

[System.Serializable]
public class BossVersion2Script : MonoBehaviour
{
	/// <summary>
	/// Fetched from BossObj in Start; UserInputBossCheck writes its inputMoveDirection and
	/// inputJump to make the boss jump.
	/// </summary>
	private BossCharacterMotor BossMotor;
	public GameObject bossWallObj;
	/// <summary>
	/// Set in Start from this transform. ShotMaizeWallTidleWave moves the boss back to this X and
	/// spawns its wave relative to bossOrigYCord.
	/// </summary>
	public float bossOrigXCord;
	public float bossOrigYCord;
	/// <summary>
	/// Set to -26 and 5 in Start only for bossType 3; DisappearReappear picks a random X between
	/// these bounds.
	/// </summary>
	public float bossXCordMinRange;
	public float bossXCordMaxRange;
	/// <summary>
	/// True while a teleport or warp coroutine runs. It blocks all "Live" logic and
	/// UserInputBossCheck, and Update uses it to cut a corn throw short.
	/// </summary>
	public bool DisappearReappearInProgress;
	/// <summary>
	/// Raised by one per accepted hit in OnTriggerEnter. When it reaches 2 or more for bossType 3,
	/// ManageBossAnimation resets it to 0 after the hurt clip and starts DisappearReappear.
	/// </summary>
	public int DisappearHitCounter;
	public bool ThrowCornInProgress;
	[System.NonSerialized]
	public static int _bossType;
	/// <summary>
	/// Picks the clip names (types 1, 2, 3, 5, 6) and the attack logic (3 and 5); type 8 skips the
	/// life meter drawing.
	/// </summary>
	public int bossType = new int();
	public int ThisBossCalId = new int();
	/// <summary>
	/// Written into BossObj's z position on every frame.
	/// </summary>
	public float Zoffset = new float();
	public bool isAttacking;
	public bool isGrounded;
	public bool isHurt;
	/// <summary>
	/// While true, ManageBossAnimation keeps animState instead of deriving it from the Command
	/// flags; JumpShakeAttack sets it.
	/// </summary>
	public bool AnimOverRide;
	public GameObject BossStartBattleCollider;
	public GameObject BossDeathParticleObj;
	public GameObject MagicSparkle;
	public GameObject StingerObj;
	public GameObject PoofPrefab;
	public GameObject TauntWhiteFireWallObj;
	/// <summary>
	/// Loop counter shared at class level and used by ShootLightningBall; the other coroutines
	/// declare their own local i.
	/// </summary>
	public int i = new int();
	/// <summary>
	/// Stays 0 until the death sequence starts, which sets it to 2. Update only starts
	/// UpdateBossDeathSeq while it is 1 or less, and SummonJellyFish spawns nothing unless it is 0.
	/// </summary>
	public int DeadCounter = new int();
	public int AttackCounter = new int();
	/// <summary>
	/// Intent flags. UserInputBossCheck turns the run and jump flags into motion, and
	/// ManageBossAnimation turns all of them into a clip choice.
	/// </summary>
	public bool CommandJump;
	public bool CommandRunLeft;
	public bool CommandRunRight;
	public bool CommandTaunt;
	public bool CommandIdle;
	/// <summary>
	/// Counts consecutive active frames the controller reports not grounded, and drops back to 0 on
	/// the first grounded frame.
	/// </summary>
	public int isNotGroundedCounter = new int();
	[System.NonSerialized]
	public static int health;
	public GameObject beePrefab;
	[System.NonSerialized]
	public static string BossState;
	/// <summary>
	/// Attack currently running, with 0 meaning none; AttackTypeQue holds an attack that has been
	/// chosen but not yet launched.
	/// </summary>
	public int AttackType = new int();
	public GameObject BossObj;
	public GameObject BossLeftCollider;
	[System.NonSerialized]
	public static bool BossLeftColliderHit;
	[System.NonSerialized]
	public static bool BossRightColliderHit;
	public bool _BossLeftColliderHit;
	public bool _BossRightColliderHit;
	/// <summary>
	/// Guard that keeps BossMove from nesting a second Move call while one is in progress.
	/// </summary>
	public bool moving;
	/// <summary>
	/// Both found by the "BossController" tag; chrController supplies isGrounded and does the
	/// horizontal moves.
	/// </summary>
	public CharacterMotor chrMotor;
	public CharacterController chrController;
	public tk2dSpriteAnimator BossAnim;
	public string tmpAnimState;
	public string animState;
	/// <summary>
	/// Counts how many FillPowerMeter coroutines have started. Update starts one on every frame in
	/// that state, and only the first one, at count 1, runs the body; Start is the only place that
	/// resets it.
	/// </summary>
	public int isFillLifeMeterRunning = new int();
	public int tmpX = new int();
	public int tmpY = new int();
	public GameObject ClawEffectObj;
	public GameObject FireballObj;
	public GameObject LightningBallObj;
	public GameObject CalendarPiece;
	public GameObject MaizeWallTidleWave;
	/// <summary>
	/// 0 means the boss is at or to the right of the player and runs left; 1 means it runs right.
	/// It also picks the spawn side for waves and hammer effects.
	/// </summary>
	public int CurrentDirection = new int();
	/// <summary>
	/// Last frame's direction; a mismatch with CurrentDirection stuns the boss for 0.5 s.
	/// </summary>
	public int PreviousDirection = new int();
	public bool isStunned;
	public int LastAttackType = new int();
	public int AttackTypeQue = new int();
	/// <summary>
	/// Gates new attack picks and also the playing of the Idle clip.
	/// </summary>
	public bool AllowAttack;
	public bool AllowBossMovement;
	public GameObject Lightning;
	/// <summary>
	/// Frame counters for bossType 5 health bands. A zero in the Phase2 or Phase3 counter triggers
	/// the warp only on the first frame spent in that band.
	/// </summary>
	public int BossLifePhase1Counter = new int();
	public int BossLifePhase2Counter = new int();
	public int BossLifePhase3Counter = new int();
	public GameObject ChaacBossCollapsibleFloorObj;
	public GameObject JellyFishObj;
	/// <summary>
	/// bossType 5 stage. WarpChaacToGatehead moves it from 1 to 2 after the floor collapse, which
	/// switches the boss to summoning jellyfish.
	/// </summary>
	public int LifePhase = new int();
	/// <summary>
	/// False only while dialogue runs during an active battle; all per-frame fight logic waits on
	/// it.
	/// </summary>
	public bool okToStart;
	public bool inProgress;
	[System.NonSerialized]
	public static bool _inProgress;
	/// <summary>
	/// Random offsets in [-1.5, 1.5], drawn again for each sparkle while the power meter fills.
	/// </summary>
	public float sparkleXoffset;
	public float sparkleYoffset;
	/// <summary>
	/// 0 by default and -0.5 in a battle-royal fight; it lowers the tidal wave spawn.
	/// </summary>
	public float tidleWaveYOffset = new float();
	
	public BossVersion2Script()
	{
	}
	
	/// <summary>
	/// Resets every per-fight field and caches components, leaving the boss in "Wait" with health
	/// 0. Types 1, 2, 3, 5 and 6 get a starting animState; any other type keeps its serialized
	/// value.
	/// </summary>
	public virtual void Start()
	{
		okToStart = false;
		inProgress = false;
		_inProgress = false;
		LifePhase = 1;
		BossLifePhase1Counter = 0;
		BossLifePhase2Counter = 0;
		BossLifePhase3Counter = 0;
		tidleWaveYOffset = 0;
		CurrentDirection = 0;
		PreviousDirection = 0;
		isStunned = false;
		LastAttackType = 0;
		AttackTypeQue = 0;
		AllowAttack = true;
		AllowBossMovement = true;
		DisappearHitCounter = 0;
		// Records the spawn position that later teleports and wave spawns work from.
		bossOrigXCord = ((Component)(this.transform)).transform.position.x;
		bossOrigYCord = ((Component)(this.transform)).transform.position.y;
		if (this.bossType == 3) {
			this.bossXCordMinRange = -26;
			this.bossXCordMaxRange = 5;
			this.DisappearReappearInProgress = false;
			this.ThrowCornInProgress = false;
		} 
		this.AnimOverRide = false;
		// Update does nothing special in "Wait"; only
		// BossStartBattleColliderScript.StartBattleTriggerHit moves the boss on to
		// "FillPowerMeter".
		BossState = "Wait";
		this.Zoffset = -0.050000f;
		this.isNotGroundedCounter = 0;
		this.BossMotor = (BossCharacterMotor)this.BossObj.GetComponent(typeof(BossCharacterMotor));
		this.isAttacking = false;
		// An empty meter until FillPowerMeter counts it up.
		health = 0;
		this.isHurt = false;
		BossLeftColliderHit = false;
		BossRightColliderHit = false;
		this.chrMotor = (CharacterMotor)GameObject.FindGameObjectWithTag("BossController").GetComponent(typeof(CharacterMotor));
		this.chrController = (CharacterController)GameObject.FindGameObjectWithTag("BossController").GetComponent(typeof(CharacterController));
		if (this.bossType == 1) {
			this.animState = "Jaguar_Idle";
			this.CommandIdle = true;
		} 
		if (this.bossType == 2) {
			this.animState = "Idle";
		} 
		if (this.bossType == 3) {
			this.animState = "Idle";
		} 
		if (this.bossType == 5) {
			this.animState = "Idle";
		} 
		if (this.bossType == 6) {
			this.animState = "Idle";
		} 
		this.AttackType = 0;
		this.CommandJump = false;
		this.AttackCounter = 0;
		this.DeadCounter = 0;
		this.isFillLifeMeterRunning = 0;
		CommandTaunt = false;
		int tmpGoLayer = new int();
		// Moves this object onto the layer named "Hitable".
		tmpGoLayer = LayerMask.NameToLayer("Hitable");
		((Component)(this)).gameObject.layer = tmpGoLayer;
	}
	
	/// <summary>
	/// Returns the bossType copied by the most recent active Update frame, so it reflects only a
	/// battle that has been running.
	/// </summary>
	public static int GetBossType()
	{
		return _bossType;
	}
	
	/// <summary>
	/// Sets the static flag as well, because Update copies _inProgress over inProgress on every
	/// frame, and setting the instance field alone would be undone.
	/// </summary>
	public virtual void SetInProgress()
	{
		_inProgress = true;
		inProgress = true;
	}
	
	/// <summary>
	/// Per-frame driver that first places the sprite, then checks the gates, then acts on
	/// BossState. Because many checks read flags that coroutines set, the order of blocks within a
	/// frame matters.
	/// </summary>
	public virtual void Update()
	{
		float z = Zoffset;
		Vector3 position = BossObj.transform.position;
		float z2;
		Vector3 position2;
		float y;
		Vector3 position3;
		float y2;
		// Keeps BossObj at depth Zoffset whatever the physics did.
		z2 = (position.z = z);
		Vector3 vector;
		BossObj.transform.position = vector = position;
		// The sprite follows BossObj at a fixed offset of +0.041 on x and +0.8468 on y. For
		// example, BossObj at (10, 2) puts the sprite at (10.041, 2.8468).
		y = BossObj.transform.position.x + 0.04100005f;
		position2 = GameObject.FindGameObjectWithTag("BossSprite").transform.position;
		float x;
		position2.x = x = y;
		Vector3 vector2;
		((GameObject.FindGameObjectWithTag("BossSprite")).transform).position = vector2 = position2;
		y2 = BossObj.transform.position.y + 0.8467674f;
		position3 = GameObject.FindGameObjectWithTag("BossSprite").transform.position;
		float y3;
		position3.y = y3 = y2;
		Vector3 vector3;
		((GameObject.FindGameObjectWithTag("BossSprite")).transform).position = vector3 = position3;
		inProgress = _inProgress;
		// A dialogue with no battle running still leaves okToStart true, but inProgress is then
		// false, so the fight logic stays idle either way.
		if (DialogueScript.GetDialogueInProgress() && inProgress) {
			okToStart = false;
		} else {
			okToStart = true;
		}
		if (this.bossType != 8 && okToStart && inProgress) {
			MainGameScript.DrawBossLifeMeter(health);
			MainGameScript.currentBossID = this.bossType;
		}
		// A time scale of 0.1 or below, such as a pause, freezes all fight logic while the sprite
		// still follows BossObj.
		if (Time.timeScale > 0.100000f && okToStart && inProgress) {
			_bossType = bossType;
			// The trigger is consumed here, so one hit of the start collider causes one move to
			// "FillPowerMeter".
			if (BossStartBattleColliderScript.StartBattleTriggerHit) {
				BossStartBattleColliderScript.StartBattleTriggerHit = false;
				BossState = "FillPowerMeter";
				global::UnityEngine.Debug.Log("FillPowerMeter");
			} 
			// Started on every frame; its body runs at once unless a jump makes it wait 0.15 s.
			if (!this.DisappearReappearInProgress) {
				StartCoroutine(this.UserInputBossCheck());
			} 
			this._BossLeftColliderHit = BossLeftColliderHit;
			this._BossRightColliderHit = BossRightColliderHit;
			this.isGrounded = this.chrController.isGrounded;
			if (!this.isGrounded) {
				this.isNotGroundedCounter++;
			} 
			else {
				this.isNotGroundedCounter = 0;
			} 
			// Started on every frame while filling; the counter inside FillPowerMeter lets only
			// the first one do the work.
			if (BossState == "FillPowerMeter") {
				StartCoroutine(this.FillPowerMeter());
			} 
			if (BossState == "Live" && !this.DisappearReappearInProgress) {
				// Trace of a turn: the boss is left of the player and a frame sets
				// CurrentDirection to 1. On the next frame Previous (0) differs from Current (1),
				// so the boss stops and StunBoss sets isStunned at once, which skips the steering
				// below for 0.5 s.
				if (this.PreviousDirection != this.CurrentDirection) {
					this.CommandRunLeft = false;
					this.CommandRunRight = false;
					this.CommandIdle = true;
					StartCoroutine("StunBoss", 0.5000f);
				} 
				this.PreviousDirection = this.CurrentDirection;
				if (!this.isStunned && this.AllowBossMovement && !CommandTaunt && !this.DisappearReappearInProgress) {
					// A boss exactly level with the player chooses to run left.
					if (((Component)(this)).transform.position.x >= GameObject.FindGameObjectWithTag("PlayerController").transform.position.x) {
						this.CommandRunLeft = true;
						this.CommandRunRight = false;
						this.CurrentDirection = 0;
					} 
					else {
						this.CommandRunLeft = false;
						this.CommandRunRight = true;
						this.CurrentDirection = 1;
					} 
				} 
				// bossType 3 attack pick. At 80–100 or 5–29 it queues the corn throw (1) when
				// MainGameScript.CalcDistance(player x, boss x, 5) is true. At 30–79 it queues the
				// tidal wave (2) at any distance. Outside these bands nothing is queued; this
				// includes 101–105 right after the fill, so the first hit must land before any
				// attack.
				if (this.AttackTypeQue == 0 && this.AttackType == 0 && this.AllowAttack && !this.DisappearReappearInProgress && this.bossType == 3) {
					if (health >= 80 && health <= 100) {
						if (MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x, ((Component)(this)).transform.position.x, 5)) {
							this.AttackTypeQue = 1;
						} 
					} 
					if (health >= 30 && health <= 79) {
						this.AttackTypeQue = 2;
					} 
					if (health >= 5 && health <= 29) {
						if (MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x, ((Component)(this)).transform.position.x, 5)) {
							this.AttackTypeQue = 1;
						} 
					} 
				} 
				// bossType 5 pick, in bands that do not overlap. Phase 1 at 80–100 queues a hammer
				// slam. At 30–79 it warps once and queues a wider slam at distance 8. At 10–29 it
				// queues 3 and warps once. Phase 2 queues jellyfish at any health from 0 to 100.
				if (this.AttackTypeQue == 0 && this.AttackType == 0 && this.AllowAttack && !this.DisappearReappearInProgress && this.bossType == 5) {
					if (health >= 80 && health <= 100 && this.LifePhase == 1) {
						this.BossLifePhase1Counter++;
						if (MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x, ((Component)(this)).transform.position.x, 5)) {
							this.AttackTypeQue = 1;
						} 
					} 
					if (health >= 30 && health <= 79 && this.LifePhase == 1) {
						if (this.BossLifePhase2Counter == 0) {
							StartCoroutine(this.WarpChaacToGatehead());
						} 
						this.BossLifePhase2Counter++;
						if (MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x, ((Component)(this)).transform.position.x, 8)) {
							this.AttackTypeQue = 2;
						} 
					} 
					if (health >= 10 && health <= 29 && this.LifePhase == 1) {
						if (this.BossLifePhase3Counter == 0) {
							// The queue is set before the warp starts. The launch block below then
							// sets AttackType to 3 in this same frame, and the warp reads that
							// value after its first waits and takes the floor-collapse path.
							this.AttackTypeQue = 3;
							StartCoroutine(this.WarpChaacToGatehead());
							StopBossMovement();
						} 
						this.BossLifePhase3Counter++;
					} 
					if (health >= 0 && health <= 100 && this.LifePhase == 2) {
						if (MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x, ((Component)(this)).transform.position.x, 5)) {
							this.AttackTypeQue = 4;
							global::UnityEngine.Debug.Log("AttackTypeQue == 4 : Summon JellyFish");
						} 
					} 
				} 
				// Launch block for bossType 3. It starts ThrowCorn by name, which is what lets the
				// StopCoroutine("ThrowCorn") call below cancel it.
				if (this.bossType == 3 && !this.DisappearReappearInProgress) {
					if (this.AttackTypeQue == 1) {
						StopBossMovement();
						this.AttackTypeQue = 0;
						this.AttackType = 1;
						StartCoroutine("ThrowCorn", 25);
					} 
					// Turns off attacking and movement and starts the taunt before the wave
					// coroutine runs; ShotMaizeWallTidleWave restores them.
					if (this.AttackTypeQue == 2) {
						StopBossMovement();
						this.AllowAttack = false;
						this.AllowBossMovement = false;
						this.CommandTaunt = true;
						this.AttackTypeQue = 0;
						this.AttackType = 2;
						StartCoroutine("ShotMaizeWallTidleWave");
					} 
				} 
				// Launch block for bossType 5. Unlike the type 3 block it does not test
				// DisappearReappearInProgress, so a queue set in the same frame as a warp still
				// launches.
				if (this.bossType == 5) {
					if (this.AttackTypeQue == 1) {
						StopBossMovement();
						this.AttackTypeQue = 0;
						this.AttackType = 1;
						StartCoroutine("SlamHammer", 25);
					} 
					if (this.AttackTypeQue == 2) {
						StopBossMovement();
						this.AttackTypeQue = 0;
						this.AttackType = 2;
						StartCoroutine("SlamHammer", 25);
					} 
					// No coroutine is started here; the running WarpChaacToGatehead reads
					// AttackType 3.
					if (this.AttackTypeQue == 3) {
						StopBossMovement();
						this.AttackTypeQue = 0;
						this.AttackType = 3;
					} 
					if (this.AttackTypeQue == 4) {
						StopBossMovement();
						this.AttackTypeQue = 0;
						this.AttackType = 4;
						StartCoroutine("SummonJellyFish", 8);
					} 
				} 
			} 
			// Freezes all movement commands. UpdateBossDeathSeq sets DeadCounter to 2 before its
			// first wait, so only one death sequence survives.
			if (BossState == "Dead") {
				this.CommandRunLeft = false;
				this.CommandRunRight = false;
				this.CommandJump = false;
				if (this.DeadCounter <= 1) {
					StartCoroutine("UpdateBossDeathSeq", true);
				} 
			} 
			// Cancels a corn throw when the boss is hurt or teleports, and writes the same
			// end-of-attack values ThrowCorn would set at its end, so the boss can move and attack
			// again.
			if ((this.isHurt && this.ThrowCornInProgress) || (this.DisappearReappearInProgress && this.ThrowCornInProgress)) {
				StopCoroutine("ThrowCorn");
				this.ThrowCornInProgress = false;
				this.AllowBossMovement = true;
				this.LastAttackType = 1;
				this.AttackType = 0;
				this.AllowAttack = true;
				this.ThrowCornInProgress = false;
				this.CommandTaunt = false;
				this.CommandIdle = true;
			} 
		} 
	}
	
	/// <summary>
	/// Battle-royal version of the power meter fill. It has no 3.5 s lead-in and no sparkles, locks
	/// both player controls while it runs, restores both at the end, and sets _inProgress itself.
	/// </summary>
	public static System.Collections.IEnumerator BattleRoyalFillPowerMeter()
	{
		PlayerScript.AllowPlayerControl = false;
		PlayerScript.AllowChrControllerInput = false;
		float x = GameObject.FindGameObjectWithTag("HUD").transform.position.x + 29.7500f;
		Vector3 position = GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position;
		position.x = x;
		GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position = position;
		MainGameScript.SetHudGemCountVisible(false);
		if (PlayerScript.subMenuAnimInProgress || PlayerScript.subMenuVisible) {
			PlayerScript.SetForceClosedSubMenu();
		} 
		health = 0;
		// Draws 0, 5, …, 100 (21 steps of 0.075 s, about 1.6 s) and leaves with health at 105.
		while (health <= 100) {
			MainGameScript.DrawBossLifeMeter(health);
			MainGameScript.QueSound("EnemyHit");
			yield return new WaitForSeconds(0.0750f);
			health += 5;
		}
		if (health >= 100) {
			BossState = "Live";
			PlayerScript.AllowPlayerControl = true;
			PlayerScript.AllowChrControllerInput = true;
		} 
		_inProgress = true;
	}
	
	/// <summary>
	/// isStunned is set before the first wait, so a caller sees it at once.
	/// </summary>
	public virtual System.Collections.IEnumerator StunBoss(float StunTimer)
	{
		this.isStunned = true;
		yield return new WaitForSeconds(StunTimer);
		this.isStunned = false;
	}
	
	/// <summary>
	/// Clears every motion and taunt command and falls back to idle; the attack launches call it
	/// first.
	/// </summary>
	public virtual void StopBossMovement()
	{
		this.CommandRunLeft = false;
		this.CommandRunRight = false;
		this.CommandJump = false;
		this.CommandTaunt = false;
		this.CommandIdle = true;
	}
	
	/// <summary>
	/// Normal fill run once per battle start. After a 3.5 s lead-in it moves the boss meter into
	/// view, counts health up with a sparkle at each step, and then sets "Live" and returns player
	/// control.
	/// </summary>
	public virtual System.Collections.IEnumerator FillPowerMeter()
	{
		// Every copy started by Update increments this, but only the copy that reads 1 continues,
		// because the field is never lowered during the fight.
		this.isFillLifeMeterRunning++;
		if (this.isFillLifeMeterRunning == 1) {
			PlayerScript.okToUpdateBird = false;
			yield return new WaitForSeconds(3.5000f);
			float x = GameObject.FindGameObjectWithTag("HUD").transform.position.x + 29.7500f;
			Vector3 position = GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position;
			position.x = x;
			GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position = position;
			MainGameScript.SetHudGemCountVisible(false);
			health = 0;
			while (health <= 100) {
				MainGameScript.DrawBossLifeMeter(health);
				MainGameScript.QueSound("EnemyHit");
				sparkleXoffset = global::UnityEngine.Random.Range(-1.5000f, 1.5000f);
				sparkleYoffset = global::UnityEngine.Random.Range(-1.5000f, 1.5000f);
				Instantiate(MagicSparkle, new Vector3(((Component)(this)).transform.position.x + sparkleXoffset, ((Component)(this)).transform.position.y + sparkleYoffset, ((Component)(this)).transform.position.z), Quaternion.identity);
				yield return new WaitForSeconds(0.0750f);
				health += 5;
			}
			// The loop leaves health at 105, so this is always true here. It does not touch
			// AllowChrControllerInput or _inProgress, which the battle-royal variant does.
			if (health >= 100) {
				BossState = "Live";
				PlayerScript.AllowPlayerControl = true;
				PlayerScript.PlayerWalkingIntoBossRoom = false;
			} 
		} 
	}
	
	/// <summary>
	/// bossType 5 warp. The boss hides in lightning, fires a burst of 13 lightning balls from a
	/// fixed point, and reappears. With AttackType 3 it also fires 33 more, collapses the floor
	/// outside battle royal, refills health and enters LifePhase 2. DisappearReappearInProgress is
	/// held for the whole run, which pauses the "Live" logic.
	/// </summary>
	public virtual System.Collections.IEnumerator WarpChaacToGatehead()
	{
		int i = new int();
		StopBossMovement();
		global::UnityEngine.Debug.Log("WarpChaacToGatehead().....");
		DisappearReappearInProgress = true;
		// The lightning heights and the ball origin depend on whether this is the normal arena or
		// a battle-royal fight.
		if (!MainGameScript._battleRoyalForceBossFight) {
			Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, 31, -5), Quaternion.identity);
			Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, 41, -5), Quaternion.identity);
		} 
		else {
			Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -50, ((Component)(this)).transform.position.z), Quaternion.identity);
			Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -56.9000f, ((Component)(this)).transform.position.z), Quaternion.identity);
		} 
		MainGameScript.QueSound("SndThunder");
		HideBoss();
		yield return new WaitForSeconds(3);
		MainGameScript.ShakeScreen(5);
		MainGameScript.QueSound("SndIdolBossFistSmash");
		Instantiate(MagicSparkle, new Vector3(272.5000f, 41.5000f, -4), Quaternion.identity);
		yield return new WaitForSeconds(0.5000f);
		MainGameScript.ShakeScreen(5);
		MainGameScript.QueSound("SndIdolBossFistSmash");
		Instantiate(MagicSparkle, new Vector3(272.5000f, 41.5000f, -4), Quaternion.identity);
		yield return new WaitForSeconds(0.5000f);
		MainGameScript.ShakeScreen(65);
		// 13 balls 0.2 s apart take about 2.6 s.
		for (i = 0; i < 13; i++) {
			if (!MainGameScript._battleRoyalForceBossFight) {
				Instantiate(MagicSparkle, new Vector3(272.5000f, 41.5000f, -4), Quaternion.identity);
				Instantiate(LightningBallObj, new Vector3(272.5000f, 41.5000f, -4), Quaternion.identity);
			} 
			else {
				Instantiate(MagicSparkle, new Vector3(333.3000f, -47.2000f, -4), Quaternion.identity);
				Instantiate(LightningBallObj, new Vector3(333.3000f, -47.2000f, -4), Quaternion.identity);
			} 
			MainGameScript.QueSound("SndGhostAppear");
			yield return new WaitForSeconds(0.2000f);
		}
		if (this.AttackType == 3) {
			global::UnityEngine.Debug.Log("(AttackType == 3.........................>>");
			yield return new WaitForSeconds(1.5000f);
			for (i = 0; i < 33; i++) {
				if (!MainGameScript._battleRoyalForceBossFight) {
					Instantiate(MagicSparkle, new Vector3(272.5000f, 41.5000f, -4), Quaternion.identity);
					Instantiate(LightningBallObj, new Vector3(272.5000f, 41.5000f, -4), Quaternion.identity);
				} 
				else {
					Instantiate(MagicSparkle, new Vector3(333.3000f, -49.2000f, -4), Quaternion.identity);
					Instantiate(LightningBallObj, new Vector3(333.3000f, -49.2000f, -4), Quaternion.identity);
				} 
				MainGameScript.QueSound("SndGhostAppear");
				yield return new WaitForSeconds(0.1000f);
			}
			yield return new WaitForSeconds(3.5000f);
			MainGameScript.QueSound("Snd_6SecRumble");
			if (!MainGameScript._battleRoyalForceBossFight) {
				// Four smoke bursts 0.25 s apart, then the shake and explosions, then StartFalling
				// on the floor object, followed by a 4.5 s wait.
				ChaacBossCollapsibleFloorObj.SendMessage("StartSmokeEffect", true);
				yield return new WaitForSeconds(0.2500f);
				ChaacBossCollapsibleFloorObj.SendMessage("StartSmokeEffect", true);
				yield return new WaitForSeconds(0.2500f);
				ChaacBossCollapsibleFloorObj.SendMessage("StartSmokeEffect", true);
				yield return new WaitForSeconds(0.2500f);
				ChaacBossCollapsibleFloorObj.SendMessage("StartSmokeEffect", true);
				MainGameScript.ShakeScreen(72);
				MainGameScript.QueSound("floorshake");
				yield return new WaitForSeconds(0.2000f);
				MainGameScript.QueSound("SndBombExplosion");
				MainGameScript.QueSound("SndBombExplosion");
				yield return new WaitForSeconds(1);
				MainGameScript.QueSound("SndBombExplosion");
				ChaacBossCollapsibleFloorObj.SendMessage("StartFalling", true);
				yield return new WaitForSeconds(4.5000f);
			} 
		} 
		yield return new WaitForSeconds(1);
		if (!MainGameScript._battleRoyalForceBossFight) {
			Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x, 31, -5), Quaternion.identity);
			Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x, 41.9000f, -5), Quaternion.identity);
		} 
		else {
			Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x, -50, -5), Quaternion.identity);
			Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x, -56.9000f, -5), Quaternion.identity);
		} 
		if (this.AttackType == 3) {
			Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x, 11, -5), Quaternion.identity);
			Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x, 21.9000f, -5), Quaternion.identity);
			ShowBoss();
			// Refill trace: it draws 2, 7, …, 47 (10 steps) and leaves at 52, so the second phase
			// starts at 52 health.
			health = 2;
			while (health <= 50) {
				MainGameScript.DrawBossLifeMeter(health);
				MainGameScript.QueSound("EnemyHit");
				yield return new WaitForSeconds(0.0750f);
				health += 5;
			}
			// Queue and type are both 4, but the "Live" block stays gated until
			// DisappearReappearInProgress clears below, so SummonJellyFish starts about 1 s after
			// the boss shows.
			this.LifePhase = 2;
			this.AttackTypeQue = 4;
			this.AttackType = 4;
		} 
		MainGameScript.QueSound("SndThunder");
		yield return new WaitForSeconds(0.1000f);
		ShowBoss();
		this.CommandIdle = true;
		yield return new WaitForSeconds(1);
		this.DisappearReappearInProgress = false;
	}
	
	/// <summary>
	/// Spawns tmpCount jellyfish one after another, then clears the attack so the next can be
	/// picked. It does nothing once the death sequence has begun.
	/// </summary>
	public virtual System.Collections.IEnumerator SummonJellyFish(int tmpCount)
	{
		int i;
		GameObject JellySpawn = null;
		int randX;
		int randY;
		if (this.DeadCounter == 0) {
			for (i = 0; i < tmpCount; i++) {
				// Integer Random.Range excludes its upper bound, so x is 266–301 and y is 9–13.
				randX = global::UnityEngine.Random.Range(266, 302);
				randY = global::UnityEngine.Random.Range(9, 14);
				Instantiate(MagicSparkle, new Vector3(randX, randY, ((Component)(this)).transform.position.z), Quaternion.identity);
				yield return new WaitForSeconds(0.2000f);
				// Each jellyfish patrols from its spawn point to a point 4 units straight below
				// it.
				JellySpawn = (GameObject)Instantiate(JellyFishObj, new Vector3(randX, randY, ((Component)(this)).transform.position.z), Quaternion.identity);
				((MovingTwoPointScript)JellySpawn.GetComponent<MovingTwoPointScript>()).PositionA.x = randX;
				((MovingTwoPointScript)JellySpawn.GetComponent<MovingTwoPointScript>()).PositionA.y = randY;
				((MovingTwoPointScript)JellySpawn.GetComponent<MovingTwoPointScript>()).PositionB.x = randX;
				((MovingTwoPointScript)JellySpawn.GetComponent<MovingTwoPointScript>()).PositionB.y = randY - 4;
				((MovingTwoPointScript)JellySpawn.GetComponent<MovingTwoPointScript>()).Speed = 2 * (i / 7 + 2);
				// Speed uses integer division: i from 0 to 6 gives 2*(0+2)=4, and i of 7 gives
				// 2*(1+2)=6. With a count of 8 that is seven at 4 and one at 6.
				yield return new WaitForSeconds(0.2000f);
			}
			// Each spawn takes 0.4 s, so 8 jellyfish take 3.2 s, plus this 5 s before the next
			// attack.
			yield return new WaitForSeconds(5);
			this.AttackTypeQue = 0;
			this.AttackType = 0;
		} 
	}
	
	/// <summary>
	/// Death sequence that runs once. It puffs smoke, saves progress outside battle royal, shrinks
	/// the sprite, hides it, and spawns the death particles and the calendar piece. In battle royal
	/// it flags the death and destroys the boss's tagged object instead.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateBossDeathSeq(bool tmp)
	{
		int i;
		float c1;
		if (BossState == "Dead" && this.DeadCounter == 0) {
			// Set before the first wait, so copies started on later frames by Update skip the
			// whole body.
			this.DeadCounter = 2;
			if (!MainGameScript._battleRoyalForceBossFight) {
				BGMManagerScript.QueSong("StopSong");
			} 
			this.animState = "Dead";
			PlayerScript.okToUpdateBird = true;
			if (!MainGameScript._battleRoyalForceBossFight) {
				PlayerScript.bossDefeatedPlayerInv = true;
			} 
			if (this.bossType == 3) {
				this.BossAnim.Play("Maize_Hurt");
			} 
			if (this.bossType == 5) {
				this.BossAnim.Play("Chaac_Hurt");
			} 
			if (this.bossType == 5) {
				RemoveJellyFish();
			} 
			for (i = 0; i <= 15; i++) {
				// Integer Range gives 0–4 stored as a float, so c1/2 moves each puff by 0, 0.5, 1,
				// 1.5 or 2.
				c1 = global::UnityEngine.Random.Range(0, 5);
				MainGameScript.QueSound("blockhit");
				Instantiate(PoofPrefab, new Vector3(((Component)(this)).transform.position.x - 0.2500f + c1 / 2, ((Component)(this)).transform.position.y + c1 / 2, ((Component)(this)).transform.position.z), Quaternion.identity);
				yield return new WaitForSeconds(0.1000f);
			}
			if (!MainGameScript._battleRoyalForceBossFight) {
				PlayerScript.SetBossDefeated(this.bossType);
				// The completion flag is set before the save, and the 0.1 s wait lies between
				// them.
				MainGameScript.SetSaveLevelCompleteFlag(SceneIDScript._thisSceneFileName, true);
				yield return new WaitForSeconds(0.1000f);
				MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
				yield return new WaitForSeconds(0.5000f);
			} 
			// Twenty-one steps that each subtract 0.05 from x scale; below 0.01 a step does
			// nothing. For example, starting from 1.0 the sprite reaches about zero width in 20
			// steps.
			for (i = 0; i <= 20; i++) {
				if (((Component)(this)).transform.localScale.x < 0.0100f) {
					continue;
				} 
				float x = ((Component)(this)).transform.localScale.x - 0.0500f;
				Vector3 localScale = ((Component)(this)).transform.localScale;
				localScale.x = x;
				((Component)(this)).transform.localScale = localScale;
				yield return new WaitForSeconds(0.0100f);
			}
			this.DeadCounter = 2;
			yield return new WaitForSeconds(0.1000f);
			RemoveJellyFish();
			((Component)(this)).GetComponent<Renderer>().enabled = false;
			MainGameScript.QueSound("BossDeathMaskSpawn");
			if (!MainGameScript._battleRoyalForceBossFight) {
				// Eight particle clones with face delays from 2.0 to 2.7 s and directions 1–8.
				GameObject ParticleClone = Instantiate(BossDeathParticleObj, new Vector3(((Component)(this)).transform.position.x, ((Component)(this)).transform.position.y, ((Component)(this)).transform.position.z), Quaternion.identity);
				((GameObject)ParticleClone).SendMessage("SetRandFaceDelayTimer", 2f);
				((GameObject)ParticleClone).SendMessage("SetParticleDirection", 1);
				GameObject ParticleClone1 = Instantiate(BossDeathParticleObj, new Vector3(((Component)(this)).transform.position.x, ((Component)(this)).transform.position.y, ((Component)(this)).transform.position.z), Quaternion.identity);
				((GameObject)ParticleClone1).SendMessage("SetRandFaceDelayTimer", 2.1000f);
				((GameObject)ParticleClone1).SendMessage("SetParticleDirection", 2);
				GameObject ParticleClone2 = Instantiate(BossDeathParticleObj, new Vector3(((Component)(this)).transform.position.x, ((Component)(this)).transform.position.y, ((Component)(this)).transform.position.z), Quaternion.identity);
				((GameObject)ParticleClone2).SendMessage("SetRandFaceDelayTimer", 2.2000f);
				((GameObject)ParticleClone2).SendMessage("SetParticleDirection", 3);
				GameObject ParticleClone3 = Instantiate(BossDeathParticleObj, new Vector3(((Component)(this)).transform.position.x, ((Component)(this)).transform.position.y, ((Component)(this)).transform.position.z), Quaternion.identity);
				((GameObject)ParticleClone3).SendMessage("SetRandFaceDelayTimer", 2.3000f);
				((GameObject)ParticleClone3).SendMessage("SetParticleDirection", 4);
				GameObject ParticleClone4 = Instantiate(BossDeathParticleObj, new Vector3(((Component)(this)).transform.position.x, ((Component)(this)).transform.position.y, ((Component)(this)).transform.position.z), Quaternion.identity);
				((GameObject)ParticleClone4).SendMessage("SetRandFaceDelayTimer", 2.4000f);
				((GameObject)ParticleClone4).SendMessage("SetParticleDirection", 5);
				GameObject ParticleClone5 = Instantiate(BossDeathParticleObj, new Vector3(((Component)(this)).transform.position.x, ((Component)(this)).transform.position.y, ((Component)(this)).transform.position.z), Quaternion.identity);
				((GameObject)ParticleClone5).SendMessage("SetRandFaceDelayTimer", 2.5000f);
				((GameObject)ParticleClone5).SendMessage("SetParticleDirection", 6);
				GameObject ParticleClone6 = Instantiate(BossDeathParticleObj, new Vector3(((Component)(this)).transform.position.x, ((Component)(this)).transform.position.y, ((Component)(this)).transform.position.z), Quaternion.identity);
				((GameObject)ParticleClone6).SendMessage("SetRandFaceDelayTimer", 2.6000f);
				((GameObject)ParticleClone6).SendMessage("SetParticleDirection", 7);
				GameObject ParticleClone7 = Instantiate(BossDeathParticleObj, new Vector3(((Component)(this)).transform.position.x, ((Component)(this)).transform.position.y, ((Component)(this)).transform.position.z), Quaternion.identity);
				((GameObject)ParticleClone7).SendMessage("SetRandFaceDelayTimer", 2.7000f);
				((GameObject)ParticleClone7).SendMessage("SetParticleDirection", 8);
				StartCoroutine(CreateCalendarPiece(ThisBossCalId));
				RemoveJellyFish();
				yield return new WaitForSeconds(3.5000f);
				MainGameScript.QueSound("WarpEffect");
				RemoveJellyFish();
			} 
		} 
		// Reached only by the first run. With BossState still "Dead" in battle royal it raises the
		// flag and removes the object tagged Boss4 (type 3) or Boss5 (type 5).
		if (MainGameScript._battleRoyalForceBossFight && BossState == "Dead") {
			MainGameScript._battleRoyalCurrentBossJustDiedFlag = true;
			global::UnityEngine.Debug.Log("_battleRoyalCurrentBossJustDiedFlag = true ..................." + MainGameScript._battleRoyalCurrentBossJustDiedFlag);
			if (this.bossType == 3) {
				Destroy(GameObject.FindGameObjectWithTag("Boss4"));
			} 
			if (this.bossType == 5) {
				Destroy(GameObject.FindGameObjectWithTag("Boss5"));
			} 
		} 
	}
	
	/// <summary>
	/// Puffs smoke at each object tagged "JellyFish" and destroys it. Repeated calls during the
	/// death sequence also remove jellyfish that appear after an earlier call.
	/// </summary>
	public virtual void RemoveJellyFish()
	{
		object[] tmpObj = GameObject.FindGameObjectsWithTag("JellyFish");
		foreach (GameObject obj in tmpObj) {
			Instantiate(PoofPrefab, new Vector3(obj.transform.position.x - 0.2500f, obj.transform.position.y, obj.transform.position.z), Quaternion.identity);
			Destroy(obj);
		}
	}
	
	/// <summary>
	/// Chooses the clip in two steps: first it derives animState from the Command flags unless
	/// AnimOverRide is set, then it plays that state's clip for this bossType. Attack clips and
	/// hurt clips are layered on top. Update starts a new copy through UserInputBossCheck on every
	/// frame, and a hurt copy can wait 0.5 s, so copies can overlap.
	/// </summary>
	public virtual System.Collections.IEnumerator ManageBossAnimation()
	{
		if (!this.AnimOverRide) {
			if (this.isGrounded && this.CommandJump) {
				this.CommandJump = false;
				if (this.AttackType == 4) {
					MainGameScript.QueSound("bombexplosion");
				} 
			} 
			// Order of priority: run if moving with no taunt or jump, idle if not moving with no
			// taunt or jump, then taunt, then jump. A hurt boss overrides all of these.
			if ((this.CommandRunLeft || this.CommandRunRight) && !this.CommandTaunt && !this.CommandJump) {
				this.animState = "Run";
			} else if (!(this.CommandRunLeft || this.CommandRunRight) && !this.CommandTaunt && !this.CommandJump) {
				this.animState = "Idle";
			} else if (this.CommandTaunt) {
				this.animState = "Taunt";
			} else if (this.CommandJump) {
				this.animState = "Jump";
			} else if (this.CommandIdle) {
				this.animState = "Idle";
			} 
			if (this.isHurt) {
				this.animState = "Hurt";
			} 
		} 
		// Idle plays only while AllowAttack is true, so during an attack the attack's clip stays
		// on.
		if (this.animState == "Idle" && this.AllowAttack) {
			if (this.bossType == 1) {
				this.BossAnim.Play("Jaguar_Idle");
			} 
			if (this.bossType == 2) {
				this.BossAnim.Play("Idle");
			} 
			if (this.bossType == 3) {
				this.BossAnim.Play("Maize_Idle");
			} 
			if (this.bossType == 5) {
				this.BossAnim.Play("Chaac_Idle");
			} 
			if (this.bossType == 6) {
				this.BossAnim.Play("Death_Idle");
			} 
		} else if (this.animState == "Taunt") {
			if (this.bossType == 1) {
				this.BossAnim.Play("Jaguar_Taunt");
			} 
			if (this.bossType == 2) {
				this.BossAnim.Play("Taunt");
			} 
			// During a corn throw the Maize taunt uses the long clip.
			if (this.bossType == 3 && this.ThrowCornInProgress) {
				this.BossAnim.Play("Maize_Taunt_Long");
			} 
			if (this.bossType == 3 && !this.ThrowCornInProgress) {
				this.BossAnim.Play("Maize_Taunt");
			} 
			if (this.bossType == 5) {
				this.BossAnim.Play("Chaac_Taunt");
			} 
			if (this.bossType == 6) {
				this.BossAnim.Play("Death_Taunt");
			} 
		} else if (this.animState == "Run" && this.isGrounded) {
			if (!this.BossAnim.IsPlaying("Run")) {
				// bossType 1 switches from the standing run to the cat run at 50 health or below.
				if (this.bossType == 1 && health > 50) {
					this.BossAnim.Play("Jaguar_StandingRun");
				} 
				if (this.bossType == 1 && health <= 50) {
					this.BossAnim.Play("Jaguar_CatRun");
				} 
				if (this.bossType == 2) {
					this.BossAnim.Play("Run");
				} 
				if (this.bossType == 3) {
					this.BossAnim.Play("Maize_Run");
				} 
				if (this.bossType == 5) {
					this.BossAnim.Play("Chaac_Run");
				} 
				if (this.bossType == 6) {
					this.BossAnim.Play("Death_Run");
				} 
			} 
		} else if (this.animState == "Jump" && !this.BossAnim.IsPlaying("Jump")) {
			this.BossAnim.Stop();
			if (this.bossType == 1) {
				this.BossAnim.Play("Jaguar_Jump");
			} 
			if (this.bossType == 2) {
				this.BossAnim.Play("Jump");
			} 
			if (this.bossType == 3) {
				this.BossAnim.Play("Maize_Jump");
			} 
			if (this.bossType == 5) {
				this.BossAnim.Play("Chaac_Jump");
			} 
			if (this.bossType == 6) {
				this.BossAnim.Play("Death_Jump");
			} 
		} 
		if (this.bossType == 2 && this.AttackType == 1 && this.animState != "Hurt" && !this.BossAnim.IsPlaying("BeeAttack")) {
			this.BossAnim.Play("BeeAttack");
		} 
		if (this.bossType == 1 && this.AttackType == 2 && this.animState != "Hurt" && !this.BossAnim.IsPlaying("Jaguar_Claw")) {
			global::UnityEngine.Debug.Log("Jaguar_Claw Anim Started......");
			this.BossAnim.Play("Jaguar_Claw");
		} 
		if (this.bossType == 5 && this.AttackType == 1 && this.animState != "Hurt" && !this.BossAnim.IsPlaying("Chaac_Attack")) {
			global::UnityEngine.Debug.Log("Play Chaac_Attack......");
			this.BossAnim.Play("Chaac_Attack");
		} 
		if (this.bossType == 6 && this.AttackType == 1 && this.animState != "Hurt" && !this.BossAnim.IsPlaying("Death_Attack")) {
			global::UnityEngine.Debug.Log("Play Death_Attack......");
			this.BossAnim.Play("Death_Attack");
		} 
		// Hurt clip path, also taken whenever health is 0 or below. After 0.5 s it clears isHurt,
		// may teleport a bossType 3 that has taken two or more hits, and returns to idle. In
		// "Dead" it sets isHurt again so the hurt clip keeps being chosen.
		if (this.animState == "Hurt" || this.animState == "Dead" || health <= 0) {
			if (!this.BossAnim.IsPlaying("Hurt")) {
				if (this.bossType == 1) {
					this.BossAnim.Play("Jaguar_Hurt");
				} 
				if (this.bossType == 2) {
					this.BossAnim.Play("Hurt");
				} 
				if (this.bossType == 3) {
					this.BossAnim.Play("Maize_Hurt");
				} 
				if (this.bossType == 5) {
					this.BossAnim.Play("Chaac_Hurt");
				} 
				yield return new WaitForSeconds(0.5000f);
				this.isHurt = false;
				if (!this.DisappearReappearInProgress && this.DisappearHitCounter >= 2 && this.bossType == 3) {
					this.DisappearHitCounter = 0;
					StartCoroutine(this.DisappearReappear());
				} 
				if (this.animState != "Dead") {
					this.animState = "Idle";
					this.CommandIdle = true;
				} else {
					this.isHurt = true;
				} 
			} 
		} 
	}
	
	/// <summary>
	/// bossType 3 teleport. It hides in lightning, waits 1.5 s, moves to a random X in
	/// [bossXCordMinRange, bossXCordMaxRange], and reappears with lightning after 0.6 s more. Its
	/// flag makes Update cancel any corn throw.
	/// </summary>
	public virtual System.Collections.IEnumerator DisappearReappear()
	{
		if (this.bossType == 3) {
			this.DisappearReappearInProgress = true;
			if (!MainGameScript._battleRoyalForceBossFight) {
				// Lightning heights -26 and -32.9 belong to the normal arena; battle royal uses
				// -50 and -56.9.
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -26, ((Component)(this)).transform.position.z), Quaternion.identity);
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -32.9000f, ((Component)(this)).transform.position.z), Quaternion.identity);
			} 
			else {
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -50, ((Component)(this)).transform.position.z), Quaternion.identity);
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -56.9000f, ((Component)(this)).transform.position.z), Quaternion.identity);
			} 
			MainGameScript.QueSound("SndThunder");
			HideBoss();
			yield return new WaitForSeconds(1.5000f);
			float randX;
			randX = global::UnityEngine.Random.Range(this.bossXCordMinRange, this.bossXCordMaxRange);
			yield return new WaitForSeconds(0.1000f);
			Vector3 position = ((Component)(this)).transform.position;
			position.x = randX;
			((Component)(this)).transform.position = position;
			yield return new WaitForSeconds(0.1000f);
			if (!MainGameScript._battleRoyalForceBossFight) {
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -26, ((Component)(this)).transform.position.z), Quaternion.identity);
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -32.9000f, ((Component)(this)).transform.position.z), Quaternion.identity);
			} 
			else {
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -50, ((Component)(this)).transform.position.z), Quaternion.identity);
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -56.9000f, ((Component)(this)).transform.position.z), Quaternion.identity);
			} 
			MainGameScript.QueSound("SndThunder");
			yield return new WaitForSeconds(0.4000f);
			ShowBoss();
			this.CommandIdle = true;
			this.DisappearReappearInProgress = false;
		} 
	}
	
	/// <summary>
	/// Turns off both the collider and the renderer of this object. The hit checks also require the
	/// renderer to be enabled, so a hidden boss neither takes hits nor hurts the player.
	/// </summary>
	public virtual void HideBoss()
	{
		((Component)(((Component)(this)).GetComponent<Renderer>())).GetComponent<Collider>().enabled = false;
		((Component)(this)).GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// Turns the collider and renderer back on; the hit checks depend on the renderer being
	/// enabled.
	/// </summary>
	public virtual void ShowBoss()
	{
		((Component)(((Component)(this)).GetComponent<Renderer>())).GetComponent<Collider>().enabled = true;
		((Component)(this)).GetComponent<Renderer>().enabled = true;
	}
	
	/// <summary>
	/// bossType 3 tidal wave. The boss teleports back to bossOrigXCord in lightning and spawns a
	/// wave on the side it faces. It restores movement after 2 s and attacking after 5 s more.
	/// Update has already turned both off and set the taunt before starting this.
	/// </summary>
	public virtual System.Collections.IEnumerator ShotMaizeWallTidleWave()
	{
		GameObject MaizeWallTidleWaveObj = null;
		if (this.bossType == 3) {
			if (!MainGameScript._battleRoyalForceBossFight) {
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -26, ((Component)(this)).transform.position.z), Quaternion.identity);
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -32.9000f, ((Component)(this)).transform.position.z), Quaternion.identity);
			} 
			else {
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -50, ((Component)(this)).transform.position.z), Quaternion.identity);
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -56.9000f, ((Component)(this)).transform.position.z), Quaternion.identity);
			} 
			MainGameScript.QueSound("SndThunder");
			HideBoss();
			yield return new WaitForSeconds(1.5000f);
			yield return new WaitForSeconds(0.1000f);
			Vector3 position = ((Component)(this)).transform.position;
			position.x = this.bossOrigXCord;
			((Component)(this)).transform.position = position;
			yield return new WaitForSeconds(0.1000f);
			if (!MainGameScript._battleRoyalForceBossFight) {
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -26, ((Component)(this)).transform.position.z), Quaternion.identity);
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -32.9000f, ((Component)(this)).transform.position.z), Quaternion.identity);
			} 
			else {
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -50, ((Component)(this)).transform.position.z), Quaternion.identity);
				Instantiate(Lightning, new Vector3(((Component)(this)).transform.position.x - 0.7500f, -56.9000f, ((Component)(this)).transform.position.z), Quaternion.identity);
			} 
			MainGameScript.QueSound("SndThunder");
			yield return new WaitForSeconds(0.5000f);
			ShowBoss();
			if (MainGameScript._battleRoyalForceBossFight) {
				this.tidleWaveYOffset = -0.5000f;
			} 
			// Facing left spawns the wave at the boss's X with its default direction. Facing right
			// spawns it 2 units right and sends SetDirection 2.
			if (this.CurrentDirection == 0) {
				Instantiate(MagicSparkle, new Vector3(((Component)(this)).transform.position.x, this.bossOrigYCord, ((Component)(this)).transform.position.z), Quaternion.identity);
				Instantiate(MaizeWallTidleWave, new Vector3(((Component)(this)).transform.position.x, this.bossOrigYCord - 0.3500f + this.tidleWaveYOffset, ((Component)(this)).transform.position.z), Quaternion.identity);
			} else {
				Instantiate(MagicSparkle, new Vector3(((Component)(this)).transform.position.x + 2, this.bossOrigYCord, ((Component)(this)).transform.position.z), Quaternion.identity);
				MaizeWallTidleWaveObj = null;
				MaizeWallTidleWaveObj = Instantiate(MaizeWallTidleWave, new Vector3(((Component)(this)).transform.position.x + 2, this.bossOrigYCord - 0.3500f + this.tidleWaveYOffset, ((Component)(this)).transform.position.z), Quaternion.identity);
				MaizeWallTidleWaveObj.SendMessage("SetDirection", 2);
			} 
			this.CommandTaunt = false;
			this.CommandIdle = true;
			yield return new WaitForSeconds(2);
			this.AllowBossMovement = true;
			yield return new WaitForSeconds(5);
			this.LastAttackType = 2;
			this.AttackType = 0;
			this.AllowAttack = true;
		} 
	}
	
	/// <summary>
	/// bossType 5 slam, used for AttackType 1 and 2. It locks attack and movement, adds smoke and a
	/// shake, and places effects 2.5 units to the facing side and 3 below the original Y. Type 1
	/// adds one lightning ball there, and type 2 adds three from a fixed point. It ends by
	/// recording LastAttackType and unlocking.
	/// </summary>
	public virtual System.Collections.IEnumerator SlamHammer(int shootCount)
	{
		int i;
		global::UnityEngine.Debug.Log("SlamHammer()......");
		this.AllowAttack = false;
		this.AllowBossMovement = false;
		yield return new WaitForSeconds(0.5000f);
		if (!MainGameScript._battleRoyalForceBossFight) {
			ChaacBossCollapsibleFloorObj.SendMessage("StartSmokeEffect", true);
		} 
		// AttackType 3 waits an extra 5 s before the shake.
		if (this.AttackType == 3) {
			yield return new WaitForSeconds(5);
		} 
		MainGameScript.ShakeScreen(5);
		if (this.CurrentDirection == 0) {
			Instantiate(MagicSparkle, new Vector3(((Component)(this)).transform.position.x - 2.5000f, this.bossOrigYCord - 3, ((Component)(this)).transform.position.z), Quaternion.identity);
			if (this.AttackType == 1) {
				yield return new WaitForSeconds(0.2000f);
				Instantiate(LightningBallObj, new Vector3(((Component)(this)).transform.position.x - 2.5000f, this.bossOrigYCord - 3, -4), Quaternion.identity);
			} 
		} else {
			Instantiate(MagicSparkle, new Vector3(((Component)(this)).transform.position.x + 2.5000f, this.bossOrigYCord - 3, ((Component)(this)).transform.position.z), Quaternion.identity);
			if (this.AttackType == 1) {
				yield return new WaitForSeconds(0.2000f);
				Instantiate(LightningBallObj, new Vector3(((Component)(this)).transform.position.x + 2.5000f, this.bossOrigYCord - 3, -4), Quaternion.identity);
			} 
		} 
		yield return new WaitForSeconds(0.1000f);
		if (this.AttackType == 1) {
			MainGameScript.QueSound("SndGhostAppear");
			yield return new WaitForSeconds(0.2000f);
		} 
		if (this.AttackType == 2) {
			// The three balls come from (272.5, 41.5) whether or not this is battle royal.
			for (i = 0; i < 3; i++) {
				Instantiate(MagicSparkle, new Vector3(272.5000f, 41.5000f, -4), Quaternion.identity);
				Instantiate(LightningBallObj, new Vector3(272.5000f, 41.5000f, -4), Quaternion.identity);
				MainGameScript.QueSound("SndGhostAppear");
				yield return new WaitForSeconds(0.2000f);
			}
		} 
		yield return new WaitForSeconds(0.2000f);
		this.LastAttackType = this.AttackType;
		this.AttackType = 0;
		this.AllowAttack = true;
		this.AllowBossMovement = true;
	}
	
	/// <summary>
	/// bossType 3 corn throw. It locks movement and attack and fires shootCount shots 0.15 s apart
	/// from 0.75 left and 0.7 above the boss, so 25 shots take 3.75 s. After a 3 s rest it unlocks.
	/// Update may stop it early and reset the same fields.
	/// </summary>
	public virtual System.Collections.IEnumerator ThrowCorn(int shootCount)
	{
		CommandTaunt = true;
		this.AllowAttack = false;
		this.AllowBossMovement = false;
		this.ThrowCornInProgress = true;
		int i;
		GameObject Stinger;
		Stinger = null;
		for (i = 0; i < shootCount; i++) {
			Stinger = (GameObject)Instantiate(StingerObj, new Vector3(((Component)(this)).transform.position.x - 0.7500f, ((Component)(this)).transform.position.y + 0.7000f, ((Component)(this)).transform.position.z), Quaternion.identity);
			MainGameScript.QueSound("WaterDrip");
			((GameObject)Stinger).SendMessage("SetTexture", 134);
			((GameObject)Stinger).SendMessage("SetShotType", 134);
			yield return new WaitForSeconds(0.1500f);
		}
		CommandTaunt = false;
		this.BossAnim.Play("Maize_Idle");
		yield return new WaitForSeconds(3);
		this.AllowBossMovement = true;
		this.LastAttackType = 1;
		this.AttackType = 0;
		this.AllowAttack = true;
		this.ThrowCornInProgress = false;
	}
	
	/// <summary>
	/// Fires shootCount lightning balls 2.5 s apart while the taunt flag is up. It uses the
	/// class-level field i as its counter, so two runs at once would share it.
	/// </summary>
	public virtual System.Collections.IEnumerator ShootLightningBall(int shootCount)
	{
		CommandTaunt = true;
		i = 0;
		while (i < shootCount) {
			MainGameScript.QueSound("BossDeathMaskSpawn");
			if (!MainGameScript._battleRoyalForceBossFight) {
				Instantiate(LightningBallObj, new Vector3(((Component)(this)).transform.position.x, ((Component)(this)).transform.position.y + 2, ((Component)(this)).transform.position.z), Quaternion.identity);
			} 
			else {
				Instantiate(LightningBallObj, new Vector3(333.3000f, -49.2000f, ((Component)(this)).transform.position.z), Quaternion.identity);
				global::UnityEngine.Debug.Log("ShootLightningBall : here");
			} 
			yield return new WaitForSeconds(2.5000f);
			i++;
		}
		CommandTaunt = false;
	}
	
	/// <summary>
	/// Moves the controller by a raw displacement per call. The moving flag rejects a call made
	/// while a Move is still in progress.
	/// </summary>
	public virtual void BossMove(float dx, float dy)
	{
		if (this.moving) {
			return;
		} 
		this.moving = true;
		chrController.Move(new Vector3(dx, dy, 0));
		this.moving = false;
	}
	
	/// <summary>
	/// Jump-slam attack. It sets AttackType 4 and jumps, then after 1 s shakes the screen and drops
	/// 25 gravity shots at random X 500–536 along y = -21, 0.1 s apart. AnimOverRide holds the
	/// current animState until the drops finish. AttackType is left at 4.
	/// </summary>
	public virtual System.Collections.IEnumerator JumpShakeAttack()
	{
		this.AnimOverRide = true;
		this.AttackCounter++;
		this.AttackType = 4;
		float i;
		this.CommandJump = true;
		yield return new WaitForSeconds(1);
		if (this.AttackType == 4) {
			MainGameScript.QueSound("bombexplosion");
		} 
		MainGameScript.ShakeScreen(70);
		int randX;
		GameObject Stinger;
		Stinger = null;
		for (i = 0; i < 25; i++) {
			randX = global::UnityEngine.Random.Range(500, 537);
			Stinger = (GameObject)Instantiate(StingerObj, new Vector3(randX, -21, ((Component)(this)).transform.position.z), Quaternion.identity);
			MainGameScript.QueSound("WaterDrip");
			((GameObject)Stinger).SendMessage("SetTexture", 41);
			((GameObject)Stinger).SendMessage("SetDirection", 1);
			((GameObject)Stinger).SendMessage("SetXoffset", (object)0f);
			((GameObject)Stinger).SendMessage("SetYoffset", -0.2000f);
			((GameObject)Stinger).SendMessage("SetGravity", true);
			((GameObject)Stinger).SendMessage("SetXoffsetUpdate", false);
			yield return new WaitForSeconds(0.1000f);
		}
		this.AnimOverRide = false;
	}
	
	public virtual System.Collections.IEnumerator UserInputBossCheck()
	{
		if ((Input.GetKey(KeyCode.U) && !this._BossLeftColliderHit)|| (this.CommandRunLeft && !this.isHurt && health > 0)) {
			Quaternion quaternion = BossAnim.transform.rotation;
			// The quaternion's y component is written directly: 0 for left, 180 for right.
			quaternion.y = 0;
			BossAnim.transform.rotation = quaternion;
			// 0.13 units per call, and Update calls this once per active frame, so at 60 frames
			// per second that is about 7.8 units per second.
			BossMove(-0.1300f, 0);
		} else if ((Input.GetKey(KeyCode.I) && !this._BossRightColliderHit)|| (this.CommandRunRight && !this.isHurt && health > 0)) {
			Quaternion quaternion = BossAnim.transform.rotation;
			quaternion.y = 180;
			BossAnim.transform.rotation = quaternion;
			BossMove(0.1300f, 0);
		} 
		if (Input.GetKeyDown(KeyCode.O) || (this.CommandJump && !this.isHurt && health > 0)) {
			// The axes are rotated by BossObj's rotation, and inputJump is held for 0.15 s before
			// ManageBossAnimation starts.
			Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			BossMotor.inputMoveDirection = BossObj.transform.rotation * directionVector;
			BossMotor.inputJump = true;
			yield return new WaitForSeconds(0.1500f);
			this.BossMotor.inputJump = false;
		} 
		StartCoroutine(this.ManageBossAnimation());
	}
	
	/// <summary>
	/// Hit response. It marks the boss hurt unless already "Dead", redraws the meter, and turns the
	/// collider off for 0.75 s so a second trigger cannot land during that time. It then declares
	/// death if health is 0 or below. Trace: from 105, eighteen hits of 6 reach -3.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateBossHealth()
	{
		if (animState != "Dead") {
			this.isHurt = true;
		} 
		MainGameScript.DrawBossLifeMeter(health);
		((Component)(((Component)(this)).GetComponent<Renderer>())).GetComponent<Collider>().enabled = false;
		yield return new WaitForSeconds(0.7500f);
		((Component)(((Component)(this)).GetComponent<Renderer>())).GetComponent<Collider>().enabled = true;
		if (health <= 0) {
			this.animState = "BossDead";
			BossState = "Dead";
		} 
	}
	
	/// <summary>
	/// Spawns the calendar piece 0.3 right, 2.75 above and 1 behind the boss, turned 180° about y.
	/// It passes tmpId, shows the piece with its appear animation, and hides it after 3 s.
	/// </summary>
	public virtual System.Collections.IEnumerator CreateCalendarPiece(int tmpId)
	{
		GameObject tmpGO = null;
		tmpGO = (GameObject)Instantiate(CalendarPiece, new Vector3(((Component)(this)).transform.position.x + 0.3000f, ((Component)(this)).transform.position.y + 2.7500f, ((Component)(this)).transform.position.z + 1), Quaternion.Euler(0, 180, 0));
		((GameObject)tmpGO).SendMessage("SetCalendarId", tmpId);
		((GameObject)tmpGO).SendMessage("SetCalPieceVisibility", true);
		((GameObject)tmpGO).SendMessage("AppearAnimation", true);
		yield return new WaitForSeconds(3);
		((GameObject)tmpGO).SendMessage("SetCalPieceVisibility", false);
	}
	
	/// <summary>
	/// Body contact from the player's sprite or foot collider calls
	/// PlayerScript.ChangePlayerHealth(1), unless the player is whipping or the boss is hidden.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		if ((((Component)(collision.transform)).tag == "PlayerSprite" || ((Component)(collision.transform)).tag == "PlayerFootCollider") && !PlayerScript.IsPlayerWhipping() && ((Component)(this)).GetComponent<Renderer>().enabled) {
			PlayerScript.ChangePlayerHealth(1);
		} 
	}
	
	/// <summary>
	/// Boomerang or whip hits cost 6 health each and count toward the teleport trigger. Direct
	/// contact here costs the player health even during a whip, unlike OnCollisionEnter. Both
	/// checks need health at 0 or above and a visible boss.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if ((((Component)(other)).tag == "Boomerang" || ((Component)(other)).tag == "WhipHitBox") && health >= 0 && ((Component)(this)).GetComponent<Renderer>().enabled) {
			health -= 6;
			DisappearHitCounter++;
			MainGameScript.QueSound("BossHit");
			StartCoroutine(this.UpdateBossHealth());
		} 
		if ((((Component)(other)).tag == "PlayerSprite" || ((Component)(other)).tag == "PlayerFootCollider") && health >= 0 && ((Component)(this)).GetComponent<Renderer>().enabled) {
			PlayerScript.ChangePlayerHealth(1);
		} 
	}
	
	/// <summary>
	/// Sets BossAnim from the object tagged "BossSprite"; ManageBossAnimation, ThrowCorn and the
	/// death sequence all play clips through it.
	/// </summary>
	public virtual void Main()
	{
		this.BossAnim = (tk2dSpriteAnimator)GameObject.FindGameObjectWithTag("BossSprite").GetComponent(typeof(tk2dSpriteAnimator));
	}
}
