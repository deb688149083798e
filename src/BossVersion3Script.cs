/*
 * Runs a Unity boss fight through a string state machine held in the static BossState, which moves
 * from "Wait" to "FillPowerMeter", "Live", "Dead" and, in battle royal fights, "DeadSeqOver".
 * Start resets the fight state, and Update then keeps the sprite object glued to BossObj every
 * frame. While the game is unpaused, no dialogue is running and the fight has been marked in
 * progress, Update steers the boss toward the player and starts movement, animation and attack
 * coroutines. Those coroutines coordinate only through shared flags such as AllowAttack,
 * AllowBossMovement, AttackType, AttackTypeQue, CommandTaunt and DisappearReappearInProgress.
 * Weapon hits arrive through OnTriggerEnter, lower the static health and lead, through
 * UpdateBossHealth, to the death sequence.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class BossVersion3Script : MonoBehaviour
{
	/// <summary>
	/// Looked up on BossObj in Start; UserInputBossCheck drives jumps through its inputJump and
	/// inputMoveDirection.
	/// </summary>
	private BossCharacterMotor BossMotor;

	public  GameObject bossWallObj;

	/// <summary>
	/// Recorded in Start; FireBlueTidleWave teleports the boss back to this x and uses the recorded
	/// y as the base height for its sparkles and wave.
	/// </summary>
	public  float bossOrigXCord;

	public  float bossOrigYCord;

	/// <summary>
	/// Bounds for the random x that DisappearReappear teleports to; Start sets them only for
	/// bossType 6, with a different span for the battle royal arena.
	/// </summary>
	public  float bossXCordMinRange;

	public  float bossXCordMaxRange;

	/// <summary>
	/// While true, Update skips UserInputBossCheck and the whole "Live" logic, so the boss neither
	/// moves nor picks attacks during a teleport.
	/// </summary>
	public  bool DisappearReappearInProgress;

	/// <summary>
	/// Raised by each weapon hit in OnTriggerEnter; once the hurt animation finishes with this at 2
	/// or more, ManageBossAnimation zeroes it and starts DisappearReappear, so a bossType 6
	/// teleports after every second hit.
	/// </summary>
	public  int DisappearHitCounter;

	public  bool ThrowBonesInProgress;

	/// <summary>
	/// Copied from bossType on every active frame so static callers can read it through
	/// GetBossType.
	/// </summary>
	[NonSerialized]
	public  static int _bossType;

	public  int bossType;

	public  int ThisBossCalId;

	public  float Zoffset;

	public  bool isAttacking;

	public  bool isGrounded;

	public  bool isHurt;

	public  bool AnimOverRide;

	public  GameObject BossStartBattleCollider;

	public  GameObject BossDeathParticleObj;

	public  GameObject MagicSparkle;

	public  GameObject StingerObj;

	public  GameObject PoofPrefab;

	public  GameObject TauntWhiteFireWallObj;

	/// <summary>
	/// Counter used as a field by FireBlueTidleWave and ShootLightningBall; the other coroutines
	/// declare a local i that hides it.
	/// </summary>
	public  int i;

	/// <summary>
	/// Stays 0 until the death sequence starts; UpdateBossDeathSeq sets it to 2 before its first
	/// yield, which stops Update from restarting that sequence.
	/// </summary>
	public  int DeadCounter;

	public  int AttackCounter;

	public  bool CommandJump;

	public  bool CommandRunLeft;

	public  bool CommandRunRight;

	public  bool CommandTaunt;

	public  bool CommandIdle;

	/// <summary>
	/// Counts consecutive active frames in which chrController is not grounded and drops back to 0
	/// on the first grounded frame.
	/// </summary>
	public  int isNotGroundedCounter;

	[NonSerialized]
	public static int health;

	public  GameObject beePrefab;

	[NonSerialized]
	public static string BossState;

	public  int AttackType;

	public  GameObject BossObj;

	public  GameObject BossLeftCollider;

	[NonSerialized]
	public static bool BossLeftColliderHit;

	[NonSerialized]
	public static bool BossRightColliderHit;

	public  bool _BossLeftColliderHit;

	public  bool _BossRightColliderHit;

	/// <summary>
	/// Guard for BossMove; since CharacterController.Move runs synchronously, it is only true
	/// during that call.
	/// </summary>
	public  bool moving;

	public  CharacterMotor chrMotor;

	public  CharacterController chrController;

	public  tk2dSpriteAnimator BossAnim;

	public  string tmpAnimState;

	public  string animState;

	/// <summary>
	/// FillPowerMeter increments this on each start, and only the start that makes it 1 runs the
	/// fill. Update starts that coroutine every frame while BossState is "FillPowerMeter", so every
	/// later start does nothing.
	/// </summary>
	public  int isFillLifeMeterRunning;

	public  int tmpX;

	public  int tmpY;

	public  GameObject ClawEffectObj;

	public  GameObject FireballObj;

	public  GameObject LightningBallObj;

	public  GameObject CalendarPiece;

	public  GameObject MaizeWallTidleWave;

	/// <summary>
	/// 1 when the player is to the right of the boss, 0 when the player is left of it or level;
	/// Update compares it with PreviousDirection to spot a turn.
	/// </summary>
	public  int CurrentDirection;

	public  int PreviousDirection;

	public  bool isStunned;

	/// <summary>
	/// Set when an attack finishes (1 after the bone throw, 2 after the wave); AttackTypeQue holds
	/// an attack picked from the health bands and is cleared in the same frame it is acted on.
	/// </summary>
	public  int LastAttackType;

	public  int AttackTypeQue;

	/// <summary>
	/// Gates attack selection in Update; ManageBossAnimation also plays the idle clip only while
	/// this is true.
	/// </summary>
	public  bool AllowAttack;

	public  bool AllowBossMovement;

	public  GameObject Lightning;

	public  int BossLifePhase1Counter;

	public  int BossLifePhase2Counter;

	public  int BossLifePhase3Counter;

	public  GameObject ChaacBossCollapsibleFloorObj;

	public  int LifePhase;

	public  GameObject whitePoofPrefab;

	/// <summary>
	/// Incremented by each MoveToThrone. The caps are cumulative across both health bands: if three
	/// throne attacks ran while health was 50 to 80, at most six more run while it is 1 to 49.
	/// </summary>
	public  int ThroneAttackCycleCounter;

	/// <summary>
	/// Height of the BossController, captured three seconds into Start; MoveToThrone restores it
	/// after the throne visit, and FireBlueTidleWave compares against it.
	/// </summary>
	public  float origYCord;

	public  GameObject mediumFlameObj;

	public  bool ThroneAttackInProgress;

	public  bool okToStart;

	/// <summary>
	/// Mirrors the static _inProgress at the top of every Update; the static is set by
	/// SetInProgress or at the end of BattleRoyalFillPowerMeter.
	/// </summary>
	public  bool inProgress;

	[NonSerialized]
	public static bool _inProgress;

	/// <summary>
	/// Random offsets in the range ±1.5 that FillPowerMeter applies to each sparkle it spawns
	/// around the boss.
	/// </summary>
	public  float sparkleXoffset;

	public  float sparkleYoffset;

	/// <summary>
	/// Unity runs Start as a coroutine: every fight flag is reset at once, and only after three
	/// seconds is the resting height recorded and the object moved onto the "Hitable" layer.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		okToStart = false;
		inProgress = false;
		BossVersion3Script._inProgress = false;
		ThroneAttackCycleCounter = 0;
		ThroneAttackInProgress = false;
		LifePhase = 1;
		BossLifePhase1Counter = 0;
		BossLifePhase2Counter = 0;
		BossLifePhase3Counter = 0;
		CurrentDirection = 0;
		PreviousDirection = 0;
		isStunned = false;
		LastAttackType = 0;
		AttackTypeQue = 0;
		AllowAttack = true;
		AllowBossMovement = true;
		DisappearHitCounter = 0;
		bossOrigXCord = this.transform.position.x;
		bossOrigYCord = this.transform.position.y;
		// The teleport range depends on whether this is a regular fight or the battle royal arena,
		// since the two use different world coordinates.
		if (this.bossType == 6)
		{
			if (!MainGameScript._battleRoyalForceBossFight)
			{
				bossXCordMinRange = -26f;
				bossXCordMaxRange = 5f;
			}
			else
			{
				bossXCordMinRange = -4f;
				bossXCordMaxRange = 30f;
			}
			DisappearReappearInProgress = false;
			ThrowBonesInProgress = false;
		}
		AnimOverRide = false;
		BossState = "Wait";
		Zoffset = -0.05f;
		isNotGroundedCounter = 0;
		BossMotor = (BossCharacterMotor)BossObj.GetComponent(typeof(BossCharacterMotor));
		isAttacking = false;
		// The meter starts empty and is only filled by FillPowerMeter or
		// BattleRoyalFillPowerMeter.
		health = 0;
		isHurt = false;
		// Clears BossScript's static collider flags, which Update copies into _BossLeftColliderHit
		// and _BossRightColliderHit.
		BossScript.BossLeftColliderHit = false;
		BossScript.BossRightColliderHit = false;
		// Both components come from the object tagged "BossController"; Update reads isGrounded
		// from it and BossMove moves it.
		chrMotor = (CharacterMotor)GameObject.FindGameObjectWithTag("BossController").GetComponent(typeof(CharacterMotor));
		chrController = (CharacterController)GameObject.FindGameObjectWithTag("BossController").GetComponent(typeof(CharacterController));
		if (this.bossType == 1)
		{
			animState = "Jaguar_Idle";
			CommandIdle = true;
		}
		if (this.bossType == 2)
		{
			animState = "Idle";
		}
		if (this.bossType == 6)
		{
			animState = "Idle";
		}
		AttackType = 0;
		CommandJump = false;
		AttackCounter = 0;
		DeadCounter = 0;
		isFillLifeMeterRunning = 0;
		CommandTaunt = false;
		// Until this wait ends, origYCord is still 0 and the object stays on its original layer.
		yield return new WaitForSeconds((float)3);
		origYCord = GameObject.FindGameObjectWithTag("BossController").transform.position.y;
		int tmpLayerName = default(int);
		tmpLayerName = LayerMask.NameToLayer("Hitable");
		this.gameObject.layer = tmpLayerName;
	}

	public static int GetBossType()
	{
		return _bossType;
	}

	public virtual void SetInProgress()
	{
		_inProgress = true;
		inProgress = true;
	}

	/// <summary>
	/// The z pin and sprite alignment run once unconditionally, so the sprite keeps following
	/// BossObj even while paused or in dialogue, and again inside the active branch after movement
	/// has been started.
	/// </summary>
	public virtual void Update()
	{
		Vector3 bossPos = BossObj.transform.position;
		bossPos.z = Zoffset;
		BossObj.transform.position = bossPos;
		// The sprite object tagged "BossSprite" is held at a fixed offset from BossObj.
		float spriteX = BossObj.transform.position.x + 0.04100005f;
		Vector3 spritePos = GameObject.FindGameObjectWithTag("BossSprite").transform.position;
		spritePos.x = spriteX;
		GameObject.FindGameObjectWithTag("BossSprite").transform.position = spritePos;
		float spriteY = BossObj.transform.position.y + 0.8467674f;
		spritePos = GameObject.FindGameObjectWithTag("BossSprite").transform.position;
		spritePos.y = spriteY;
		GameObject.FindGameObjectWithTag("BossSprite").transform.position = spritePos;
		inProgress = _inProgress;
		// Dialogue only suspends the fight once it is in progress; otherwise okToStart is true.
		if (DialogueScript.GetDialogueInProgress() && inProgress)
		{
			okToStart = false;
		}
		else
		{
			okToStart = true;
		}
		// For every bossType except 8, the life meter is redrawn each frame and the current boss
		// ID is published.
		if (this.bossType != 8 && okToStart && inProgress)
		{
			MainGameScript.DrawBossLifeMeter(health);
			MainGameScript.currentBossID = this.bossType;
		}
		// A timeScale of 0.1 or less counts as paused, and nothing below runs.
		if (!(Time.timeScale <= 0.1f) && okToStart && inProgress)
		{
			BossVersion3Script._bossType = this.bossType;
			// The start-battle trigger flag is consumed once here and moves the fight into the
			// meter fill.
			if (BossStartBattleColliderScript.StartBattleTriggerHit)
			{
				BossStartBattleColliderScript.StartBattleTriggerHit = false;
				BossState = "FillPowerMeter";
				Debug.Log((object)"FillPowerMeter");
			}
			bossPos = BossObj.transform.position;
			bossPos.z = Zoffset;
			BossObj.transform.position = bossPos;
			// A new UserInputBossCheck coroutine is started on every active frame; it in turn
			// starts ManageBossAnimation.
			if (!DisappearReappearInProgress)
			{
				StartCoroutine(UserInputBossCheck());
			}
			spriteX = BossObj.transform.position.x + 0.04100005f;
			spritePos = GameObject.FindGameObjectWithTag("BossSprite").transform.position;
			spritePos.x = spriteX;
			GameObject.FindGameObjectWithTag("BossSprite").transform.position = spritePos;
			spriteY = BossObj.transform.position.y + 0.8467674f;
			spritePos = GameObject.FindGameObjectWithTag("BossSprite").transform.position;
			spritePos.y = spriteY;
			GameObject.FindGameObjectWithTag("BossSprite").transform.position = spritePos;
			_BossLeftColliderHit = BossScript.BossLeftColliderHit;
			_BossRightColliderHit = BossScript.BossRightColliderHit;
			isGrounded = chrController.isGrounded;
			if (!isGrounded)
			{
				isNotGroundedCounter++;
			}
			else
			{
				isNotGroundedCounter = 0;
			}
			// Restarted every frame in this state; the isFillLifeMeterRunning counter makes only
			// the first start do the fill.
			if (BossState == "FillPowerMeter")
			{
				StartCoroutine(FillPowerMeter());
			}
			if (BossState == "Live" && !DisappearReappearInProgress)
			{
				// A change of facing halts running and stuns the boss for 0.5 s, during which the
				// chase logic below is skipped.
				if (PreviousDirection != CurrentDirection)
				{
					CommandRunLeft = false;
					CommandRunRight = false;
					CommandIdle = true;
					StartCoroutine("StunBoss", 0.5f);
				}
				PreviousDirection = CurrentDirection;
				if (!isStunned && AllowBossMovement && !CommandTaunt && !DisappearReappearInProgress)
				{
					// The boss runs toward the player: if its x is less than the player's, it runs
					// right and sets direction 1; otherwise it runs left and sets direction 0.
					if (!(this.transform.position.x >= GameObject.FindGameObjectWithTag("PlayerController").transform.position.x))
					{
						CommandRunLeft = false;
						CommandRunRight = true;
						CurrentDirection = 1;
					}
					else
					{
						CommandRunLeft = true;
						CommandRunRight = false;
						CurrentDirection = 0;
					}
				}
				// A new attack is chosen only when nothing is queued or running and AllowAttack is
				// set. Example at health 65: MoveToThrone(1) starts if fewer than three throne
				// cycles have run, and the 30 to 79 band also queues the wave in the same frame.
				if (AttackTypeQue == 0 && AttackType == 0 && AllowAttack && !DisappearReappearInProgress)
				{
					if (this.bossType == 6)
					{
						if (health >= 50 && health <= 80)
						{
							if (ThroneAttackCycleCounter < 3)
							{
								if (!ThroneAttackInProgress)
								{
									StartCoroutine("MoveToThrone", 1);
								}
							}
						}
						if (health >= 1 && health <= 49)
						{
							if (ThroneAttackCycleCounter < 9)
							{
								if (!ThroneAttackInProgress)
								{
									StartCoroutine("MoveToThrone", 2);
								}
							}
						}
						// Health 80 falls in both the 50 to 80 throne band and this band; the bone
						// attack is queued only when MainGameScript.CalcDistance holds for the
						// player and boss x with 5.
						if (health >= 80 && health <= 100 && MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x, this.transform.position.x, 5))
						{
							AttackTypeQue = 1;
						}
						if (health >= 30 && health <= 79)
						{
							AttackTypeQue = 2;
						}
						// Health from 1 to 4 matches none of the queue bands, so only throne
						// attacks can still start there.
						if (health >= 5 && health <= 29 && MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x, this.transform.position.x, 5))
						{
							AttackTypeQue = 1;
						}
					}
				}
				if (this.bossType == 6 && !DisappearReappearInProgress)
				{
					// The queue is acted on at once: the bone attack fires 25 stingers.
					if (AttackTypeQue == 1)
					{
						StopBossMovement();
						AttackTypeQue = 0;
						AttackType = 1;
						StartCoroutine("ThrowBones", 25);
					}
					// The wave attack locks both attacks and movement until FireBlueTidleWave
					// releases them.
					if (AttackTypeQue == 2)
					{
						StopBossMovement();
						AllowAttack = false;
						AllowBossMovement = false;
						CommandTaunt = true;
						AttackTypeQue = 0;
						AttackType = 2;
						StartCoroutine("FireBlueTidleWave");
					}
				}
			}
			// DeadCounter becomes 2 before UpdateBossDeathSeq first yields, so only the first
			// start in the "Dead" state runs the sequence.
			if (BossState == "Dead")
			{
				CommandRunLeft = false;
				CommandRunRight = false;
				CommandJump = false;
				if (DeadCounter <= 1)
				{
					StartCoroutine("UpdateBossDeathSeq", (object)true);
				}
			}
			// Getting hurt or teleporting cancels a running bone throw. StopCoroutine by name
			// works here because ThrowBones was started by name, and the lines below restore the
			// flags that ThrowBones would otherwise reset at its end.
			if (isHurt && ThrowBonesInProgress || DisappearReappearInProgress && ThrowBonesInProgress)
			{
				StopCoroutine("ThrowBones");
				ThrowBonesInProgress = false;
				AllowBossMovement = true;
				LastAttackType = 1;
				AttackType = 0;
				AllowAttack = true;
				ThrowBonesInProgress = false;
				CommandTaunt = false;
				CommandIdle = true;
			}
		}
	}

	/// <summary>
	/// Static meter fill for battle royal fights: player control is locked, any submenu is forced
	/// shut, and the meter is filled in 5-point steps 0.075 s apart. After drawing 100 the loop
	/// adds 5 once more, so health ends at 105 and control returns; _inProgress is then set.
	/// </summary>
	public static System.Collections.IEnumerator BattleRoyalFillPowerMeter()
	{
		PlayerScript.AllowPlayerControl = false;
		PlayerScript.AllowChrControllerInput = false;
		float meterX = GameObject.FindGameObjectWithTag("HUD").transform.position.x + 29.75f;
		Vector3 meterPos = GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position;
		meterPos.x = meterX;
		GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position = meterPos;
		MainGameScript.SetHudGemCountVisible(false);
		if (PlayerScript.subMenuAnimInProgress)
		{
			PlayerScript.SetForceClosedSubMenu();
		}
		else if (PlayerScript.subMenuVisible)
		{
			PlayerScript.SetForceClosedSubMenu();
		}
		health = 0;
		while (health <= 100)
		{
			MainGameScript.DrawBossLifeMeter(health);
			MainGameScript.QueSound("EnemyHit");
			yield return new WaitForSeconds(0.075f);
			health += 5;
		}
		if (health >= 100)
		{
			BossState = "Live";
			PlayerScript.AllowPlayerControl = true;
			PlayerScript.AllowChrControllerInput = true;
		}
		_inProgress = true;
	}

	/// <summary>
	/// Started by name from Update. Stuns that overlap are not counted, so the first one to finish
	/// clears isStunned.
	/// </summary>
	public virtual System.Collections.IEnumerator StunBoss(float StunTimer)
	{
		isStunned = true;
		yield return new WaitForSeconds(StunTimer);
		isStunned = false;
	}

	/// <summary>
	/// Clears every movement command and leaves only idle set.
	/// </summary>
	public virtual void StopBossMovement()
	{
		CommandRunLeft = false;
		CommandRunRight = false;
		CommandJump = false;
		CommandTaunt = false;
		CommandIdle = true;
	}

	/// <summary>
	/// After a 3.5 s delay the meter is drawn from 0 to 100 in 21 steps 0.075 s apart, each with a
	/// hit sound and a sparkle at a random offset. As in the battle royal fill, health ends at 105;
	/// the fight then goes "Live" and player control returns.
	/// </summary>
	public virtual System.Collections.IEnumerator FillPowerMeter()
	{
		isFillLifeMeterRunning++;
		if (isFillLifeMeterRunning == 1)
		{
			PlayerScript.okToUpdateBird = false;
			yield return new WaitForSeconds(3.5f);
			float meterX = GameObject.FindGameObjectWithTag("HUD").transform.position.x + 29.75f;
			Vector3 meterPos = GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position;
			meterPos.x = meterX;
			GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position = meterPos;
			MainGameScript.SetHudGemCountVisible(false);
			health = 0;
			while (health <= 100)
			{
				MainGameScript.DrawBossLifeMeter(health);
				MainGameScript.QueSound("EnemyHit");
				sparkleXoffset = UnityEngine.Random.Range(-1.5f, 1.5f);
				sparkleYoffset = UnityEngine.Random.Range(-1.5f, 1.5f);
				UnityEngine.Object.Instantiate(MagicSparkle, new Vector3(this.transform.position.x + sparkleXoffset, this.transform.position.y + sparkleYoffset, this.transform.position.z), Quaternion.identity);
				yield return new WaitForSeconds(0.075f);
				health += 5;
			}
			if (health >= 100)
			{
				BossState = "Live";
				PlayerScript.AllowPlayerControl = true;
				PlayerScript.PlayerWalkingIntoBossRoom = false;
			}
		}
	}

	/// <summary>
	/// Spawns nine bursts 0.03 s apart at random offsets within ±1.25 of the BossController at z
	/// -4; of these, only the burst with i == 3 is a sparkle and the rest are white poofs.
	/// </summary>
	public virtual System.Collections.IEnumerator AppearPoof()
	{
		int i = default(int);
		float randX = default(float);
		float randY = default(float);
		i = 0;
		while (i < 9)
		{
			randX = UnityEngine.Random.Range(-1.25f, 1.25f);
			randY = UnityEngine.Random.Range(-1.25f, 1.25f);
			if (i == 3 || i == 9 || i == 12)
			{
				UnityEngine.Object.Instantiate(MagicSparkle, new Vector3(GameObject.FindGameObjectWithTag("BossController").transform.position.x + randX, GameObject.FindGameObjectWithTag("BossController").transform.position.y + randY, -4f), Quaternion.identity);
			}
			else
			{
				UnityEngine.Object.Instantiate(whitePoofPrefab, new Vector3(GameObject.FindGameObjectWithTag("BossController").transform.position.x + randX, GameObject.FindGameObjectWithTag("BossController").transform.position.y + randY, -4f), Quaternion.identity);
			}
			yield return new WaitForSeconds(0.03f);
			i++;
		}
	}

	/// <summary>
	/// Throne attack: the boss taunts for 2 s, jumps to fixed throne coordinates chosen by arena,
	/// and after screen shakes runs the attack selected by atkType. It then drops back to origYCord
	/// with its x left at the throne. ThroneAttackInProgress stays true for the whole run, which
	/// keeps Update from starting another one.
	/// </summary>
	public virtual System.Collections.IEnumerator MoveToThrone(int atkType)
	{
		int i = default(int);
		StopBossMovement();
		ThroneAttackCycleCounter++;
		ThroneAttackInProgress = true;
		Debug.Log((object)RuntimeServices.op_Addition(".............. MoveToThrone().....", ThroneAttackCycleCounter.ToString()));
		StartCoroutine(AppearPoof());
		MainGameScript.QueSound("SndThunder");
		CommandIdle = false;
		isHurt = false;
		CommandTaunt = true;
		BossAnim.Play("Death_Taunt");
		yield return new WaitForSeconds(2f);
		if (!MainGameScript._battleRoyalForceBossFight)
		{
			Vector3 throneXPos = GameObject.FindGameObjectWithTag("BossController").transform.position;
			throneXPos.x = 190.4f;
			GameObject.FindGameObjectWithTag("BossController").transform.position = throneXPos;
			Vector3 throneYPos = GameObject.FindGameObjectWithTag("BossController").transform.position;
			throneYPos.y = -46.7f;
			GameObject.FindGameObjectWithTag("BossController").transform.position = throneYPos;
		}
		else
		{
			Vector3 throneXPos = GameObject.FindGameObjectWithTag("BossController").transform.position;
			throneXPos.x = 333f;
			GameObject.FindGameObjectWithTag("BossController").transform.position = throneXPos;
			Vector3 throneYPos = GameObject.FindGameObjectWithTag("BossController").transform.position;
			throneYPos.y = -49f;
			GameObject.FindGameObjectWithTag("BossController").transform.position = throneYPos;
		}
		yield return new WaitForSeconds(3f);
		MainGameScript.ShakeScreen(5);
		UnityEngine.Object.Instantiate(MagicSparkle, new Vector3(272.5f, 41.5f, -4f), Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
		MainGameScript.ShakeScreen(5);
		UnityEngine.Object.Instantiate(MagicSparkle, new Vector3(272.5f, 41.5f, -4f), Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
		MainGameScript.ShakeScreen(65);
		if (atkType == 1)
		{
			i = 0;
			// atkType 1 launches 13 lightning balls, each with a sparkle, 0.2 s apart from a fixed
			// spot that depends on the arena.
			while (i < 13)
			{
				if (!MainGameScript._battleRoyalForceBossFight)
				{
					UnityEngine.Object.Instantiate(MagicSparkle, new Vector3(190f, -44.3f, -4f), Quaternion.identity);
					UnityEngine.Object.Instantiate(LightningBallObj, new Vector3(190f, -44.3f, -4f), Quaternion.identity);
				}
				else
				{
					UnityEngine.Object.Instantiate(MagicSparkle, new Vector3(333.3f, -47.2f, -4f), Quaternion.identity);
					UnityEngine.Object.Instantiate(LightningBallObj, new Vector3(333.3f, -47.2f, -4f), Quaternion.identity);
				}
				MainGameScript.QueSound("SndGhostAppear");
				yield return new WaitForSeconds(0.2f);
				i++;
			}
		}
		if (atkType == 2)
		{
			float rndX = default(float);
			i = 0;
			while (i <= 16)
			{
				// Random.Range with int arguments excludes the upper bound, so the offset is a
				// whole number from -16 to 15; the 17 flame and poof pairs land that far from the
				// boss x on a fixed floor height.
				rndX = UnityEngine.Random.Range(-16, 16);
				MainGameScript.QueSound("enemydeath");
				UnityEngine.Object.Instantiate(PoofPrefab, new Vector3(GameObject.FindGameObjectWithTag("BossController").transform.position.x - rndX, -52.3f, -4f), Quaternion.identity);
				UnityEngine.Object.Instantiate(mediumFlameObj, new Vector3(GameObject.FindGameObjectWithTag("BossController").transform.position.x - rndX, -52.3f, 0f), Quaternion.identity);
				MainGameScript.QueSound("enemydeath");
				yield return new WaitForSeconds(0.2f);
				i++;
			}
		}
		// This branch is keyed on the AttackType field rather than the atkType argument. It fires
		// 33 lightning balls, smokes the collapsible floor (regular arena only), shakes the screen
		// and then drops the floor.
		if (AttackType == 3)
		{
			Debug.Log((object)"(AttackType == 3.........................>>");
			yield return new WaitForSeconds(1.5f);
			i = 0;
			while (i < 33)
			{
				if (!MainGameScript._battleRoyalForceBossFight)
				{
					UnityEngine.Object.Instantiate(MagicSparkle, new Vector3(272.5f, 41.5f, -4f), Quaternion.identity);
					UnityEngine.Object.Instantiate(LightningBallObj, new Vector3(272.5f, 41.5f, -4f), Quaternion.identity);
				}
				else
				{
					UnityEngine.Object.Instantiate(MagicSparkle, new Vector3(333.3f, -49.2f, -4f), Quaternion.identity);
					UnityEngine.Object.Instantiate(LightningBallObj, new Vector3(333.3f, -49.2f, -4f), Quaternion.identity);
				}
				MainGameScript.QueSound("SndGhostAppear");
				yield return new WaitForSeconds(0.1f);
				i++;
			}
			yield return new WaitForSeconds(3.5f);
			if (!MainGameScript._battleRoyalForceBossFight)
			{
				ChaacBossCollapsibleFloorObj.SendMessage("StartSmokeEffect", (object)true);
				yield return new WaitForSeconds(0.25f);
				ChaacBossCollapsibleFloorObj.SendMessage("StartSmokeEffect", (object)true);
				yield return new WaitForSeconds(0.25f);
				ChaacBossCollapsibleFloorObj.SendMessage("StartSmokeEffect", (object)true);
				yield return new WaitForSeconds(0.25f);
				ChaacBossCollapsibleFloorObj.SendMessage("StartSmokeEffect", (object)true);
			}
			MainGameScript.ShakeScreen(72);
			MainGameScript.QueSound("floorshake");
			yield return new WaitForSeconds(0.2f);
			MainGameScript.QueSound("SndBombExplosion");
			MainGameScript.QueSound("SndBombExplosion");
			yield return new WaitForSeconds(1f);
			MainGameScript.QueSound("SndBombExplosion");
			if (!MainGameScript._battleRoyalForceBossFight)
			{
				ChaacBossCollapsibleFloorObj.SendMessage("StartFalling", (object)true);
			}
			yield return new WaitForSeconds(4.5f);
		}
		yield return new WaitForSeconds(2f);
		StartCoroutine(AppearPoof());
		MainGameScript.QueSound("SndThunder");
		// Only y is restored; x stays wherever the throne placed the boss.
		float returnY = origYCord;
		Vector3 returnPos = GameObject.FindGameObjectWithTag("BossController").transform.position;
		returnPos.y = returnY;
		GameObject.FindGameObjectWithTag("BossController").transform.position = returnPos;
		yield return new WaitForSeconds(0.1f);
		ShowBoss();
		CommandIdle = true;
		yield return new WaitForSeconds(1f);
		// Both flags are released only after the boss has been shown for 1 s, so no new throne
		// attack or chase can begin earlier.
		DisappearReappearInProgress = false;
		ThroneAttackInProgress = false;
	}

	/// <summary>
	/// Death sequence: poofs over the boss, an optional save, a horizontal shrink, then a hidden
	/// renderer and, in regular fights, eight particles and a calendar piece. Later starts find
	/// DeadCounter already at 2 and skip to the battle royal check at the end.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateBossDeathSeq(bool tmp)
	{
		int i;
		float cd;
		Debug.Log((object)RuntimeServices.op_Addition("...UpdateBossDeathSeq()... BEFORE IF : BossState = ", BossState.ToString()));
		if (BossState == "Dead" && DeadCounter == 0)
		{
			DeadCounter = 2;
			Debug.Log((object)RuntimeServices.op_Addition("...UpdateBossDeathSeq()... INSIDE IF : BossState = ", BossState.ToString()));
			if (!MainGameScript._battleRoyalForceBossFight)
			{
				BGMManagerScript.QueSong("StopSong");
			}
			animState = "Dead";
			PlayerScript.okToUpdateBird = true;
			if (!MainGameScript._battleRoyalForceBossFight)
			{
				PlayerScript.bossDefeatedPlayerInv = true;
			}
			BossAnim.Play("Death_Hurt");
			if (this.bossType == 6)
			{
				GameObject[] tmpJFs = GameObject.FindGameObjectsWithTag("MediumFlame");
				int flameIndex = 0;
				GameObject[] array = tmpJFs;
				// The for header destroys each flame after its body has spawned a poof at that
				// flame's position.
				for (int length = array.Length; flameIndex < length; UnityEngine.Object.Destroy(array[flameIndex]), flameIndex++)
				{
					UnityEngine.Object.Instantiate(PoofPrefab, new Vector3(array[flameIndex].transform.position.x - 0.25f, array[flameIndex].transform.position.y, array[flameIndex].transform.position.z), Quaternion.identity);
				}
			}
			Debug.Log((object)"...UpdateBossDeathSeq()... 1");
			for (i = 0; i <= 15; i++)
			{
				// The int overload gives 0 to 4, so each poof is offset by 0 to 2 in steps of 0.5.
				cd = UnityEngine.Random.Range(0, 5);
				MainGameScript.QueSound("blockhit");
				UnityEngine.Object.Instantiate(PoofPrefab, new Vector3(this.transform.position.x - 0.25f + cd / 2f, this.transform.position.y + cd / 2f, this.transform.position.z), Quaternion.identity);
				yield return new WaitForSeconds(0.1f);
			}
			Debug.Log((object)"...UpdateBossDeathSeq()... 2");
			if (!MainGameScript._battleRoyalForceBossFight)
			{
				// In regular fights the defeat and level completion are recorded and the profile
				// is saved before the shrink.
				PlayerScript.SetBossDefeated(this.bossType);
				MainGameScript.SetSaveLevelCompleteFlag(SceneIDScript._thisSceneFileName, true);
				yield return new WaitForSeconds(0.1f);
				MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
				yield return new WaitForSeconds(0.5f);
			}
			Debug.Log((object)"...UpdateBossDeathSeq()... 3");
			// Shrinks x scale by 0.05 per step until it drops below 0.01; from a scale of 1,
			// twenty steps bring it to about 0.
			for (i = 0; i <= 20; i++)
			{
				if (!(this.transform.localScale.x < 0.01f))
				{
					float shrunkX = this.transform.localScale.x - 0.05f;
					Vector3 scale = this.transform.localScale;
					scale.x = shrunkX;
					this.transform.localScale = scale;
					yield return new WaitForSeconds(0.01f);
				}
			}
			Debug.Log((object)"...UpdateBossDeathSeq()... 4");
			DeadCounter = 2;
			yield return new WaitForSeconds(0.25f);
			GetComponent<Renderer>().enabled = false;
			MainGameScript.QueSound("BossDeathMaskSpawn");
			if (!MainGameScript._battleRoyalForceBossFight)
			{
				// Eight particles with staggered delays of 2.0 to 2.7 s and directions 1 to 8.
				GameObject go = UnityEngine.Object.Instantiate(BossDeathParticleObj, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity) as GameObject;
				go.SendMessage("SetRandFaceDelayTimer", (object)2f);
				go.SendMessage("SetParticleDirection", (object)1);
				GameObject go2 = UnityEngine.Object.Instantiate(BossDeathParticleObj, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity) as GameObject;
				go2.SendMessage("SetRandFaceDelayTimer", (object)2.1f);
				go2.SendMessage("SetParticleDirection", (object)2);
				GameObject go3 = UnityEngine.Object.Instantiate(BossDeathParticleObj, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity) as GameObject;
				go3.SendMessage("SetRandFaceDelayTimer", (object)2.2f);
				go3.SendMessage("SetParticleDirection", (object)3);
				GameObject go4 = UnityEngine.Object.Instantiate(BossDeathParticleObj, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity) as GameObject;
				go4.SendMessage("SetRandFaceDelayTimer", (object)2.3f);
				go4.SendMessage("SetParticleDirection", (object)4);
				GameObject go5 = UnityEngine.Object.Instantiate(BossDeathParticleObj, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity) as GameObject;
				go5.SendMessage("SetRandFaceDelayTimer", (object)2.4f);
				go5.SendMessage("SetParticleDirection", (object)5);
				GameObject go6 = UnityEngine.Object.Instantiate(BossDeathParticleObj, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity) as GameObject;
				go6.SendMessage("SetRandFaceDelayTimer", (object)2.5f);
				go6.SendMessage("SetParticleDirection", (object)6);
				GameObject go7 = UnityEngine.Object.Instantiate(BossDeathParticleObj, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity) as GameObject;
				go7.SendMessage("SetRandFaceDelayTimer", (object)2.6f);
				go7.SendMessage("SetParticleDirection", (object)7);
				GameObject go8 = UnityEngine.Object.Instantiate(BossDeathParticleObj, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity) as GameObject;
				go8.SendMessage("SetRandFaceDelayTimer", (object)2.7f);
				go8.SendMessage("SetParticleDirection", (object)8);
				this.StartCoroutine(CreateCalendarPiece(this.ThisBossCalId));
				yield return new WaitForSeconds(3.5f);
				MainGameScript.QueSound("WarpEffect");
			}
		}
		Debug.Log((object)"...UpdateBossDeathSeq()... 5");
		// In battle royal fights, reaching this point hands control back through
		// _battleRoyalCurrentBossJustDiedFlag, moves the state to "DeadSeqOver" so this block runs
		// once, and for bossType 6 destroys the object tagged "Boss6".
		if (MainGameScript._battleRoyalForceBossFight && BossState == "Dead")
		{
			MainGameScript._battleRoyalCurrentBossJustDiedFlag = true;
			BossState = "DeadSeqOver";
			Debug.Log((object)RuntimeServices.op_Addition("_battleRoyalCurrentBossJustDiedFlag = true ...................", (object)MainGameScript._battleRoyalCurrentBossJustDiedFlag));
			Debug.Log((object)"...UpdateBossDeathSeq()... 6 END");
			if (this.bossType == 6)
			{
				UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("Boss6"));
			}
		}
	}

	/// <summary>
	/// Unless AnimOverRide is set, animState is derived from the command flags with running first,
	/// then idle, taunt and jump, and hurt overrides all of them. The matching clip for bossType 5
	/// or 6 is then played.
	/// </summary>
	public virtual System.Collections.IEnumerator ManageBossAnimation()
	{
		if (!AnimOverRide)
		{
			if (isGrounded && CommandJump)
			{
				CommandJump = false;
				if (AttackType == 4)
				{
					MainGameScript.QueSound("bombexplosion");
				}
			}
			if ((CommandRunLeft || CommandRunRight) && !CommandTaunt && !CommandJump)
			{
				animState = "Run";
			}
			else if (!CommandRunLeft && !CommandRunRight && !CommandTaunt && !CommandJump)
			{
				animState = "Idle";
			}
			else if (CommandTaunt)
			{
				animState = "Taunt";
			}
			else if (CommandJump)
			{
				animState = "Jump";
			}
			else if (CommandIdle)
			{
				animState = "Idle";
			}
			if (isHurt)
			{
				animState = "Hurt";
			}
		}
		if (animState == "Idle" && AllowAttack)
		{
			if (this.bossType == 5)
			{
				BossAnim.Play("Chaac_Idle");
			}
			if (this.bossType == 6)
			{
				BossAnim.Play("Death_Idle");
			}
		}
		else if (animState == "Taunt")
		{
			if (this.bossType == 5)
			{
				BossAnim.Play("Chaac_Taunt");
			}
			if (this.bossType == 6)
			{
				BossAnim.Play("Death_Taunt");
			}
		}
		else if (animState == "Run" && isGrounded)
		{
			// A run clip is only started when "Run" is not already playing, so the clip is not
			// restarted every frame.
			if (!BossAnim.IsPlaying("Run"))
			{
				if (this.bossType == 5)
				{
					BossAnim.Play("Chaac_Run");
				}
				if (this.bossType == 6)
				{
					BossAnim.Play("Death_Run");
				}
			}
		}
		else if (animState == "Jump" && !BossAnim.IsPlaying("Jump"))
		{
			BossAnim.Stop();
			if (this.bossType == 6)
			{
				BossAnim.Play("Death_Jump");
			}
		}
		if (this.bossType == 5 && AttackType == 1 && animState != "Hurt" && !BossAnim.IsPlaying("Chaac_Attack"))
		{
			Debug.Log((object)"Play Chaac_Attack......");
			BossAnim.Play("Chaac_Attack");
		}
		if (this.bossType == 6 && AttackType == 1 && animState != "Hurt" && !BossAnim.IsPlaying("Death_Attack"))
		{
			BossAnim.Play("Death_Attack");
		}
		// A hurt clip is followed by a 0.5 s wait, after which isHurt clears. A pending teleport
		// may start, and animState returns to idle unless the boss died meanwhile, in which case
		// isHurt is set again.
		if (animState == "Hurt" && !BossAnim.IsPlaying("Hurt"))
		{
			if (this.bossType == 6)
			{
				BossAnim.Play("Death_Hurt");
			}
			yield return new WaitForSeconds(0.5f);
			isHurt = false;
			if (!DisappearReappearInProgress && DisappearHitCounter >= 2 && this.bossType == 6)
			{
				DisappearHitCounter = 0;
				StartCoroutine(DisappearReappear());
			}
			if (animState != "Dead")
			{
				animState = "Idle";
				CommandIdle = true;
			}
			else
			{
				isHurt = true;
			}
		}
	}

	/// <summary>
	/// Teleport for bossType 6: the boss hides with a poof and thunder, moves to a random x within
	/// the configured range after 1.6 s, and reappears 0.5 s later. DisappearReappearInProgress
	/// covers the whole move.
	/// </summary>
	public virtual System.Collections.IEnumerator DisappearReappear()
	{
		if (this.bossType == 6)
		{
			DisappearReappearInProgress = true;
			StartCoroutine(AppearPoof());
			MainGameScript.QueSound("SndThunder");
			HideBoss();
			yield return new WaitForSeconds(1.5f);
			float randX = default(float);
			randX = UnityEngine.Random.Range(bossXCordMinRange, bossXCordMaxRange);
			yield return new WaitForSeconds(0.1f);
			Vector3 newPos = this.transform.position;
			newPos.x = randX;
			this.transform.position = newPos;
			yield return new WaitForSeconds(0.1f);
			StartCoroutine(AppearPoof());
			MainGameScript.QueSound("SndThunder");
			yield return new WaitForSeconds(0.4f);
			ShowBoss();
			CommandIdle = true;
			DisappearReappearInProgress = false;
		}
	}

	/// <summary>
	/// Disables the collider on this object along with the renderer; OnTriggerEnter and
	/// OnCollisionEnter check renderer.enabled, so a hidden boss neither takes nor deals damage.
	/// </summary>
	public virtual void HideBoss()
	{
		GetComponent<Renderer>().GetComponent<Collider>().enabled = false;
		GetComponent<Renderer>().enabled = false;
	}

	public virtual void ShowBoss()
	{
		GetComponent<Renderer>().GetComponent<Collider>().enabled = true;
		GetComponent<Renderer>().enabled = true;
	}

	/// <summary>
	/// Wave attack: after 1.5 s the boss vanishes, returns to its starting x and reappears. If the
	/// controller sits above origYCord, a column of sparkles is drawn down to the floor. The wave
	/// is launched in the facing direction, movement is freed 2 s later, and attacks are freed 5 s
	/// after that.
	/// </summary>
	public virtual System.Collections.IEnumerator FireBlueTidleWave()
	{
		if (this.bossType == 6)
		{
			yield return new WaitForSeconds(1.5f);
			StartCoroutine(AppearPoof());
			MainGameScript.QueSound("SndThunder");
			HideBoss();
			yield return new WaitForSeconds(1.5f);
			yield return new WaitForSeconds(0.1f);
			Vector3 newPos = this.transform.position;
			newPos.x = bossOrigXCord;
			this.transform.position = newPos;
			yield return new WaitForSeconds(0.1f);
			StartCoroutine(AppearPoof());
			MainGameScript.QueSound("SndThunder");
			yield return new WaitForSeconds(0.5f);
			ShowBoss();
			if (!(GameObject.FindGameObjectWithTag("BossController").transform.position.y <= origYCord))
			{
				// i runs from -3 to 1, placing sparkles at 4.5, 3, 1.5, 0 and -1.5 above
				// bossOrigYCord.
				i = -3;
				while (i <= 1)
				{
					UnityEngine.Object.Instantiate(MagicSparkle, new Vector3(this.transform.position.x, bossOrigYCord - (float)i * 1.5f, this.transform.position.z), Quaternion.identity);
					yield return new WaitForSeconds(0.05f);
					i++;
				}
			}
			// Facing left (0), the wave uses its default direction; facing right, it spawns 2
			// units to the right and is sent SetDirection 2.
			if (CurrentDirection == 0)
			{
				UnityEngine.Object.Instantiate(MagicSparkle, new Vector3(this.transform.position.x, bossOrigYCord, this.transform.position.z), Quaternion.identity);
				UnityEngine.Object.Instantiate(MaizeWallTidleWave, new Vector3(this.transform.position.x, bossOrigYCord - 1.1f, 0f), Quaternion.identity);
			}
			else
			{
				UnityEngine.Object.Instantiate(MagicSparkle, new Vector3(this.transform.position.x + 2f, bossOrigYCord, this.transform.position.z), Quaternion.identity);
				GameObject go = null;
				go = UnityEngine.Object.Instantiate(MaizeWallTidleWave, new Vector3(this.transform.position.x + 2f, bossOrigYCord - 1.1f, 0f), Quaternion.identity);
				go.SendMessage("SetDirection", (object)2);
			}
			CommandTaunt = false;
			CommandIdle = true;
			yield return new WaitForSeconds(2f);
			AllowBossMovement = true;
			yield return new WaitForSeconds(5f);
			LastAttackType = 2;
			AttackType = 0;
			AllowAttack = true;
		}
	}

	/// <summary>
	/// Fires shootCount stingers 0.15 s apart from just left of and above the boss (25 from Update,
	/// about 3.75 s). A 3 s cooldown follows before movement and attacks are allowed again; Update
	/// may stop it early.
	/// </summary>
	public virtual System.Collections.IEnumerator ThrowBones(int shootCount)
	{
		CommandJump = true;
		AllowAttack = false;
		AllowBossMovement = false;
		ThrowBonesInProgress = true;
		int i = default(int);
		GameObject go = null;
		for (i = 0; i < shootCount; i++)
		{
			go = UnityEngine.Object.Instantiate(StingerObj, new Vector3(this.transform.position.x - 0.75f, this.transform.position.y + 0.7f, this.transform.position.z), Quaternion.identity);
			MainGameScript.QueSound("WaterDrip");
			go.SendMessage("SetTexture", (object)361);
			go.SendMessage("SetShotType", (object)361);
			yield return new WaitForSeconds(0.15f);
		}
		CommandTaunt = false;
		ThrowBonesInProgress = false;
		CommandIdle = true;
		AttackType = 0;
		BossAnim.Play("Death_Idle");
		yield return new WaitForSeconds((float)3);
		AllowBossMovement = true;
		LastAttackType = 1;
		AllowAttack = true;
	}

	/// <summary>
	/// Spawns shootCount lightning balls 2.5 s apart while taunting, above the boss in regular
	/// fights or at a fixed spot in the battle royal arena.
	/// </summary>
	public virtual System.Collections.IEnumerator ShootLightningBall(int shootCount)
	{
		CommandTaunt = true;
		i = 0;
		while (i < shootCount)
		{
			MainGameScript.QueSound("BossDeathMaskSpawn");
			if (!MainGameScript._battleRoyalForceBossFight)
			{
				UnityEngine.Object.Instantiate(LightningBallObj, new Vector3(this.transform.position.x, this.transform.position.y + 2f, this.transform.position.z), Quaternion.identity);
			}
			else
			{
				UnityEngine.Object.Instantiate(LightningBallObj, new Vector3(333.3f, -49.2f, this.transform.position.z), Quaternion.identity);
				Debug.Log((object)"ShootLightningBall : here");
			}
			yield return new WaitForSeconds(2.5f);
			i++;
		}
		CommandTaunt = false;
	}

	public virtual void BossMove(float dx, float dy)
	{
		if (!moving)
		{
			moving = true;
			chrController.Move(new Vector3(dx, dy, 0f));
			moving = false;
		}
	}

	/// <summary>
	/// With animation selection frozen, the boss jumps, and after 1 s an explosion and screen shake
	/// start 25 gravity-driven stingers 0.1 s apart at random whole-number x from 500 to 536 and y
	/// -21. AttackType is left at 4.
	/// </summary>
	public virtual System.Collections.IEnumerator JumpShakeAttack()
	{
		AnimOverRide = true;
		AttackCounter++;
		AttackType = 4;
		float i = 0f;
		CommandJump = true;
		yield return new WaitForSeconds(1f);
		if (AttackType == 4)
		{
			MainGameScript.QueSound("bombexplosion");
		}
		MainGameScript.ShakeScreen(70);
		int randX = default(int);
		GameObject go = null;
		i = 0f;
		while (i < 25f)
		{
			randX = UnityEngine.Random.Range(500, 537);
			go = UnityEngine.Object.Instantiate(StingerObj, new Vector3(randX, -21f, this.transform.position.z), Quaternion.identity);
			MainGameScript.QueSound("WaterDrip");
			go.SendMessage("SetTexture", (object)41);
			go.SendMessage("SetDirection", (object)1);
			go.SendMessage("SetXoffset", (object)0);
			go.SendMessage("SetYoffset", (object)(-0.2f));
			go.SendMessage("SetGravity", (object)true);
			go.SendMessage("SetXoffsetUpdate", (object)false);
			yield return new WaitForSeconds(0.1f);
			i += 1f;
		}
		AnimOverRide = false;
	}

	public virtual System.Collections.IEnumerator UserInputBossCheck()
	{
		if (Input.GetKey(KeyCode.U) && !_BossLeftColliderHit || CommandRunLeft && !isHurt)
		{
			Quaternion rotation = BossAnim.transform.rotation;
			rotation.y = 0f;
			BossAnim.transform.rotation = rotation;
			BossMove(-0.13f, 0f);
		}
		else if (Input.GetKey(KeyCode.I) && !_BossRightColliderHit || CommandRunRight && !isHurt)
		{
			Quaternion rotation = BossAnim.transform.rotation;
			rotation.y = 180f;
			BossAnim.transform.rotation = rotation;
			BossMove(0.13f, 0f);
		}
		if (Input.GetKeyDown(KeyCode.O) || (CommandJump && !isHurt))
		{
			Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
			BossMotor.inputMoveDirection = BossObj.transform.rotation * directionVector;
			BossMotor.inputJump = true;
			yield return new WaitForSeconds(0.15f);
			BossMotor.inputJump = false;
		}
		if (animState != "Dead")
		{
			StartCoroutine(ManageBossAnimation());
		}
	}

	/// <summary>
	/// Marks the boss hurt and redraws the meter. The collider is then off for 0.75 s, so no
	/// further hits land in that window, and the boss is declared dead if health has reached 0.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateBossHealth()
	{
		if (animState != "Dead")
		{
			isHurt = true;
		}
		MainGameScript.DrawBossLifeMeter(health);
		GetComponent<Renderer>().GetComponent<Collider>().enabled = false;
		yield return new WaitForSeconds(0.75f);
		GetComponent<Renderer>().GetComponent<Collider>().enabled = true;
		if (health <= 0)
		{
			animState = "BossDead";
			BossState = "Dead";
		}
	}

	/// <summary>
	/// Spawns the calendar piece above the boss, tags it with tmpId, shows it with its appear
	/// animation and hides it again after 3 s.
	/// </summary>
	public virtual System.Collections.IEnumerator CreateCalendarPiece(int tmpId)
	{
		GameObject go = null;
		go = UnityEngine.Object.Instantiate(CalendarPiece, new Vector3(this.transform.position.x + 0.3f, this.transform.position.y + 2.75f, this.transform.position.z + 1f), Quaternion.Euler(0f, 180f, 0f));
		go.SendMessage("SetCalendarId", (object)tmpId);
		go.SendMessage("SetCalPieceVisibility", (object)true);
		go.SendMessage("AppearAnimation", (object)true);
		yield return new WaitForSeconds(3f);
		go.SendMessage("SetCalPieceVisibility", (object)false);
	}

	/// <summary>
	/// Touching the visible boss costs the player 2 health unless the player is whipping at that
	/// moment.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (((Component)collision.transform).tag == "PlayerSprite" || ((Component)collision.transform).tag == "PlayerFootCollider")
		{
			if (!PlayerScript.IsPlayerWhipping() && GetComponent<Renderer>().enabled)
			{
				PlayerScript.ChangePlayerHealth(2);
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Each boomerang or whip hit on a visible boss removes 5 health; at 0 health the guard
		// still passes, so one more hit can take it to -5.
		if (other.tag == "Boomerang" || other.tag == "WhipHitBox")
		{
			if (health >= 0 && GetComponent<Renderer>().enabled)
			{
				health -= 5;
				DisappearHitCounter++;
				MainGameScript.QueSound("BossHit");
				StartCoroutine(UpdateBossHealth());
			}
		}
		// Contact with the player's sprite or foot collider costs the player 2 health while the
		// boss is visible.
		if (!(other.tag == "PlayerSprite") && !(other.tag == "PlayerFootCollider"))
		{
			return;
		}
		if (health >= 0 && GetComponent<Renderer>().enabled)
		{
			PlayerScript.ChangePlayerHealth(2);
		}
	}

	/// <summary>
	/// Finds the animator on the object tagged "BossSprite"; BossAnim stays null until this runs or
	/// the field is assigned by other means.
	/// </summary>
	public virtual void Main()
	{
		BossAnim = (tk2dSpriteAnimator)GameObject.FindGameObjectWithTag("BossSprite").GetComponent(typeof(tk2dSpriteAnimator));
	}
}
