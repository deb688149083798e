/*
 * Runs a shadow boss fight in Unity. Start hides the boss and resets the fight flags, and
 * ShadowAppearSeq drops it in beside the player, fills the life meter and marks the fight in
 * progress. From then on, Update pins the sprite to BossObj each frame and reads the health shown
 * on the meter from the SunGodPropShadowFightScript on sunGodProp. While no dialogue runs, it also
 * steers the controller toward the player and starts an attack chosen by that health.
 * UserInputBossCheck turns the Command flags into CharacterController moves through BossMove and
 * then starts ManageBossAnimation, and shared flags such as ZapBlackBeamInProgress, isWhipping,
 * isStunned and animState block movement, attacks and clips in one another. PullIntoPlayer starts
 * a chain through ContinueEnding, FlickerBlackEffect and ResetCPData that ends by loading the
 * ending scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The bossType value picks which branches run: 5 drives the shadow attacks and clips, 3 the Maize
/// teleport and wave, and 8 keeps Update from drawing the boss life meter.
/// </summary>
[System.Serializable]
public class ShadowSydneyBossScript : MonoBehaviour
{
	/// <summary>
	/// Fetched from BossObj in Start. ShadowAppearSeq turns it off during the scripted hop, and
	/// UserInputBossCheck feeds it jump input.
	/// </summary>
	private BossCharacterMotor BossMotor;

	public GameObject bossWallObj;
	/// <summary>
	/// Start records the spawn position. ShotMaizeWallTidleWave teleports back to this X and spawns
	/// its wave relative to the Y.
	/// </summary>
	public float bossOrigXCord;
	public float bossOrigYCord;
	/// <summary>
	/// Start sets these only when bossType is 3, and DisappearReappear draws its random teleport X
	/// from between them.
	/// </summary>
	public float bossXCordMinRange;
	public float bossXCordMaxRange;
	/// <summary>
	/// While true, Update skips UserInputBossCheck, direction steering and attack selection.
	/// </summary>
	public bool DisappearReappearInProgress;
	/// <summary>
	/// ManageBossAnimation starts DisappearReappear for bossType 3 once this reaches 2, and resets
	/// it to 0.
	/// </summary>
	public int DisappearHitCounter;
	public bool ThrowCornInProgress;

	/// <summary>
	/// Static copy of bossType, refreshed by Update on each frame the fight runs, so GetBossType
	/// can be read without an instance.
	/// </summary>
	[NonSerialized]
	public static int _bossType;
	public int bossType;
	public int ThisBossCalId;
	/// <summary>
	/// Update writes this into BossObj's z on every frame. Start sets it to -0.05.
	/// </summary>
	public float Zoffset;
	public bool isAttacking;
	public bool isGrounded;
	public bool isHurt;
	public bool AnimOverRide;
	public GameObject BossStartBattleCollider;
	public GameObject BossDeathParticleObj;
	public GameObject MagicSparkle;
	public GameObject StingerObj;
	public GameObject PoofPrefab;
	public GameObject whitePoofPrefab;
	public GameObject TauntWhiteFireWallObj;
	/// <summary>
	/// Loop counter for ShootLightningBall, which has no local of its own. The other loops declare
	/// a local i that hides this field.
	/// </summary>
	public int i;

	/// <summary>
	/// Stays 0 until UpdateBossDeathSeq begins and sets it to 2. From then on, Update's DeadCounter
	/// &lt;= 1 check stops restarting that sequence.
	/// </summary>
	public int DeadCounter;
	public int AttackCounter;
	/// <summary>
	/// Update sets the run flags from the player's position. UserInputBossCheck turns them into
	/// moves, and ManageBossAnimation turns them into animState.
	/// </summary>
	public bool CommandJump;
	public bool CommandRunLeft;
	public bool CommandRunRight;
	public bool CommandTaunt;
	public bool CommandIdle;

	/// <summary>
	/// Counts consecutive in-progress frames in which chrController reports not grounded, and drops
	/// back to 0 on landing.
	/// </summary>
	public int isNotGroundedCounter;
	/// <summary>
	/// Starts at 0 and is set to 100 when FillPowerMeter finishes. Command-driven runs and jumps in
	/// UserInputBossCheck need it above 0, and UpdateBossHealth moves to Dead at 0 or below.
	/// </summary>
	public int health;
	public GameObject beePrefab ;

	/// <summary>
	/// Static fight phase shared across instances, taking the values "Wait", "FillPowerMeter",
	/// "Live" and "Dead" in this script.
	/// </summary>
	[NonSerialized] public static string BossState;
	public int AttackType ;
	public GameObject BossObj;
	public GameObject BossLeftCollider;
	[NonSerialized] public static bool BossLeftColliderHit;
	[NonSerialized] public static bool BossRightColliderHit;

	public bool _BossLeftColliderHit;
	public bool _BossRightColliderHit;

	/// <summary>
	/// Set and cleared around the chrController.Move call in BossMove, so a nested BossMove call
	/// returns without moving.
	/// </summary>
	public bool moving;
	public GameObject ShadowBossController;
	public CharacterMotor chrMotor;
	public CharacterController chrController;
	public tk2dSpriteAnimator BossAnim;
	/// <summary>
	/// animState is a string state ("Idle", "Run", "Taunt", "Jump", "Throw", "Hurt", "Dead",
	/// "BossDead", "Shadow_Charge") that ManageBossAnimation maps to tk2d clips. "Throw" also
	/// blocks BossMove.
	/// </summary>
	public string tmpAnimState;
	public string animState;
	/// <summary>
	/// Incremented on each FillPowerMeter start, and the meter fill runs only when it becomes 1.
	/// Update starts FillPowerMeter on every frame of the "FillPowerMeter" state, and the extra
	/// starts do nothing.
	/// </summary>
	public int isFillLifeMeterRunning;


	public int tmpX;
	public int tmpY;

	public GameObject ClawEffectObj;
	public GameObject FireballObj;
	public GameObject LightningBallObj;
	public GameObject CalendarPiece;
	public GameObject MaizeWallTidleWave;
	/// <summary>
	/// 0 means facing or running left and 1 means right, as Update sets them. Spawned projectiles
	/// get CurrentDirection + 1, so they receive 1 or 2.
	/// </summary>
	public int CurrentDirection ;
	/// <summary>
	/// Compared with CurrentDirection in Update: a change of direction stops the run commands and
	/// stuns the boss for one second.
	/// </summary>
	public int PreviousDirection ;
	public bool isStunned;
	public int LastAttackType;
	/// <summary>
	/// Update picks a new attack only while both AttackTypeQue and AttackType are 0. DropBomb,
	/// WhipAttack and the Maize attacks reset AttackType to 0 when they end.
	/// </summary>
	public int AttackTypeQue;

	/// <summary>
	/// ThrowCorn clears both flags for the length of the attack. ShotMaizeWallTidleWave and
	/// ThrowCorn set them back after their cooldown waits.
	/// </summary>
	public bool AllowAttack ;
	public bool AllowBossMovement ;
	public GameObject Lightning;

	/// <summary>
	/// Phase 1 counts frames spent in the melee health band. The counters are zeroed in Start.
	/// </summary>
	public int BossLifePhase1Counter;
	public int BossLifePhase2Counter;
	public int BossLifePhase3Counter;
	public GameObject ChaacBossCollapsibleFloorObj;
	public bool okToStart ;

	/// <summary>
	/// Update copies the static _inProgress into this field on each frame, so SetInProgress has to
	/// set the static for the change to last.
	/// </summary>
	public bool inProgress ;
	[NonSerialized] public static bool _inProgress;
	/// <summary>
	/// Random offsets in -1.5..1.5 that scatter each MagicSparkle around the boss while the meter
	/// fills.
	/// </summary>
	public float sparkleXoffset;
	public float sparkleYoffset;
	/// <summary>
	/// Extra Y for the tidal wave spawn. It is 0 by default and becomes -0.5 in the battle royal
	/// mode.
	/// </summary>
	public float tidleWaveYOffset;

	public GameObject bombObj ;
	public bool powerBlastReady ;
	public GameObject blackBeamChargeObj;
	public bool ZapBlackBeamInProgress;
	public GameObject sunGodProp;
	/// <summary>
	/// Health of the sun god prop, read on each Update. Both the life meter and the attack health
	/// bands use this value rather than health, and FillPowerMeter also uses it as its ramp
	/// counter.
	/// </summary>
	public int sunGodHealth;

	public bool isWhipping;
	public GameObject whipCollider;
	/// <summary>
	/// WhipAttack increments this on entry and swings only when the count is exactly 1. It goes
	/// back to 0 after the swing.
	/// </summary>
	public int whipColliderCount;
	/// <summary>
	/// Blocks the melee band until ShadowAppearSeq ends its last four-second wait or a weapon first
	/// hits the boss in OnTriggerEnter.
	/// </summary>
	public bool firstHit;
	public GameObject shadowSpinObj;
	/// <summary>
	/// UpdateBossHealth counts hits here and starts RecenterBoss on every third one, resetting the
	/// count.
	/// </summary>
	public int shadowHitCount;
	/// <summary>
	/// True from the moment the black beam charge spawns until ZapBlackBeam's ten-second hold ends.
	/// While true, ManageBossAnimation plays Shadow_Charge ahead of other clips.
	/// </summary>
	public bool showChargeAnim ;
	public GameObject shadowSpearObj;
	public bool isSpearing;
	public GameObject shadowBoomerangObj;
	public bool isUsingBoomerang;
	public GameObject blackMediumFlame;
	/// <summary>
	/// MoveFlameEffect spawns a flame puff when this passes 1 and then resets it, so a puff appears
	/// on every second call.
	/// </summary>
	public int mediumFlameDropCounter;
	/// <summary>
	/// Set by PullIntoPlayer. Update then stops clamping the controller's X, and touching the
	/// player sets deathPullShadowHitPlayer instead of hurting the player.
	/// </summary>
	public bool isPulledIntoPlayerDeath;
	public GameObject ShadowBossCubeParticle;
	public bool deathPullShadowHitPlayer;


	/// <summary>
	/// Resets the fight state and caches components. HideBoss runs first so the boss stays
	/// invisible and untouchable until ShadowAppearSeq shows it.
	/// </summary>
	public virtual void  Start (){

		HideBoss();
		isWhipping = false;
		powerBlastReady = false;
		whipColliderCount = 0;
		shadowHitCount = 0;
		isSpearing = false;
		isUsingBoomerang = false;
		deathPullShadowHitPlayer = false;
		isPulledIntoPlayerDeath = false;
		mediumFlameDropCounter = 0;

		showChargeAnim = false;

		firstHit = false;
		ZapBlackBeamInProgress = false;
		okToStart = false;
		inProgress = false;
		_inProgress = false;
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
		// Captured before anything moves the boss, so these hold the scene-placed position.
		bossOrigXCord = this.transform.position.x;
		bossOrigYCord = this.transform.position.y;

		if(bossType == 3) // Maize Boss
		{
			bossXCordMinRange = -26;
			bossXCordMaxRange = 5;
			DisappearReappearInProgress = false;
			ThrowCornInProgress = false;
		}

		AnimOverRide = false;
		BossState = "Wait";
		
		Zoffset = -0.05f;
		
		isNotGroundedCounter = 0;
		// BossMotor comes from BossObj, while chrMotor and chrController come from
		// ShadowBossController. BossMove drives chrController, and jumps go through BossMotor.
		BossMotor = (BossCharacterMotor)BossObj.GetComponent(typeof(BossCharacterMotor));
		
		isAttacking = false;
		
		health = 0;
		isHurt = false;

		// Clears BossScript's static flags, which Update copies into _BossLeftColliderHit and
		// _BossRightColliderHit.
		BossScript.BossLeftColliderHit = false;
		BossScript.BossRightColliderHit = false;
		
		chrMotor = (CharacterMotor)ShadowBossController.GetComponent(typeof(CharacterMotor));

		chrController = (CharacterController)ShadowBossController.GetComponent(typeof(CharacterController));

		animState = "Idle";
		AttackType = 0 ;

		CommandJump = false;
		AttackCounter = 0;
		DeadCounter = 0;
		isFillLifeMeterRunning = 0;
		CommandTaunt = false;
		
		// Puts this object on the "Hitable" layer.
		int _dbobjlayerconversion = default(int);
		_dbobjlayerconversion = LayerMask.NameToLayer("Hitable");
		this.gameObject.layer = _dbobjlayerconversion;
	}
	/// <summary>
	/// Entrance sequence. It enables the tagged shadow controller's motor and CharacterController
	/// and moves the sprite and BossObj to the player's X, and BossObj also to the player's Y. The
	/// boss then hops in ten 0.04-second steps of 0.5 right, with Y steps of _jumpYCord[i] / 1.75.
	/// These Y steps sum to 0, so the hop ends level, about 5 units right of the start if BossMove
	/// lets every step through. After 1.5 s it shows the banner and music. After another 1 s it
	/// starts FillPowerMeter and the spin flicker. After 3 s more it sets the fight in progress and
	/// starts the prop's battle, and 4 s later it enables the melee band.
	/// </summary>
	public virtual System.Collections.IEnumerator ShadowAppearSeq (){
		int i = default(int);
		int[] _jumpYCord = null;
		_jumpYCord = new int[16];
		_jumpYCord = new int[] {0, 2, 2, 1, 0, 0, 0, -1, -2, -2, 0};
		
		((BossCharacterMotor)GameObject.FindGameObjectWithTag("ShadowSydneyController").GetComponent(typeof(BossCharacterMotor))).enabled = true;

		((CharacterController)GameObject.FindGameObjectWithTag("ShadowSydneyController").GetComponent(typeof(CharacterController))).enabled = true;

		// The collider stays off during the hop. Only the trace below turns it back on.
		GetComponent<Renderer>().GetComponent<Collider>().enabled = false;

		System.Single x55 =GameObject.FindGameObjectWithTag("PlayerController").transform.position.x;
		Vector3 x56 =transform.position;
		System.Single x54 =x55;
		x56.x=x54;
		Vector3 x57 =x56;
		transform.position = x57;
		
		System.Single x51 =GameObject.FindGameObjectWithTag("PlayerController").transform.position.x;
		Vector3 x52 =BossObj.transform.position;
		System.Single x50 =x51;
		x52.x=x50;
		Vector3 x53 =x52;
		BossObj.transform.position = x53;
		
	
		System.Single x48 =GameObject.FindGameObjectWithTag("PlayerController").transform.position.y;
		Vector3 x49 =BossObj.transform.position;
		System.Single x47 =x48;
		x49.y=x47;
		Vector3 x58 =x49;
		BossObj.transform.position = x58;

		GetComponent<Renderer>().enabled = true;
		// The motor is off so that the scripted BossMove steps alone drive the controller during
		// the hop.
		BossMotor.enabled = false;

		MainGameScript.QueSound("SndGhostHit");
		
		i = 0;
		while (i <= 9)
		{
			// Each step goes through BossMove, so a step is skipped if the beam, whip, stun, flame
			// drop, Throw state or a prop death counter blocks movement at that moment.
			BossMove( (float)(0.5f), (float)(_jumpYCord[i] / 1.75f) );
			yield return new WaitForSeconds (0.04f);
			// Halfway through the hop, the animator's rotation y component is set to 180, the same
			// value UserInputBossCheck uses for leftward runs.
			if (i == 4)
			{
				int x46 =180;
				Quaternion x44 =BossAnim.transform.rotation;
				float x45 =x46;
				x44.y=x45;
				Quaternion x = x44;
				BossAnim.transform.rotation = x;
			}
			i++;
		}

		BossAnim.Play("Shadow_KneelStand");
		

		GetComponent<Renderer>().GetComponent<Collider>().enabled = true;
		BossMotor.enabled = true;

		yield return new WaitForSeconds (1.5f);

		MainGameScript.SetBossBannerVisibility(true, "shadow");

		BGMManagerScript.QueSong("Boss3");

		yield return new WaitForSeconds (1f);
		// FillPowerMeter's own counter keeps this start from running a second fill alongside the
		// one Update starts.
		StartCoroutine(FillPowerMeter());
		StartCoroutine(ShowShadowSpin(false));

		yield return new WaitForSeconds (3f);
		// Must come before the prop's StartBattle, so that Update begins drawing the meter and
		// running the fight.
		SetInProgress ();
		StartCoroutine(sunGodProp.GetComponent<SunGodPropShadowFightScript>().StartBattle());
		
		yield return new WaitForSeconds (4f);
		firstHit = true;
	}

	/// <summary>
	/// Flickers shadowSpinObj's renderer ten times at 0.04 s per phase, 0.8 s in all. With tmp true
	/// each cycle goes hidden then shown, so the object ends visible. With false it ends hidden.
	/// </summary>
	public virtual System.Collections.IEnumerator ShowShadowSpin (bool tmp){
		int i = default(int);
		i = 0;
		while (i <= 9)
		{
			if(tmp)
				shadowSpinObj.GetComponent<Renderer> ().enabled = false; 
			else
				shadowSpinObj.GetComponent<Renderer> ().enabled = true; 
			yield return new WaitForSeconds (0.04f);
			if(tmp)
				shadowSpinObj.GetComponent<Renderer> ().enabled = true; 
			else
				shadowSpinObj.GetComponent<Renderer> ().enabled = false; 
			yield return new WaitForSeconds (0.04f);
			i++;
		}
	}
	/// <summary>
	/// Starts the black beam. ZapBlackBeam ignores the call if a beam is already running, but
	/// powerBlastReady is set either way.
	/// </summary>
	public virtual void  PowerBlastReady (){
		Debug.Log("PowerBlastReady()....");
		powerBlastReady = true;
		StartCoroutine(ZapBlackBeam());
	}
	public static int GetBossType() {
		return _bossType;
	}
	/// <summary>
	/// Sets the static as well, because Update overwrites inProgress from _inProgress on each
	/// frame.
	/// </summary>
	public virtual void  SetInProgress (){
		_inProgress = true;
		inProgress = true;
	}
	/// <summary>
	/// isSpearing keeps a new spear from spawning until two seconds after the last. During those
	/// two seconds animState "Throw" also freezes BossMove and most clip changes.
	/// </summary>
	public virtual System.Collections.IEnumerator ShotShadowSpear (){
		if(isSpearing == false)
		{
			GameObject sgo = null;
			isSpearing = true;
			MainGameScript.QueSound("Throw");
			animState = "Throw";
			sgo = (GameObject)UnityEngine.Object.Instantiate((GameObject)shadowSpearObj, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler((float)0, (float)0, (float)270));
			// The spear learns its direction (1 left, 2 right), start point and shadow mode by
			// message before StartObj launches it.
			sgo.SendMessage("SetDirection", CurrentDirection+1);
			sgo.SendMessage("SetStartPosition", transform.position);
			sgo.SendMessage("SetShadowMode", true);
			sgo.SendMessage("StartObj", true);
			yield return new WaitForSeconds (2f);
			animState = "Idle";
			isSpearing = false;
		}
	}
	public virtual System.Collections.IEnumerator ShotShadowBoomerang (){
		// The throw is skipped while the prop drops flames or a beam runs. The flag is held for 2
		// s plus 3 s, so at most one boomerang starts per five seconds.
		if(!isUsingBoomerang && !sunGodProp.GetComponent<SunGodPropShadowFightScript>().GetDropFlamesInProgress() && !ZapBlackBeamInProgress)
		{
			GameObject sgo = null;
			isUsingBoomerang = true;
			animState = "Throw";
			MainGameScript.QueSound("Throw");
			sgo = (GameObject)UnityEngine.Object.Instantiate((GameObject)shadowBoomerangObj, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler((float)0, (float)0, (float)270));
			sgo.SendMessage("SetDirection", CurrentDirection+1);
			sgo.SendMessage("SetStartPosition", transform.position);
			sgo.SendMessage("StartObj", true);
			yield return new WaitForSeconds (2f);
			animState = "Idle";
			yield return new WaitForSeconds (3f);
			isUsingBoomerang = false;
		}
	}
	/// <summary>
	/// Per-frame driver. It pins positions and reads the prop's health on every frame. The fight
	/// logic runs only while time is not near paused, no dialogue blocks it, the fight is in
	/// progress and the prop's death counter is 0. A nonzero death counter freezes the boss
	/// afterwards.
	/// </summary>
	public virtual void  Update (){
		System.Single x15 = Zoffset;
		Vector3 x16 = BossObj.transform.position;
		System.Single x14 = x15;
		x16.z=x14;
		Vector3 x17 = x16;
		BossObj.transform.position = x17;

		sunGodHealth = sunGodProp.GetComponent<SunGodPropShadowFightScript>().GetHealth();

		// The sprite follows BossObj with a fixed offset: for BossObj at (10, 2) it sits at
		// (10.041, 2.1).
		System.Single x11 = BossObj.transform.position.x + 0.041f;
		Vector3 x12 = transform.position;
		System.Single x10 = x11;
		x12.x=x10;
		Vector3 x13 = x12;
		transform.position = x13;
		
		System.Single x8 = BossObj.transform.position.y + 0.1f;
		Vector3 x9 = transform.position;
		System.Single x7 = x8;
		x9.y=x7;
		Vector3 x18 = x9;
		transform.position = x18;

		inProgress = _inProgress;

		// Dialogue during the fight pauses the whole fight block, and the life meter stops drawing
		// while it lasts.
		if(DialogueScript.GetDialogueInProgress() && inProgress)
			okToStart=false;
		else
			okToStart=true;

		if(bossType!=8 && okToStart && inProgress)
		{
			MainGameScript.DrawBossLifeMeter(sunGodHealth);
			MainGameScript.currentBossID = bossType;
		}

		if(Time.timeScale > 0.1f && okToStart && inProgress && sunGodProp.GetComponent<SunGodPropShadowFightScript>().GetDeathCounter()==0)
		{
			if(!isPulledIntoPlayerDeath)
			{		
				// Keeps the controller at local X -46 or less. For example, a local X of -40 is
				// pulled back to -46. The clamp is skipped during the death pull, which has to
				// reach the player.
				if(ShadowBossController.transform.localPosition.x > -46)
				{
					System.Single x6 = -46;
					Vector3 x4 = ShadowBossController.transform.localPosition;
					System.Single x5 = x6;
					x4.x=x5;
					Vector3 x3 = x4;
					ShadowBossController.transform.localPosition = x3;
					Debug.Log("Shadow pushed back in bounds");
				}

			}

			_bossType = bossType;

			// The start trigger is consumed once, which moves the fight into the meter-fill state.
			if(BossStartBattleColliderScript.StartBattleTriggerHit) 
			{
				BossStartBattleColliderScript.StartBattleTriggerHit = false; 
				BossState = "FillPowerMeter";
				Debug.Log("FillPowerMeter");
			}
			
			// Starts a fresh UserInputBossCheck coroutine on every frame, which moves the boss and
			// starts ManageBossAnimation.
			if(!DisappearReappearInProgress) 
				StartCoroutine(UserInputBossCheck());
			
			
			_BossLeftColliderHit = BossScript.BossLeftColliderHit;
			_BossRightColliderHit = BossScript.BossRightColliderHit;

			isGrounded = chrController.isGrounded;
			
			if(!isGrounded) 
				isNotGroundedCounter++;
			else 
				isNotGroundedCounter = 0;
			
			
			if(BossState == "FillPowerMeter") 
				StartCoroutine(FillPowerMeter());

			if(BossState == "Live" && !DisappearReappearInProgress)
			{
				// Flipping direction stops the run, requests idle and stuns the boss for one
				// second, so the boss pauses before turning.
				if(PreviousDirection != CurrentDirection)
				{
					CommandRunLeft = false;
					CommandRunRight = false;
					CommandIdle = true;
					StartCoroutine("StunBoss",1.0f);
				}
				
				PreviousDirection = CurrentDirection;
				
				
				// Steers toward a point 3 units right of the player. With the player at x 10, a
				// boss at 12 runs right, and a boss at 14 runs left.
				if(!isStunned && AllowBossMovement && !CommandTaunt && !DisappearReappearInProgress && !ZapBlackBeamInProgress && !isStunned)
				{
					if(transform.position.x < GameObject.FindGameObjectWithTag("PlayerController").transform.position.x+3)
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
				
				
				// A new attack is chosen only while no attack is queued or running, attacks are
				// allowed and no teleport is in progress.
				if(AttackTypeQue==0 && AttackType == 0 && AllowAttack && !DisappearReappearInProgress)
				{
					if(bossType==5)
					{

						// The bands overlap. At 81–110 only the whip can fire, at 70–80 the whip
						// and the bomb are both checked in the same frame, at 50–69 only the bomb,
						// and at 0–49 the spear or the boomerang with a bomb.
						if(sunGodHealth>=70 && sunGodHealth<=110 && firstHit) // Melee attack
						{
							BossLifePhase1Counter++;
							
							// The whip starts when any of the three CalcDistance checks against
							// the player's X passes.
							if(MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x,transform.position.x,4) || MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x,transform.position.x,3) || MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x,transform.position.x,2))
							{	
								StartCoroutine(WhipAttack());
							
							}
						}



						if(sunGodHealth>=50 && sunGodHealth<=80)
						{

							if(MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x,transform.position.x,6))
							{
								StartCoroutine(DropBomb());
							}
						}

						// If the spear-range CalcDistance check fails, the boss throws a boomerang
						// and drops bombs together.
						if(sunGodHealth>=0 && sunGodHealth<=49)
						{
							if(MainGameScript.CalcDistance(GameObject.FindGameObjectWithTag("PlayerController").transform.position.x,transform.position.x,8))
							{
								StartCoroutine(ShotShadowSpear());
							}
							else
							{
								StartCoroutine(ShotShadowBoomerang());
								StartCoroutine(DropBomb());
							}
						}


					}

				}
				
			}
			
			
			if(BossState == "Dead")
			{				
				CommandRunLeft = false;
				CommandRunRight = false;
				CommandJump = false;
				// Update starts this each frame while Dead. Once the sequence sets DeadCounter to
				// 2, the starts stop.
				if(DeadCounter <= 1)
					StartCoroutine("UpdateBossDeathSeq",true);
			}

		}

		// Once the prop's death counter is above zero, the boss is held in idle with all commands
		// and the beam flag cleared, whether or not the fight block ran.
		if(sunGodProp.GetComponent<SunGodPropShadowFightScript>().GetDeathCounter()>0)
		{
			BossAnim.Play("Shadow_Idle");
			
			
			CommandRunLeft = false;
			CommandRunRight = false;
			CommandJump = false;
			isAttacking = false;

			ZapBlackBeamInProgress = false;
		}

		if(sunGodProp.GetComponent<SunGodPropShadowFightScript>().GetDeathCounter()==2)
		{
			// At a death count of exactly 2 the boss also stops colliding.
			GetComponent<Renderer>().GetComponent<Collider>().enabled = false;
		}
	}
	/// <summary>
	/// isWhipping keeps a second whip from starting while one runs. The first call raises
	/// whipColliderCount to 1 and swings. The hitbox spawns 2.75 units in front of the boss after
	/// 0.05 s, the attack clears after 0.65 s, and isWhipping stays set for a further second so the
	/// Whip clip finishes.
	/// </summary>
	public virtual System.Collections.IEnumerator WhipAttack (){
		if(!isWhipping)
		{
			isWhipping = true;
			whipColliderCount++;
			
			if(whipColliderCount==1)
			{	
				MainGameScript.QueSound("Throw");

				yield return new WaitForSeconds (0.05f);
				
				if(CurrentDirection==0)
					UnityEngine.Object.Instantiate((GameObject)whipCollider, new Vector3 (transform.position.x-2.75f, transform.position.y, transform.position.z),Quaternion.identity);
				else
					UnityEngine.Object.Instantiate((GameObject)whipCollider, new Vector3 (transform.position.x+2.75f, transform.position.y, transform.position.z),Quaternion.identity);
				
				yield return new WaitForSeconds (0.65f);

				LastAttackType = 0;
				AttackType = 0;
				whipColliderCount=0;
				Debug.Log("WhipAttack() Done");
				
				yield return new WaitForSeconds (1f);
				isWhipping = false;
			}
			
			
			
			// Clears isWhipping whenever the counter is back at zero or has passed 30.
			if(whipColliderCount>30 || whipColliderCount==0)
			{
				whipColliderCount=0;
				isWhipping = false;
			}
		}

	}
	/// <summary>
	/// Spins the boss toward one of two fixed local X targets: -80 when the player's sprite is
	/// right of the controller, otherwise -51. Each step moves 0.03 * i, so the speed grows: step 1
	/// moves 0.03 and step 10 moves 0.3.
	/// </summary>
	public virtual System.Collections.IEnumerator RecenterBoss (){
		
		float i = default(float);
		float rndX = default(float);
		bool targetFound = default(bool);
		bool movedLeft = default(bool);
		bool movedRight = default(bool);
		
		i = 0;
		targetFound = false;
		movedLeft = false;
		movedRight = false;
		
		
		rndX = UnityEngine.Random.Range((int)-84,(int)-48);
		
		if(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x > ShadowBossController.transform.position.x)
			rndX = -80;
		else
			rndX = -51;

		StartCoroutine(ShowShadowSpin(true));

		while(targetFound==false)
		{
			// The first step that overshoots the target sets the opposite moved flag, and having
			// both flags ends the loop. The i > 300 cap ends it regardless.
			if(ShadowBossController.transform.localPosition.x < rndX)
			{
				i += 1;
				
				System.Single x2 =ShadowBossController.transform.localPosition.x + 0.03f * i;
				Vector3 x3 =ShadowBossController.transform.localPosition;
				System.Single x = x2;
				x3.x=x;
				Vector3 x4 =x3;
				ShadowBossController.transform.localPosition = x4;
				yield return new WaitForSeconds (0.02f);

				movedRight = true;
			}
			
			
			
			if(ShadowBossController.transform.localPosition.x > rndX)
			{
				i += 1;
				
				System.Single x5 =ShadowBossController.transform.localPosition.x - 0.03f * i ;
				Vector3 x6 =ShadowBossController.transform.localPosition;
				System.Single x4 =x5;
				x6.x=x4;
				Vector3 x7 =x6;
				ShadowBossController.transform.localPosition = x7;
				yield return new WaitForSeconds (0.02f);
				movedLeft = true;

				// A beam in progress ends the leftward recenter at once, so ZapBlackBeam's own
				// slide takes over.
				if(ZapBlackBeamInProgress)					targetFound = true;
			}

			// Leaves a flame puff on every second pass.
			MoveFlameEffect();

			if(movedLeft && movedRight || i > 300)
				targetFound = true;
		}
		StartCoroutine(ShowShadowSpin(false));
	}
	/// <summary>
	/// Black beam attack. It stops movement, then slides the controller right with speed growing
	/// 0.03 per step until local X reaches -46, the same bound as Update's clamp. From -56 this
	/// takes 26 steps, because 0.03 × 26 × 27 / 2 ≈ 10.5. The charge then spawns and the boss holds
	/// the charge clip for ten seconds before allowing another beam.
	/// </summary>
	public virtual System.Collections.IEnumerator ZapBlackBeam (){
		if(!ZapBlackBeamInProgress)
		{
			ZapBlackBeamInProgress = true;

			StopBossMovement();
			
			int x99 = 180;
			Quaternion x100 = BossAnim.transform.rotation;
			float x98 = x99;
			x100.y=x98;
			Quaternion x101 = x100;
			BossAnim.transform.rotation = x101;
			
			float i = default(float);
			
			StartCoroutine(ShowShadowSpin(true));

			// Moves only rightward. If the controller already sits at -46 or beyond, the slide is
			// skipped and the beam fires at once.
			while(ShadowBossController.transform.localPosition.x<-46)
			{
				i += 1;
				
				System.Single x95 =ShadowBossController.transform.localPosition.x + 0.03f * i;
				Vector3 x96 =ShadowBossController.transform.localPosition;
				System.Single x93 =x95;
				x96.x=x93;
				Vector3 x97 =x96;
				ShadowBossController.transform.localPosition = x97;
				yield return new WaitForSeconds (0.02f);

				MoveFlameEffect();
			}
			

			showChargeAnim = true;
			
			// The charge object spawns 3 units left of the boss and is launched left, toward the
			// player (BlackBeamMainScript). This script neither tracks nor destroys it.
			GameObject beamObj = (GameObject)UnityEngine.Object.Instantiate((GameObject)blackBeamChargeObj, new Vector3 (transform.position.x-3, transform.position.y, transform.position.z),Quaternion.identity);
			beamObj.SendMessage("InitDirection", 1);
			beamObj.SendMessage("InitBeam", true);

			StartCoroutine(ShowShadowSpin(false));

			yield return new WaitForSeconds (10f);
			ZapBlackBeamInProgress = false;
			powerBlastReady = false;
			showChargeAnim = false;
		}
	}
	/// <summary>
	/// Stuns do not stack. The first running stun to finish clears isStunned even if a longer one
	/// is still waiting.
	/// </summary>
	public virtual System.Collections.IEnumerator StunBoss (float StunTimer){
		isStunned = true;
		yield return new WaitForSeconds (StunTimer);
		isStunned = false;
	}
	public virtual void  StopBossMovement (){
		CommandRunLeft = false;
		CommandRunRight = false;
		CommandJump = false;
		CommandTaunt = false;
		CommandIdle = true;
	}
	/// <summary>
	/// Fills the boss meter once per instance, because the run counter is not reset. After 3.5 s it
	/// places the meter HUD 29.75 units right of the HUD and ramps the prop's health from 0 to 100
	/// in steps of 5. That is 21 draws at 0.075 s each, about 1.6 s, with a sparkle and hit sound
	/// on each. A full meter moves the fight to Live and returns control to the player.
	/// </summary>
	public virtual System.Collections.IEnumerator FillPowerMeter (){
		isFillLifeMeterRunning += 1;
		if(isFillLifeMeterRunning==1)
		{
			PlayerScript.okToUpdateBird = false;
			yield return new WaitForSeconds (3.5f);
			
			System.Single x44 = GameObject.FindGameObjectWithTag("HUD").transform.position.x+29.75f;
			Vector3 x45 = GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position;
			System.Single x43 = x44;
			x45.x=x43;
			Vector3 x46 = x45;
			GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position = x46;
			MainGameScript.SetHudGemCountVisible(false);

			sunGodHealth = 0;
			
			// The loop exits with sunGodHealth at 105. Update overwrites that from the prop on the
			// next frame.
			while(sunGodHealth <= 100)
			{
				sunGodProp.GetComponent<SunGodPropShadowFightScript>().SetHealth(sunGodHealth);
				MainGameScript.DrawBossLifeMeter(sunGodProp.GetComponent<SunGodPropShadowFightScript>().GetHealth());
				
				MainGameScript.QueSound("EnemyHit");
				
				sparkleXoffset = UnityEngine.Random.Range(-1.5f, 1.5f);
				sparkleYoffset = UnityEngine.Random.Range(-1.5f, 1.5f);
				UnityEngine.Object.Instantiate((GameObject)MagicSparkle, new Vector3 (transform.position.x+sparkleXoffset, transform.position.y+sparkleYoffset, transform.position.z),Quaternion.identity);
				
				yield return new WaitForSeconds (0.075f);
				
				sunGodHealth += 5;
			}

			// Only a prop health of 100 or more, as read back from the prop, moves the fight to
			// Live.
			if(sunGodProp.GetComponent<SunGodPropShadowFightScript>().GetHealth()>=100)
			{
				health = 100;
				sunGodProp.GetComponent<SunGodPropShadowFightScript>().SetHealth(100);
				BossState = "Live";
				PlayerScript.AllowPlayerControl=true;
				PlayerScript.PlayerWalkingIntoBossRoom = false;
			}
		}
	}
	/// <summary>
	/// Drops a bomb volley only when no object tagged BombExplodingPrefab exists, so volleys cannot
	/// overlap. Nine bombs (counts 0 to 8) fall 0.1 s apart, each at a random point within ±8 in X
	/// and +4 to +17 in Y of the boss. The pending attack clears one second after the last bomb.
	/// </summary>
	public virtual System.Collections.IEnumerator DropBomb (){
		int tmpCount = default(int);
		
		tmpCount = 0;
		
		GameObject[] tmpFb = GameObject.FindGameObjectsWithTag("BombExplodingPrefab");
		
		foreach(GameObject go in tmpFb)
			tmpCount += 1;
		
		int randX = default(int);
		int randY = default(int);
		if(tmpCount==0)
		{
			tmpCount = 0;
			while(tmpCount <= 8)
			{
				// The float result is truncated toward zero to an integer, so 3.7 becomes 3 and
				// -3.7 becomes -3.
				randX =  (int)UnityEngine.Random.Range(transform.position.x-8 , transform.position.x + 8);
				randY = (int)UnityEngine.Random.Range(transform.position.y+4 , transform.position.y + 17);
				GameObject pgo = null;
				GameObject bgo = null;

				// Each bomb gets a puff at z -2.75 in front of it, while the bomb itself sits at z
				// 2.75. Both have their RGB zeroed to black and their alpha left alone.
				pgo = (GameObject)UnityEngine.Object.Instantiate((GameObject)whitePoofPrefab, new Vector3((float)randX,(float)randY,(float)-2.75), Quaternion.identity);
				System.Single x37 = 0;
				Color x38 = pgo.GetComponentInChildren<tk2dSprite>().color;
				System.Single x36 = x37;
				x38.r=x36;
				Color x39 = x38;
				pgo.GetComponentInChildren<tk2dSprite>().color = x39;
				System.Single x34 = 0;
				Color x35 = pgo.GetComponentInChildren<tk2dSprite>().color;
				System.Single x33 = x34;
				x35.g=x33;
				Color x40 = x35;
				pgo.GetComponentInChildren<tk2dSprite>().color = x40;
				System.Single x31 = 0;
				Color x32 = pgo.GetComponentInChildren<tk2dSprite>().color;
				System.Single x30 = x31;
				x32.b=x30;
				Color x41 = x32;
				pgo.GetComponentInChildren<tk2dSprite>().color = x41;
				
				bgo = (GameObject)UnityEngine.Object.Instantiate((GameObject)bombObj, new Vector3((float)randX,(float)randY,(float)2.75), Quaternion.identity);
				System.Single x28 = 0;
				Color x29 = bgo.GetComponentInChildren<tk2dSprite>().color;
				System.Single x27 = x28;
				x29.r=x27;
				Color x42 = x29;
				bgo.GetComponentInChildren<tk2dSprite>().color = x42;
				System.Single x25 = 0;
				Color x26 = bgo.GetComponentInChildren<tk2dSprite>().color;
				System.Single x24 = x25;
				x26.g=x24;
				Color x43 = x26;
				bgo.GetComponentInChildren<tk2dSprite>().color = x43;
				System.Single x22 = 0;
				Color x23 = bgo.GetComponentInChildren<tk2dSprite>().color;
				System.Single x21 = x22;
				x23.b=x21;
				Color x44 = x23;
				bgo.GetComponentInChildren<tk2dSprite>().color = x44;

				// Marks the bomb as a shadow bomb before the next one spawns.
				bgo.GetComponentInChildren<BombExplodingScript>().SetShadowBombState(true);
				
				yield return new WaitForSeconds (0.1f);
				tmpCount++;
			}
			
			yield return new WaitForSeconds (1.0f);
			
			AttackType = 0;
			AttackTypeQue = 0;
		}
	}
	/// <summary>
	/// Death sequence, guarded by DeadCounter == 0 so that it runs once. It plays 16 poofs 0.1 s
	/// apart. Outside the battle royal mode it then marks the boss defeated and saves. Next it
	/// shrinks the X scale by 0.05 per step and hides the renderer. Outside battle royal, eight
	/// death particles with delays from 2.0 to 2.7 s follow, plus the calendar piece.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateBossDeathSeq (bool tmp){
		int i = default(int);
		float c1 = default(float);
		if(BossState=="Dead" && DeadCounter == 0)
		{
			DeadCounter = 2;		
			if( !MainGameScript._battleRoyalForceBossFight ) BGMManagerScript.QueSong("StopSong");
			animState = "Dead";

			if(bossType == 3)
				BossAnim.Play("Maize_Hurt");

			if(bossType == 5)
				BossAnim.Play("Shadow_Hurt");

			i = 0;
			while (i <= 15)
			{
				// The integer overload of Random.Range gives 0 to 4, so each poof lands 0 to 2
				// units up and to the right, in steps of 0.5.
				c1 = UnityEngine.Random.Range(0, 5);
				MainGameScript.QueSound("blockhit");
				UnityEngine.Object.Instantiate((GameObject)PoofPrefab, new Vector3((transform.position.x-0.25f) + c1/2, transform.position.y + c1/2, transform.position.z), Quaternion.identity);
				yield return new WaitForSeconds (0.1f);
				i++;
			}

			if(!MainGameScript._battleRoyalForceBossFight)
			{
				PlayerScript.SetBossDefeated(bossType);
				// The level-complete flag is set before SavePlayerPrefs, so the save includes it.
				MainGameScript.SetSaveLevelCompleteFlag(SceneIDScript._thisSceneFileName,true);
				
				yield return new WaitForSeconds (0.1f);
				
				MainGameScript.SavePlayerPrefs(false,MainGameScript.CurrentProfileIndex);
				
				yield return new WaitForSeconds (0.5f);
			}
			
			
			i=0;
			// With a scale of 1, twenty steps of 0.05 take X down to about zero, and the check
			// then stops shrinking.
			while (i <= 20)
			{
				if(transform.localScale.x>=0.01f)
				{
					System.Single x19 = transform.localScale.x - 0.05f;
					Vector3 x20 = transform.localScale;
					System.Single x18 = x19;
					x20.x=x18;
					Vector3 x21 = x20;
					transform.localScale = x21;
					
					yield return new WaitForSeconds (0.01f);
				}
				
				i++;
			}
			
			DeadCounter = 2;
			yield return new WaitForSeconds (0.1f);
			
			GetComponent<Renderer>().enabled = false;
			MainGameScript.QueSound("BossDeathMaskSpawn");
			
			if(!MainGameScript._battleRoyalForceBossFight)
			{
				GameObject go = (GameObject)UnityEngine.Object.Instantiate((GameObject)BossDeathParticleObj, new Vector3((transform.position.x),transform.position.y,transform.position.z), Quaternion.identity);
				go.SendMessage("SetRandFaceDelayTimer", 2.0f);
				go.SendMessage("SetParticleDirection", 1);
				
				GameObject go1 = (GameObject)UnityEngine.Object.Instantiate((GameObject)BossDeathParticleObj, new Vector3((transform.position.x), transform.position.y, transform.position.z), Quaternion.identity);
				go1.SendMessage("SetRandFaceDelayTimer", 2.1f);
				go1.SendMessage("SetParticleDirection", 2);
				
				GameObject go2 = (GameObject)UnityEngine.Object.Instantiate((GameObject)BossDeathParticleObj, new Vector3((transform.position.x), transform.position.y, transform.position.z), Quaternion.identity);
				go2.SendMessage("SetRandFaceDelayTimer", 2.2f);
				go2.SendMessage("SetParticleDirection", 3);
				
				GameObject go3 = (GameObject)UnityEngine.Object.Instantiate((GameObject)BossDeathParticleObj, new Vector3((transform.position.x), transform.position.y, transform.position.z), Quaternion.identity);
				go3.SendMessage("SetRandFaceDelayTimer", 2.3f);
				go3.SendMessage("SetParticleDirection", 4);
				
				GameObject go4 = (GameObject)UnityEngine.Object.Instantiate((GameObject)BossDeathParticleObj, new Vector3((transform.position.x), transform.position.y, transform.position.z), Quaternion.identity);
				go4.SendMessage("SetRandFaceDelayTimer", 2.4f);
				go4.SendMessage("SetParticleDirection", 5);
				
				GameObject go5 = (GameObject)UnityEngine.Object.Instantiate((GameObject)BossDeathParticleObj, new Vector3((transform.position.x), transform.position.y, transform.position.z), Quaternion.identity);
				go5.SendMessage("SetRandFaceDelayTimer", 2.5f);
				go5.SendMessage("SetParticleDirection", 6);
				
				GameObject go6 = (GameObject)UnityEngine.Object.Instantiate((GameObject)BossDeathParticleObj, new Vector3((transform.position.x), transform.position.y, transform.position.z), Quaternion.identity);
				go6.SendMessage("SetRandFaceDelayTimer", 2.6f);
				go6.SendMessage("SetParticleDirection", 7);
								
				GameObject go7 = (GameObject)UnityEngine.Object.Instantiate((GameObject)BossDeathParticleObj, new Vector3((transform.position.x), transform.position.y, transform.position.z), Quaternion.identity);
				go7.SendMessage("SetRandFaceDelayTimer", 2.7f);
				go7.SendMessage("SetParticleDirection", 8);
				

				
				StartCoroutine(CreateCalendarPiece(ThisBossCalId));
				yield return new WaitForSeconds (3.5f);
				MainGameScript.QueSound("WarpEffect");
				
				
			}
			
		}
			
		// In battle royal mode the death is reported through the static flag, and the boss object
		// is destroyed by its tag.
		if(MainGameScript._battleRoyalForceBossFight &&  (BossState=="Dead" ))
		{
			MainGameScript._battleRoyalCurrentBossJustDiedFlag = true;
			Debug.Log("_battleRoyalCurrentBossJustDiedFlag = true ..................."+MainGameScript._battleRoyalCurrentBossJustDiedFlag);
			
			if(bossType == 3 )
			   UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("Boss4"));
			
			if(bossType == 5 )
			   UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("Boss5"));
		}
	}
	/// <summary>
	/// Maps the Command flags to animState in priority order: run, then idle, taunt, jump and
	/// requested idle. Whipping, the beam, the charge and Throw block the change, and being hurt
	/// overrides the result. It then plays the matching clip. The charge comes first, and the
	/// Attack1 and Whip clips layer on top. UserInputBossCheck starts this on every frame, so
	/// several copies can be waiting in the hurt branch at once.
	/// </summary>
	public virtual System.Collections.IEnumerator ManageBossAnimation (){
		if(!AnimOverRide)
		{
			if(isGrounded && CommandJump)
			{
				CommandJump = false; 
				if(AttackType == 4)
					MainGameScript.QueSound("bombexplosion");
			}

			if((CommandRunLeft || CommandRunRight) && !CommandTaunt && !CommandJump && !isWhipping && !ZapBlackBeamInProgress  && !showChargeAnim && animState!="Throw")
				animState = "Run";
			else if(!CommandRunLeft && !CommandRunRight && !CommandTaunt && !CommandJump && !isWhipping && !ZapBlackBeamInProgress  && !showChargeAnim && animState!="Throw") 
				animState = "Idle";
			else if(CommandTaunt && !isWhipping && !ZapBlackBeamInProgress  && !showChargeAnim && animState!="Throw") 
				animState = "Taunt";
			else if(CommandJump) 
				animState = "Jump";
			else if(CommandIdle && !isWhipping && !ZapBlackBeamInProgress  && !showChargeAnim && animState!="Throw") 
				animState = "Idle";
			
			if(isHurt) 
				animState = "Hurt";
		}

		if(showChargeAnim && sunGodProp.GetComponent<SunGodPropShadowFightScript>().GetDeathCounter()==0)
		{
			animState = "Shadow_Charge";
			if(!BossAnim.IsPlaying("Shadow_Charge"))
				BossAnim.Play("Shadow_Charge");
		}
		else if(animState=="Idle" && AllowAttack && !isWhipping&& !showChargeAnim && animState!="Throw")
		{
			if(bossType==5)
				BossAnim.Play("Shadow_Idle");

		}
		else if( animState=="Run" && isGrounded && !isWhipping && !showChargeAnim && animState!="Throw")
		{
			if(!BossAnim.IsPlaying("Shadow_Run") && bossType==5)
			{
				BossAnim.Play("Shadow_Run");
			}
		}
		else if(animState=="Jump")
		{
			if(!BossAnim.IsPlaying("Chaac_Jump"))
			{
				BossAnim.Stop();
				BossAnim.Play("Chaac_Jump");
			}
		}

		else if(animState=="Throw")
		{
			if(!BossAnim.IsPlaying("Shadow_Throw"))
			{
				BossAnim.Stop();
				BossAnim.Play("Shadow_Throw");
			}
		}
		
		if(bossType==5 && AttackType == 1 && animState!="Hurt" && !isWhipping && !showChargeAnim && animState!="Throw")
		{
			if(!BossAnim.IsPlaying("Shadow_Attack1"))
				BossAnim.Play("Shadow_Attack1");
		}

		if(bossType==5 && animState!="Hurt" && isWhipping && !showChargeAnim)
		{
			if(!BossAnim.IsPlaying("Shadow_Whip"))
				BossAnim.Play("Shadow_Whip");
		}
		
		
		//HURT ANIMATION...
		
		if (animState=="Hurt" ||  animState=="Dead")
		{
			if(!BossAnim.IsPlaying("Hurt"))
			{
				
				if(bossType==5)
					BossAnim.Play("Shadow_Hurt");


				// Half a second of hurt before control returns. For a dead boss isHurt is set
				// again, so the hurt clip keeps replaying.
				yield return new WaitForSeconds (0.5f);
				isHurt = false;
				
				// The Maize boss teleports after two counted hits, unless a teleport is already
				// running.
				if (!DisappearReappearInProgress && DisappearHitCounter >= 2  && bossType == 3)
				{
				    DisappearHitCounter = 0;
					StartCoroutine(DisappearReappear());
				}
				
				if(animState!="Dead")
				{
					animState = "Idle";
					CommandIdle = true;
				}
				else
					isHurt = true;
					

			}
			
		}

	}
	/// <summary>
	/// Maize teleport. Lightning strikes where the boss stands at one pair of fixed Y heights, or a
	/// lower pair in battle royal mode. The boss hides for 1.7 s, then moves to a random X between
	/// bossXCordMinRange and bossXCordMaxRange. A second strike lands at the new spot, and the boss
	/// reappears 0.4 s later. DisappearReappearInProgress pauses Update's fight logic for the whole
	/// run.
	/// </summary>
	public virtual System.Collections.IEnumerator DisappearReappear (){
		
		if(bossType == 3)
		{
			DisappearReappearInProgress = true;
			
			if( !MainGameScript._battleRoyalForceBossFight )
			{
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -26, transform.position.z),Quaternion.identity);
			
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -32.9f, transform.position.z),Quaternion.identity);
			}
			else
			{
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -50f, transform.position.z),Quaternion.identity);
				
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -56.9f, transform.position.z),Quaternion.identity);
			}
			MainGameScript.QueSound("SndThunder");
			
			HideBoss();
			
			yield return new WaitForSeconds (1.5f);
			
			
			float randX = default(float);
			// The float overload of Random.Range, so the X is continuous, for example anywhere in
			// -26..5 for the Maize boss.
			randX = UnityEngine.Random.Range(bossXCordMinRange, bossXCordMaxRange);
			
			yield return new WaitForSeconds (0.1f);
			
			System.Single x5 =randX;
			Vector3 x6 =transform.position;
			System.Single x4 =x5;
			x6.x=x4;
			Vector3 x7 =x6;
			transform.position = x7;
			
			yield return new WaitForSeconds (0.1f);
			
			if( !MainGameScript._battleRoyalForceBossFight )
			{
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -26, transform.position.z),Quaternion.identity);
				
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -32.9f, transform.position.z),Quaternion.identity);
			}
			else
			{
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -50f, transform.position.z),Quaternion.identity);
				
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -56.9f, transform.position.z),Quaternion.identity);
			}
			MainGameScript.QueSound("SndThunder");
			
			yield return new WaitForSeconds (0.4f);
			
			ShowBoss();
			CommandIdle = true;
			
			DisappearReappearInProgress = false;
		}
	}
	/// <summary>
	/// The renderer and the collider live on this object, so these two methods switch both
	/// together.
	/// </summary>
	public virtual void  HideBoss (){
		GetComponent<Renderer>().GetComponent<Collider>().enabled = false;
		GetComponent<Renderer>().enabled = false;
	}
	public virtual void  ShowBoss (){
		GetComponent<Renderer>().GetComponent<Collider>().enabled = true;
		GetComponent<Renderer>().enabled = true;
	}
	/// <summary>
	/// Maize wave attack. After a lightning hide and show like DisappearReappear's, the boss
	/// returns to its spawn X and launches a tidal wave at spawn Y - 0.35. A wave facing left
	/// spawns in place with no direction message. A wave facing right spawns 2 units ahead and gets
	/// direction 2. Movement returns after 2 s and attacks after a further 5 s.
	/// </summary>
	public virtual System.Collections.IEnumerator ShotMaizeWallTidleWave (){
		if(bossType == 3)
		{
			
			if( !MainGameScript._battleRoyalForceBossFight )
			{
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -26, transform.position.z),Quaternion.identity);
				
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -32.9f, transform.position.z),Quaternion.identity);
			}
			else
			{
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -50f, transform.position.z),Quaternion.identity);
				
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -56.9f, transform.position.z),Quaternion.identity);
			}
			
			
			MainGameScript.QueSound("SndThunder");
			
			HideBoss();
			
			yield return new WaitForSeconds (1.5f);
			
			yield return new WaitForSeconds (0.1f);
			
			System.Single x5 =bossOrigXCord;
			Vector3 x6 =transform.position;
			System.Single x4 =x5;
			x6.x=x4;
			Vector3 x7 =x6;
			transform.position = x7;
			
			yield return new WaitForSeconds (0.1f);
			
			if( !MainGameScript._battleRoyalForceBossFight )
			{
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -26, transform.position.z),Quaternion.identity);
				
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -32.9f, transform.position.z),Quaternion.identity);
			}
			else
			{
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -50f, transform.position.z),Quaternion.identity);
				
				UnityEngine.Object.Instantiate((GameObject)Lightning, new Vector3 (transform.position.x-0.75f, -56.9f, transform.position.z),Quaternion.identity);
			}
			MainGameScript.QueSound("SndThunder");
			
			yield return new WaitForSeconds (0.5f);
			
			ShowBoss();
			
			if(MainGameScript._battleRoyalForceBossFight)
				tidleWaveYOffset = -0.5f;
			
			if(CurrentDirection==0)
			{
				UnityEngine.Object.Instantiate((GameObject)MagicSparkle, new Vector3 (transform.position.x, bossOrigYCord, transform.position.z),Quaternion.identity);
				UnityEngine.Object.Instantiate((GameObject)MaizeWallTidleWave, new Vector3 (transform.position.x, bossOrigYCord-0.35f+tidleWaveYOffset, transform.position.z),Quaternion.identity);
			}
			else
			{
				UnityEngine.Object.Instantiate((GameObject)MagicSparkle, new Vector3 (transform.position.x+2, bossOrigYCord, transform.position.z),Quaternion.identity);
				
				GameObject go = null;
				go = (GameObject)UnityEngine.Object.Instantiate((GameObject)MaizeWallTidleWave, new Vector3 (transform.position.x+2, bossOrigYCord-0.35f+tidleWaveYOffset, transform.position.z),Quaternion.identity);
				go.SendMessage("SetDirection",2);
			}
			
			CommandTaunt = false;
			CommandIdle = true;
			
			yield return new WaitForSeconds (2.0f);
			
			AllowBossMovement = true;
			
			yield return new WaitForSeconds (5f);

			LastAttackType = 2;
			AttackType = 0;
			AllowAttack = true;
		}
	}
	/// <summary>
	/// Fires shootCount stingers 0.15 s apart from just left of and above the boss, with movement
	/// and attacks blocked. A count of 0 or less fires none. The taunt ends when the burst ends,
	/// but movement and attacks return only 3 s later.
	/// </summary>
	public virtual System.Collections.IEnumerator ThrowCorn (int shootCount){
		CommandTaunt = true;
		AllowAttack = false;
		AllowBossMovement = false;
		ThrowCornInProgress = true;
		int i = default(int);
		
		GameObject go = null;
		
		i = 0;
		while(i<shootCount)
		{
			go = (GameObject)UnityEngine.Object.Instantiate((GameObject)StingerObj, new Vector3 (transform.position.x-0.75f, transform.position.y +0.7f, transform.position.z),Quaternion.identity);
			MainGameScript.QueSound("WaterDrip");
			// Both messages pass the same value, which picks the projectile's texture and shot
			// behavior in the spawned script.
			go.SendMessage("SetTexture",134);
			go.SendMessage("SetShotType",134);
			yield return new WaitForSeconds (0.15f);
			i++;
		}
		
		CommandTaunt = false;
		
		BossAnim.Play("Maize_Idle");
		
		yield return new WaitForSeconds (3f);
		AllowBossMovement = true;
		
		AttackType = 0;
		AllowAttack = true;
		
		ThrowCornInProgress = false;
	}
	/// <summary>
	/// Spawns shootCount lightning balls 2.5 s apart while taunting. In battle royal mode they
	/// spawn at a fixed arena point instead of above the boss. It counts with the shared field i,
	/// so running two of these at once would share the counter.
	/// </summary>
	public virtual System.Collections.IEnumerator ShootLightningBall (int shootCount){
		CommandTaunt = true;

		i = 0;
		while(i<shootCount)
		{
			MainGameScript.QueSound("BossDeathMaskSpawn");

			if( !MainGameScript._battleRoyalForceBossFight )
			   UnityEngine.Object.Instantiate((GameObject)LightningBallObj, new Vector3 (transform.position.x, transform.position.y+2, transform.position.z),Quaternion.identity);
			else
			{
				 UnityEngine.Object.Instantiate((GameObject)LightningBallObj, new Vector3 (333.3f, -49.2f, transform.position.z),Quaternion.identity);
				Debug.Log("ShootLightningBall : here");
			}
			yield return new WaitForSeconds (2.5f);
			i++;
		}
		
		CommandTaunt = false;
	}
	/// <summary>
	/// Called on each step of the spin slides. It drops a black puff 1.25 below the boss, with ±0.5
	/// X jitter, on every second call.
	/// </summary>
	public virtual void  MoveFlameEffect (){
		mediumFlameDropCounter += 1;
		if(mediumFlameDropCounter>1)
		{
			GameObject bgo = null;
			
			float tmpOffset = default(float);
			
			tmpOffset = UnityEngine.Random.Range(-0.5f, 0.5f);
			
			bgo = (GameObject)UnityEngine.Object.Instantiate((GameObject)whitePoofPrefab, new Vector3 (transform.position.x+tmpOffset, transform.position.y-1.25f, -3.5f),Quaternion.identity);
			System.Single x = 0;
			Color x2 = bgo.GetComponentInChildren<tk2dSprite>().color;
			System.Single x3 = x;
			x2.r=x3;
			Color x4 = x2;
			bgo.GetComponentInChildren<tk2dSprite>().color = x4;
			
			x = 0;
			Color x5 = bgo.GetComponentInChildren<tk2dSprite>().color;
			System.Single x6 = x;
			x5.g=x6;
			Color x7 = x5;
			bgo.GetComponentInChildren<tk2dSprite>().color = x7;
			
			x = 0;
			Color x8 = bgo.GetComponentInChildren<tk2dSprite>().color;
			System.Single x9 = x;
			x8.b=x9;
			Color x10 = x8;
			bgo.GetComponentInChildren<tk2dSprite>().color = x10;
			
			mediumFlameDropCounter = 0;
		}
		
	}
	/// <summary>
	/// Single gate for controller moves. Any running beam, whip, stun, prop flame drop, Throw state
	/// or prop death blocks the move entirely, including the scripted hop steps.
	/// </summary>
	public virtual void  BossMove (float dx, float dy){
		if(!ZapBlackBeamInProgress  && !isWhipping  && !isStunned && !sunGodProp.GetComponent<SunGodPropShadowFightScript>().GetDropFlamesInProgress() && animState!="Throw" && sunGodProp.GetComponent<SunGodPropShadowFightScript>().GetDeathCounter()==0)
		{
			if(moving==true)
				return;
			
			moving = true;
			
			// CharacterController.Move applies collisions, so the boss can end short of dx, dy.
			chrController.Move(new Vector3(dx, dy, 0));
			
			
			moving = false;
		}
	}
	public virtual System.Collections.IEnumerator UserInputBossCheck (){
		// && binds tighter than ||, so this reads as (U held and left not blocked) or (run-left
		// commanded, not hurt and health above 0). The U key ignores hurt and health. Each passing
		// frame moves the boss 0.13 units.
		if(Input.GetKey(KeyCode.U) && !_BossLeftColliderHit || CommandRunLeft && !isHurt && health > 0)
		{
			int x2 =180;
			Quaternion x3 =BossAnim.transform.rotation;
			System.Single x =x2;
			x3.y=x;
			Quaternion x4 =x3;
			BossAnim.transform.rotation = x4;
			BossMove( (float)-0.13, (float)0);
		}
		else if(Input.GetKey(KeyCode.I) && !_BossRightColliderHit || CommandRunRight && !isHurt && health > 0 )
		{
			int x5 =0;
			Quaternion x6 =BossAnim.transform.rotation;
			System.Single x4 =x5;
			x6.y=x4;
			Quaternion x7 =x6;
			BossAnim.transform.rotation = x7;
			BossMove( (float)0.13, (float)0);
		}
		// A jump feeds the input axes through BossObj's rotation into the motor and holds
		// inputJump for 0.15 s, long enough for the motor to pick it up.
		if(Input.GetKeyDown(KeyCode.O) || (CommandJump && !isHurt && health > 0))
		{
			Vector3 directionVector =  new Vector3(Input.GetAxis("Horizontal"), (float)0, Input.GetAxis("Vertical"));
			BossMotor.inputMoveDirection = BossObj.transform.rotation * directionVector;
			BossMotor.inputJump = true;

			yield return new WaitForSeconds (0.15f);
			BossMotor.inputJump = false;

		}
		// Animation follows the move within the same frame.
		StartCoroutine(ManageBossAnimation());
	}
	/// <summary>
	/// Death-pull ending. The target is the player's X at the moment of the call, and after a
	/// 5-second wait the collider comes back on. The controller then slides toward that target with
	/// steps of 0.02 * i, speeding up, until it crosses the target, i passes 80 or it hits the
	/// player. The boss then snaps to the player's current X, hides, and sends a 0.55-second
	/// particle burst before handing off to ContinueEnding.
	/// </summary>
	public virtual System.Collections.IEnumerator PullIntoPlayer (){
		float hag = 300;

		Debug.Log("PullIntoPlayer() Started...");
		
		PlayerScript.isSunGodDeathAnim=true;
		
		isPulledIntoPlayerDeath = true;
		
		float i = default(float);
		float rndX = default(float);
		bool targetFound = default(bool);
		bool movedLeft = default(bool);
		bool movedRight = default(bool);
		
		i = 0;
		targetFound = false;
		movedLeft = false;
		movedRight = false;
		
		rndX = GameObject.FindGameObjectWithTag("PlayerController").transform.position.x;
		
		yield return new WaitForSeconds (5);
		GetComponent<Renderer>().GetComponent<Collider>().enabled = true;
		
		MainGameScript.QueSound("SndGrowShrink");
		
		while(targetFound==false)
		{
			if(ShadowBossController.transform.position.x < rndX)
			{
				// Once the boss has moved left, reaching this side only counts toward crossing and
				// does not move back, so the slide never reverses.
				if(movedLeft==false)
				{
					i += 1;
					
					System.Single x10 = ShadowBossController.transform.position.x + 0.04f * i/2;
					Vector3 x11 = ShadowBossController.transform.position;
					System.Single x9 = x10;
					x11.x=x9;
					Vector3 x12 = x11;
					ShadowBossController.transform.position = x12;
					yield return new WaitForSeconds (0.02f);
					movedRight = true;
				}
				else
				{
					movedRight = true;
					i += 1;
				}
			}
			
			if(ShadowBossController.transform.position.x > rndX)
			{
				if(movedRight==false)
				{
					i += 1;
					
					System.Single x13 =ShadowBossController.transform.position.x - 0.04f * i/2 ;
					Vector3 x14 =ShadowBossController.transform.position;
					System.Single x12 =x13;
					x14.x=x12;
					Vector3 x15 =x14;
					ShadowBossController.transform.position = x15;
					yield return new WaitForSeconds (0.02f);
					movedLeft = true;
				}
				else
				{
					movedLeft = true;
					i += 1;
				}
			}
			MoveFlameEffect();
			if(movedLeft && movedRight || i > 80 || deathPullShadowHitPlayer)
				targetFound = true;
		}

		MainGameScript.ShakeScreen(2);
		
		MainGameScript.QueSound("SndZombieHit");
		
		StartCoroutine(ShowShadowSpin(false));
		
		GetComponent<Renderer>().enabled = false;
		
		System.Single x90 =GameObject.FindGameObjectWithTag("PlayerController").transform.position.x;
		Vector3 x91 =ShadowBossController.transform.position;
		System.Single x89 =x90;
		x91.x=x89;
		Vector3 x92 =x91;
		ShadowBossController.transform.position = x92;
		
		// Caps the burst at 300 particles, and the emission rate of 300 per second runs for the
		// next 0.55 s.
		ShadowBossCubeParticle.GetComponent<ParticleSystem> ().maxParticles = (int)hag;
		
		var em = ShadowBossCubeParticle.GetComponent<ParticleSystem>().emission;
		em.rateOverTime = 300;
		
		yield return new WaitForSeconds (0.55f);
		
		em = ShadowBossCubeParticle.GetComponent<ParticleSystem>().emission;
		em.rateOverTime = (float)0;
		
		PlayerScript._isTired = true;
		
		Debug.Log("PullIntoPlayer() Ended...");
		
		StartCoroutine(ContinueEnding());
	}
	/// <summary>
	/// After 2.5 s it starts the rumble and a long screen shake, and after 2 s more it starts the
	/// flicker that loads the ending. The last wait has nothing after it.
	/// </summary>
	public virtual System.Collections.IEnumerator ContinueEnding (){
		yield return new WaitForSeconds (2.5f);
		
		MainGameScript.QueSound("Snd_6SecRumble");
		
		MainGameScript.ShakeScreen(60);

		yield return new WaitForSeconds (2f);
		
		StartCoroutine(FlickerBlackEffect());
		
		yield return new WaitForSeconds (5f);
	}
	/// <summary>
	/// Three bursts of black-screen flicker with audio muting, each faster than the last: 5 cycles
	/// at 0.05 s per half, 7 at 0.04 and 9 at 0.02. The background lowering starts between the
	/// first and second bursts. The sequence leaves the plane opaque and the audio muted, resets
	/// the checkpoint data, and loads the ending scene 0.25 s later.
	/// </summary>
	public virtual System.Collections.IEnumerator FlickerBlackEffect (){
		int i = default(int);
		i = 0;
		while(i<=4)
		{
			// In each cycle, alpha 0 with the volume muted alternates with alpha 1 at full volume.
			AudioListener.volume = 0;
			float x68 =0;
			Color x69 =GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			System.Single x67 =x68;
			x69.a=x67;
			Color x70 =x69;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = x70;
			
			yield return new WaitForSeconds (0.05f);
			
			AudioListener.volume = 1;
			float x65 =1;
			Color x66 =GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			System.Single x64 =x65;
			x66.a=x64;
			Color x71 =x66;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = x71;
			
			yield return new WaitForSeconds (0.05f);
			i++;
		}
		
		StartCoroutine(GameObject.FindGameObjectWithTag("LargeKulkulkan").GetComponent<LargeKScript>().LowerFirkBKG());

		i = 0;
		
		
		while(i<=6)
		{
			AudioListener.volume = 0;
			float x62 =0;
			Color x63 =GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			System.Single x61 =x62;
			x63.a=x61;
			Color x64 =x63;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = x64;
			
			yield return new WaitForSeconds (0.04f);
			
			AudioListener.volume = 1;
			float x59 =1;
			Color x60 =GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			System.Single x58 =x59;
			x60.a=x58;
			Color x72 =x60;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = x72;
			
			yield return new WaitForSeconds (0.04f);
			i++;
		}
		
		i = 0;
		while(i<=8)
		{
			AudioListener.volume = 0;
			float x56 =0;
			Color x57 =GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			System.Single x55 =x56;
			x57.a=x55;
			Color x58 =x57;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = x58;
			
			yield return new WaitForSeconds (0.02f);
			
			AudioListener.volume = 1;
			float x53 =1;
			Color x54 =GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
			System.Single x52 =x53;
			x54.a=x52;
			Color x73 =x54;
			GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = x73;
			
			yield return new WaitForSeconds (0.02f);
			i++;
		}
		
		AudioListener.volume = 0;
		float x50 =1;
		Color x51 =GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
		System.Single x49 =x50;
		x51.a=x49;
		Color x74 =x51;
		GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = x74;
		
		// Checkpoint data is rewritten before the scene load, so the new checkpoint is in place
		// before the ending scene opens.
		ResetCPData();
		
		yield return new WaitForSeconds (0.25f);
		
		Application.LoadLevel("EndingScene1");
	}
	/// <summary>
	/// Rewrites the current profile's checkpoint keys, which are prefixed with the profile index.
	/// For profile 2, "2_BadEnding" becomes 1, the position and camera values become 0, and the
	/// owner scene becomes StatueRoom. Save writes them to disk at once.
	/// </summary>
	public virtual void  ResetCPData (){
		int x4 =PlayerPrefs.GetInt("currentProfileIndex");
		PlayerPrefs.DeleteKey(x4+"_BadEnding");
		PlayerPrefs.SetInt(x4+"_BadEnding",1);
		PlayerPrefs.DeleteKey(x4+"_currentCPID");
		PlayerPrefs.SetInt(x4+"_currentCPID",0);
		PlayerPrefs.DeleteKey(x4+"_currentCPPosX");
		PlayerPrefs.SetFloat(x4+"_currentCPPosX",(float)0);
		PlayerPrefs.DeleteKey(x4+"_currentCPPosY");
		PlayerPrefs.SetFloat(x4+"_currentCPPosY",(float)0);
		PlayerPrefs.DeleteKey(x4+"_currentCPCamPosX");
		PlayerPrefs.SetFloat(x4+"_currentCPCamPosX",(float)0);
		PlayerPrefs.DeleteKey(x4+"_currentCPCamPosY");
		PlayerPrefs.SetFloat(x4+"_currentCPCamPosY",(float)0);
		PlayerPrefs.DeleteKey(x4+"_currentCPPlayerXOffset");
		PlayerPrefs.SetFloat(x4+"_currentCPPlayerXOffset",(float)0);
		PlayerPrefs.DeleteKey(x4+"_currentCPPlayerYOffset");
		PlayerPrefs.SetFloat(x4+"_currentCPPlayerYOffset",(float)0);
		PlayerPrefs.DeleteKey(x4+"_currentCPOwnerSceneFileName");
		PlayerPrefs.SetString(x4+"_currentCPOwnerSceneFileName","StatueRoom");
		PlayerPrefs.Save();
		Debug.Log("DONE... RESET CP DATA FOR ENDING.");
	}
	/// <summary>
	/// Hit reaction. It redraws the meter from this script's health, turns the collider off for 0.4
	/// s so that one swing counts once, and then stuns the boss for 0.4 s. Every third hit starts a
	/// recenter, and health at 0 or below moves the boss to Dead.
	/// </summary>
	public virtual System.Collections.IEnumerator UpdateBossHealth (){
		if(animState!="Dead")
			isHurt = true;
		
		// Update redraws the meter from the prop's health on the next in-progress frame, so this
		// draw shows for a single frame.
		MainGameScript.DrawBossLifeMeter(health);
		
		MainGameScript.QueSound("SndBlockAppearing");
		GetComponent<Renderer>().GetComponent<Collider>().enabled = false;
		
		yield return new WaitForSeconds (0.4f);
		GetComponent<Renderer>().GetComponent<Collider>().enabled = true;
		StartCoroutine(StunBoss(0.4f));

		shadowHitCount++;
		if(shadowHitCount>=3)
		{
			shadowHitCount=0;
			StartCoroutine(RecenterBoss());
		}

		if(health <= 0)
		{
			animState = "BossDead";
			BossState="Dead";
		}
	}
	/// <summary>
	/// Shows the calendar piece with this boss's id above the boss, turned 180 degrees about Y, for
	/// three seconds, then hides it without destroying it.
	/// </summary>
	public virtual System.Collections.IEnumerator CreateCalendarPiece (int tmpId){
		GameObject go = null;
		go = (GameObject)UnityEngine.Object.Instantiate((GameObject)CalendarPiece, new Vector3 (transform.position.x+0.3f, transform.position.y + 2.75f, transform.position.z+1),Quaternion.Euler((float)0, (float)180, (float)0));
		go.SendMessage("SetCalendarId",tmpId);
		go.SendMessage("SetCalPieceVisibility",true);
		go.SendMessage("AppearAnimation",true);
		yield return new WaitForSeconds (3);
		go.SendMessage("SetCalPieceVisibility",false);
	}
	/// <summary>
	/// Physical contact hurts the player only while the boss is visible and the player is not
	/// whipping. During the death pull it only records that the boss has reached the player.
	/// </summary>
	public virtual void  OnCollisionEnter (Collision collision){
		if(collision.transform.tag == "PlayerSprite" || collision.transform.tag == "PlayerFootCollider"  )
		{				
			if(!PlayerScript.IsPlayerWhipping() && GetComponent<Renderer>().enabled)
			{
				if(!isPulledIntoPlayerDeath)
					PlayerScript.ChangePlayerHealth(1);
				else
					deathPullShadowHitPlayer = true;
			}
		}
	}
	public virtual void  OnTriggerEnter (Collider other){
		// A boomerang or whip hit on the visible boss starts the hit reaction and enables the
		// melee band.
		if(other.tag == "Boomerang" || other.tag == "WhipHitBox")
		{
			if(health >= 0 && GetComponent<Renderer>().enabled)
			{
				health -= 0;
				
				StartCoroutine(UpdateBossHealth());
				firstHit = true;
			}
		}
		// The same contact rule as OnCollisionEnter, for trigger overlaps.
		if(other.tag == "PlayerSprite" || other.tag == "PlayerFootCollider")
		{
			if(health >= 0 && GetComponent<Renderer>().enabled)
			{
				if(!isPulledIntoPlayerDeath)
					PlayerScript.ChangePlayerHealth(1);
				else
					deathPullShadowHitPlayer = true;
			}
		}
	}
	/// <summary>
	/// Caches this object's tk2dSpriteAnimator into BossAnim.
	/// </summary>
	public virtual void  Main (){
		BossAnim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}
}
