/*
 * Runs a boss fight and what follows it. FillPowerMeter opens the battle. Update then polls the
 * shieldStatus string to launch attacks, and NecklaceHealthUpdate moves attackPattern forward on
 * each necklace hit that leaves health above zero. NecklaceJustBroke hands off to Shrink, which
 * swaps the large sprite for smallK. Later coroutines (SunGodBlastSydney, then SydneyGetsBlasted)
 * branch on the current profile's sun screen flag, leading either to StartShadowSydneyFight or to
 * StartBadEnding. Most steps are coroutines that move, scale or fade scene objects at fixed
 * coordinates, with WaitForSeconds between frames. Several of them share the float field i as a
 * loop counter and reset it before each loop.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class LargeKScript : MonoBehaviour
{
	public GameObject largeK;

	/// <summary>
	/// Set to "Live" by FillPowerMeter just before the shield is first reset.
	/// </summary>
	public string largeKBattleMode;

	/// <summary>
	/// Start sets this to 100, but FillPowerMeter reuses it as the rising meter value, counting
	/// from 0 past 100 in steps of 5.
	/// </summary>
	public int health;

	/// <summary>
	/// Selects the attack in StartAttack: 1 is rocks, 2 and 4 are feathers plus the red bat hook, 3
	/// is lightning, and 5 is lightning plus delayed feathers. It starts at 1, and values above 5
	/// start nothing.
	/// </summary>
	public int attackPattern;

	public GameObject kFireball;

	public GameObject kShield;

	/// <summary>
	/// Polled each frame by Update. "StartAttack" launches StartAttack and "broken" launches
	/// StartFireBalls; both are replaced with "ongoing" at once, so each trigger fires one time.
	/// StartFireBalls writes "StartAttack" when it finishes, which chains the two.
	/// </summary>
	public string shieldStatus;

	/// <summary>
	/// Must be assigned, in the inspector or through Main, before NecklaceHealthUpdate or
	/// FillPowerMeter play clips on it.
	/// </summary>
	public tk2dSpriteAnimator anim;

	/// <summary>
	/// Alternation counter for SpawnFireBall: 0 means the left spawn, 1 the right, and any value
	/// above 1 wraps back to 0.
	/// </summary>
	public int fireballLastSpawn;

	public GameObject blocksContainer;

	/// <summary>
	/// The six block sprites are faded together by FillPowerMeter and Shrink, but Update shows or
	/// hides only blocks 1, 2, 5 and 6 with the sub menu.
	/// </summary>
	public GameObject block1Sprite;

	public GameObject block2Sprite;

	public GameObject block3Sprite;

	public GameObject block4Sprite;

	public GameObject block5Sprite;

	public GameObject block6Sprite;

	/// <summary>
	/// Shared float loop counter for FillPowerMeter, GrowSmokeEffect, Shrink and StartBadEnding. It
	/// also doubles as the alpha value written during the block fades.
	/// </summary>
	public float i;

	public GameObject kNecklace;

	/// <summary>
	/// Remaining necklace hits, 5 at start. NecklaceHealthUpdate draws it times 20 on the boss
	/// meter, so 5 fills the meter to 100 and each hit removes 20.
	/// </summary>
	public int kNecklaceHealth;

	/// <summary>
	/// The three lava rock prefabs are loaded by name from a Resources folder in Start;
	/// Resources.Load returns null when no asset of that name exists.
	/// </summary>
	private GameObject LavaRockLargePrefab;

	private GameObject LavaRockMediumPrefab;

	private GameObject LavaRockSmallPrefab;

	public GameObject PoofPrefab;

	public GameObject fireBKG;

	public GameObject featherEmitter;

	public GameObject whiteCircleBurstObj;

	/// <summary>
	/// Scratch coordinates that each effect loop overwrites with its next random spawn point; their
	/// values carry no meaning between calls.
	/// </summary>
	public float randX;

	public float randY;

	public GameObject lightningBall;

	public GameObject cinemaBarTop;

	public GameObject cinemaBarBottom;

	public GameObject smallK;

	/// <summary>
	/// Counts frames in Update and is reset to 0 on every frame the battle is in progress, so it
	/// only grows while battleInProgress is false.
	/// </summary>
	public int pauseCounter;

	/// <summary>
	/// Turned on by FillPowerMeter when the fight starts; while it is true, Update mirrors the sub
	/// menu state onto the block renderers.
	/// </summary>
	public bool battleInProgress;

	public GameObject sunGodProp;

	public GameObject beam;

	public GameObject birdProp;

	public GameObject templeProp;

	public GameObject cloudEmitter1;

	public GameObject cloudEmitter2;

	public GameObject cloudEmitter3;

	public GameObject badEndingText;

	public GameObject badEndingTextShadow;

	public GameObject fireBatObj;

	/// <summary>
	/// Looked up by name two seconds into Start. GameObject.Find gives null if no active object has
	/// that name, and the ending coroutines call components on it.
	/// </summary>
	public GameObject helperBird;

	/// <summary>
	/// Saved by SunGodBlastSydney so that SydneyGetsBlasted can slide the sun god prop back to it.
	/// Until then it holds the zero vector.
	/// </summary>
	public Vector3 sunGodOrigPos;

    public LargeKScript()
	{
	}

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so these fields are set on the first frame,
    /// while the helper bird lookup happens only after the wait.
    /// </summary>
    public virtual System.Collections.IEnumerator Start()
    {
        this.health = 100;
        this.attackPattern = 1;
        this.fireballLastSpawn = 0;
        this.LavaRockLargePrefab = (GameObject)Resources.Load("FallingLavaRockLargePrefab", typeof(GameObject));
        this.LavaRockMediumPrefab = (GameObject)Resources.Load("FallingLavaRockMediumPrefab", typeof(GameObject));
        this.LavaRockSmallPrefab = (GameObject)Resources.Load("FallingLavaRockSmallPrefab", typeof(GameObject));
        this.kNecklaceHealth = 5;
        this.pauseCounter = 0;
        this.battleInProgress = false;
        // helperBird stays unassigned until this two second delay has passed.
        yield return new WaitForSeconds(2);
        this.helperBird = GameObject.Find("HelperBirdInGamePrefab(Clone)");
    }

	/// <summary>
	/// Acts as a small state machine on shieldStatus, which is written by SetShieldStatus and
	/// StartFireBalls.
	/// </summary>
	public virtual void Update()
	{
		if (this.shieldStatus == "StartAttack")
		{
			// The status is reset before the call so that the next frame does not start a second
			// attack.
			this.shieldStatus = "ongoing";
			this.StartAttack();
		}
		if (this.shieldStatus == "broken")
		{
			// StartFireBalls runs once here. Its last step sets "StartAttack", which the branch
			// above picks up on a later frame.
			this.shieldStatus = "ongoing";
			this.StartCoroutine(this.StartFireBalls());
		}
		this.pauseCounter = this.pauseCounter + 1;
		if (this.battleInProgress)
		{
			// While the sub menu is open, the four outer blocks are hidden; blocks 3 and 4 keep
			// whatever renderer state they had.
			if (PlayerScript.subMenuVisible)
			{
				this.block1Sprite.GetComponent<UnityEngine.Renderer>().enabled = false;
				this.block2Sprite.GetComponent<UnityEngine.Renderer>().enabled = false;
				this.block5Sprite.GetComponent<UnityEngine.Renderer>().enabled = false;
				this.block6Sprite.GetComponent<UnityEngine.Renderer>().enabled = false;
			}
			else
			{
				this.block1Sprite.GetComponent<UnityEngine.Renderer>().enabled = true;
				this.block2Sprite.GetComponent<UnityEngine.Renderer>().enabled = true;
				this.block5Sprite.GetComponent<UnityEngine.Renderer>().enabled = true;
				this.block6Sprite.GetComponent<UnityEngine.Renderer>().enabled = true;
			}
			this.pauseCounter = 0;
		}
	}

    /// <summary>
    /// Closes the fight: the cinema bars fade in, the player is frozen after a tenth of a second,
    /// fireballs and bats are cleared with a poof each, and five seconds later Shrink takes over.
    /// </summary>
    public virtual System.Collections.IEnumerator NecklaceJustBroke()
    {
        this.StartCoroutine(this.SetCinemaBars(true));
        yield return new WaitForSeconds(0.1f);
        PlayerScript.SetPlayerMovement(false);
        Debug.Log("NecklaceJustBroke()... ");
        this.RemoveFireBalls();
        this.RemoveBats();
        yield return new WaitForSeconds(5);
        this.StartCoroutine(this.Shrink());
    }

	/// <summary>
	/// Besides changing the state that Update polls, this clears every tagged fireball and bat, so
	/// the new shield phase starts from an empty field.
	/// </summary>
	public virtual void SetShieldStatus(string tmp)
	{
		this.shieldStatus = tmp;
		this.RemoveFireBalls();
		this.RemoveBats();
	}

	/// <summary>
	/// Takes the new hit count, not a damage amount, and the meter shows tmp times 20 (for example,
	/// 3 draws 60). At zero it only plays the hurt clip and updates the meter. Above zero it waits
	/// three seconds, restores the shield, clears projectiles, raises the fire background and moves
	/// to the next attack pattern.
	/// </summary>
	public virtual System.Collections.IEnumerator NecklaceHealthUpdate(int tmp)
	{
		this.kNecklaceHealth = tmp;
		this.anim.Play("LargeKHurt");
		MainGameScript.DrawBossLifeMeter(this.kNecklaceHealth * 20);
		if (this.kNecklaceHealth > 0)
		{
			yield return new WaitForSeconds(3);
			this.StartCoroutine(((LargeKShieldScript)this.kShield.GetComponent(typeof(LargeKShieldScript))).ResetShield());
			this.anim.Play("LargeKHurt");
			Debug.Log("NecklaceHealthUpdate : Respawn Shield : " + tmp);
			this.RemoveFireBalls();
			this.RemoveBats();
			this.StartCoroutine(this.RaiseFirkBKG());
			// If each call lowers the count by one from 5, the four calls that stay above zero
			// take the pattern from 1 up to 5.
			this.attackPattern++;
		}
	}

	public virtual int GetNecklaceHealth()
	{
		return this.kNecklaceHealth;
	}

    /// <summary>
    /// Lifts the fire background by 0.8/i per step for i = 1 to 25, fast at first and then
    /// tapering. The steps add up to about 3.05 units over roughly 1.25 seconds, and each call
    /// raises it again from wherever it stands.
    /// </summary>
    public virtual System.Collections.IEnumerator RaiseFirkBKG()
    {
        int i = 1;
        while (i <= 25)
        {
            // 0.8f / i is float division even though i is an int, so step 2 moves 0.4 and step 25
            // moves 0.032.
            var PosFireBKG_R2 = fireBKG.transform.position.y + 0.8f / i;
            var PosFireBKG = fireBKG.transform.position;
            PosFireBKG.y = PosFireBKG_R2;
            fireBKG.transform.position = PosFireBKG;
            yield return new WaitForSeconds(0.05f);
            i++;
        }
    }

    /// <summary>
    /// Shakes the screen and drops the fire background in growing steps. Eighty steps fall 0.1 *
    /// 3240 = 324 units in about 4 seconds, and then the background is parked at y = -999 wherever
    /// it ended.
    /// </summary>
    public virtual System.Collections.IEnumerator LowerFirkBKG()
    {
        int i = default(int);
        MainGameScript.ShakeScreen(30);
        i = 1;
        while (i <= 80)
        {
            // 0.8f * i / 8 equals 0.1 * i, so step 1 moves 0.1 and step 80 moves 8.
            var PosFireBKG_R2 = fireBKG.transform.position.y - 0.8f * i / 8;
            var PosFireBKG = fireBKG.transform.position;
            PosFireBKG.y = PosFireBKG_R2;
            fireBKG.transform.position = PosFireBKG;
            yield return new WaitForSeconds(0.05f);
            i++;
        }
        // The final y is set outright, so the result does not depend on the background's starting
        // height.
        var PosFireBKG_R4 = -999;
        var PosFireBKG2 = fireBKG.transform.position;
        PosFireBKG2.y = PosFireBKG_R4;
        fireBKG.transform.position = PosFireBKG2;
    }

	/// <summary>
	/// The branches are separate ifs rather than else-ifs, so pattern 5 starts both the lightning
	/// and the feather coroutines. Patterns outside 1 to 5 start nothing.
	/// </summary>
	public virtual void StartAttack()
	{
		if (this.attackPattern == 1)
		{
			this.StartCoroutine(this.StartFallingRocks());
		}
		if (this.attackPattern == 3 || this.attackPattern == 5)
		{
			this.StartCoroutine(this.StartLightningBalls());
		}
		if (this.attackPattern == 2 || this.attackPattern == 4 || this.attackPattern == 5)
		{
			this.StartCoroutine(this.StartFeatherAttack());
			this.StartRedBatAttack();
		}
	}

	public virtual void StartRedBatAttack()
	{
	}

    /// <summary>
    /// Flashes four white bursts at random points around the left spawn. It then alternates
    /// lightning balls between the left and right spawn points six times, giving twelve balls over
    /// about 1.44 seconds, with the ghost sound queued once per pair.
    /// </summary>
    public virtual System.Collections.IEnumerator StartLightningBalls()
    {
        int i = default(int);
        i = 0;
        while (i <= 3)
        {
            // Random.Range with floats includes both ends, so the bursts land in a 2 by 2 box that
            // is shifted one unit down when instantiated.
            this.randX = UnityEngine.Random.Range(372.01f, 374.01f);
            this.randY = UnityEngine.Random.Range(-49.52f, -47.52f);
            UnityEngine.Object.Instantiate(this.whiteCircleBurstObj, new UnityEngine.Vector3(this.randX, this.randY - 1, -3f), UnityEngine.Quaternion.identity);
            yield return new WaitForSeconds(0.07f);
            i++;
        }
        i = 0;
        while (i <= 5)
        {
            MainGameScript.QueSound("SndGhostAppear");
            UnityEngine.Object.Instantiate(this.lightningBall, new UnityEngine.Vector3(373.01f, -49.65f, -3f), UnityEngine.Quaternion.identity);
            yield return new WaitForSeconds(0.12f);
            UnityEngine.Object.Instantiate(this.lightningBall, new UnityEngine.Vector3(384.56f, -49.65f, -3f), UnityEngine.Quaternion.identity);
            yield return new WaitForSeconds(0.12f);
            i++;
        }
	}

    /// <summary>
    /// Uses the same burst-then-spawn rhythm on both sides: four bursts and a feather emitter on
    /// the left, a one second pause, then four bursts and an emitter on the right.
    /// </summary>
    public virtual System.Collections.IEnumerator StartFeatherAttack()
    {
        int i = default(int);
        // In pattern 5, StartLightningBalls runs at the same time and takes about 1.72 seconds (4
        // × 0.07 + 12 × 0.12), so with this four second delay the feathers begin after the
        // lightning has finished.
        if (this.attackPattern == 5)
        {
            yield return new WaitForSeconds(4);
        }
        i = 0;
        while (i <= 3)
        {
            this.randX = UnityEngine.Random.Range(372.01f, 374.01f);
            this.randY = UnityEngine.Random.Range(-49.52f, -47.52f);
            UnityEngine.Object.Instantiate(this.whiteCircleBurstObj, new UnityEngine.Vector3(this.randX, this.randY - 1, -3f), UnityEngine.Quaternion.identity);
            yield return new WaitForSeconds(0.07f);
            i++;
        }
        UnityEngine.Object.Instantiate(this.featherEmitter, new UnityEngine.Vector3(373.01f, -48.52f, 0f), UnityEngine.Quaternion.identity);
        yield return new WaitForSeconds(1);
        i = 0;
        while (i <= 3)
        {
            this.randX = UnityEngine.Random.Range(383.56f, 385.56f);
            this.randY = UnityEngine.Random.Range(-49.52f, -47.52f);
            UnityEngine.Object.Instantiate(this.whiteCircleBurstObj, new UnityEngine.Vector3(this.randX, this.randY - 1, -3f), UnityEngine.Quaternion.identity);
            yield return new WaitForSeconds(0.07f);
            i++;
        }
        UnityEngine.Object.Instantiate(this.featherEmitter, new UnityEngine.Vector3(384.56f, -48.52f, 0f), UnityEngine.Quaternion.identity);
	}

    /// <summary>
    /// Drops 18 rocks 0.2 seconds apart, about 3.6 seconds in all, and shakes the screen for each
    /// one. Every rock spawns at y = -35 with its x offset from this boss's x.
    /// </summary>
    public virtual System.Collections.IEnumerator StartFallingRocks()
    {
        int rndSize = default(int);
        rndSize = 0;
        int dropCount = default(int);
        dropCount = 0;
        while (dropCount < 18)
        {
            // The int overload excludes its maximum, so rndSize is 0 to 3. Both 0 and 1 pick the
            // small rock, giving it half the drops, while medium and large get a quarter each.
            rndSize = UnityEngine.Random.Range(0, 4);
            MainGameScript.ShakeScreen(3);
            if (rndSize <= 1)
            {
                // Integer offsets run from -21 to 20, while the medium rock below uses -16 to 20.
                UnityEngine.Object.Instantiate(this.LavaRockSmallPrefab, new UnityEngine.Vector3(this.transform.position.x + UnityEngine.Random.Range(-21, 21), -35, -3f), UnityEngine.Quaternion.identity);
            }
            if (rndSize == 2)
            {
                UnityEngine.Object.Instantiate(this.LavaRockMediumPrefab, new UnityEngine.Vector3(this.transform.position.x + UnityEngine.Random.Range(-16, 21), -35, -3f), UnityEngine.Quaternion.identity);
            }
            if (rndSize == 3)
            {
                UnityEngine.Object.Instantiate(this.LavaRockLargePrefab, new UnityEngine.Vector3(this.transform.position.x + UnityEngine.Random.Range(-21, 21), -35, -3f), UnityEngine.Quaternion.identity);
            }
            yield return new WaitForSeconds(0.2f);
            dropCount++;
        }
    }

    /// <summary>
    /// Opens the battle. It docks the boss meter beside the HUD, fills it, raises the boss and its
    /// shield, fades the blocks in and finally returns control to the player. The meter draws 0, 5,
    /// … 100, which is 21 frames 0.075 seconds apart, and the loop exits with health at 105.
    /// </summary>
    public virtual System.Collections.IEnumerator FillPowerMeter()
    {
        // The boss meter is placed 29.75 units to the right of the object tagged HUD, and the gem
        // count is hidden.
        var GLForceX = GameObject.FindGameObjectWithTag("HUD").transform.position.x + 29.75f;
        Vector3 BosLMHTrans = GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position;
        BosLMHTrans.x = GLForceX;
        GameObject.FindGameObjectWithTag("BossLifeMeterHud").transform.position = BosLMHTrans;
        MainGameScript.SetHudGemCountVisible(false);
        this.health = 0;
        while (this.health <= 100)
        {
            MainGameScript.DrawBossLifeMeter(this.health);
            MainGameScript.QueSound("EnemyHit");
            yield return new WaitForSeconds(0.075f);
            this.health += 5;
        }
        if (this.health >= 100)
        {
            yield return new WaitForSeconds(1);
        }
        // From this point, Update starts syncing block visibility with the sub menu.
        this.battleInProgress = true;
        // The shield is moved onto the boss and then 0.25 units lower in z, so it shares the
        // boss's x and y.
        kShield.transform.position = transform.position;
        float KShieldpostranspos = kShield.transform.position.z - 0.25f;
        Vector3 KShieldTRANS;
        KShieldTRANS = kShield.transform.position;
        KShieldTRANS.z = KShieldpostranspos;
        kShield.transform.position = KShieldTRANS;
        anim.Play("LargeKRaise");
        yield return new WaitForSeconds(0.5f);
        largeKBattleMode = "Live";
        this.StartCoroutine(((LargeKShieldScript)this.kShield.GetComponent(typeof(LargeKShieldScript))).ResetShield());
        MainGameScript.QueSound("SndGrow");
        anim.Play("LargeKHurt");
        yield return new WaitForSeconds(1.1f);
        MainGameScript.SetBossBannerVisibility(true, "largeK");
        BGMManagerScript.QueSong("Boss2");
        // Alpha ramps up from 0 in steps of 0.05 while it is below 1, about 20 steps over 2
        // seconds, so the last alpha written is below 1.
        i = 0;
        Color block1Color, block2Color, block3Color, block4Color, block5Color, block6Color;
        Vector3 blockNewTrans;
        while (this.i < 1)
        {
            block1Color = this.block1Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            block1Color.a = this.i;
            this.block1Sprite.GetComponent<UnityEngine.Renderer>().material.color = block1Color;
            block2Color = this.block2Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            block2Color.a = this.i;
            this.block2Sprite.GetComponent<UnityEngine.Renderer>().material.color = block2Color;
            block3Color = this.block3Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            block3Color.a = this.i;
            this.block3Sprite.GetComponent<UnityEngine.Renderer>().material.color = block3Color;
            block4Color = this.block4Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            block4Color.a = this.i;
            this.block4Sprite.GetComponent<UnityEngine.Renderer>().material.color = block4Color;
            block5Color = this.block5Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            block5Color.a = this.i;
            this.block5Sprite.GetComponent<UnityEngine.Renderer>().material.color = block5Color;
            block6Color = this.block6Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            block6Color.a = this.i;
            this.block6Sprite.GetComponent<UnityEngine.Renderer>().material.color = block6Color;
            yield return new WaitForSeconds(0.1f);
            // The exact comparison matches on the third pass, because two additions of 0.05f give
            // exactly 0.1f. At that point the block container moves into the arena at (370, -52,
            // 2.57), while the blocks are still nearly transparent.
            if (this.i == 0.1f)
            {
                blockNewTrans = blocksContainer.transform.position;
                blockNewTrans.x = 370;
                blocksContainer.transform.position = blockNewTrans;
                blockNewTrans = blocksContainer.transform.position;
                blockNewTrans.y = -52;
                blocksContainer.transform.position = blockNewTrans;
                blockNewTrans = blocksContainer.transform.position;
                blockNewTrans.z = 2.57f;
                blocksContainer.transform.position = blockNewTrans;
            }
            i += 0.05f;
        }
        yield return new WaitForSeconds(2);
        // Player control and the character motor are enabled only after the fade finishes and two
        // more seconds pass.
        PlayerScript.AllowPlayerControl = true;
        ((Behaviour)PlayerScript._chrMotor).enabled = true;
        Debug.Log("PlayerScript.AllowPlayerControl = true;");
    }

    /// <summary>
    /// Spawns two fireballs a second apart, which alternate sides through fireballLastSpawn. Half a
    /// second later it sets shieldStatus so that Update starts the current attack pattern.
    /// </summary>
    public virtual System.Collections.IEnumerator StartFireBalls()
    {
        this.SpawnFireBall();
        yield return new WaitForSeconds(1);
        this.SpawnFireBall();
        yield return new WaitForSeconds(0.5f);
        this.shieldStatus = "StartAttack";
    }

	/// <summary>
	/// Finds every object tagged LargeKFireBallPrefab, leaves a poof at its position and destroys
	/// it. An empty result does nothing, and Unity carries out Destroy at the end of the frame.
	/// </summary>
	public virtual void RemoveFireBalls()
	{
		GameObject[] gameObjectArray = GameObject.FindGameObjectsWithTag("LargeKFireBallPrefab");
		int j = 0;
		GameObject[] gameObjectArray2 = gameObjectArray;
		for (int k = ((Array)gameObjectArray2).Length; j < k; j++)
		{
			UnityEngine.Object.Instantiate(this.PoofPrefab, new UnityEngine.Vector3(gameObjectArray2[j].transform.position.x, gameObjectArray2[j].transform.position.y, gameObjectArray2[j].transform.position.z), UnityEngine.Quaternion.identity);
			UnityEngine.Object.Destroy(gameObjectArray2[j]);
		}
	}

	/// <summary>
	/// Runs the same poof-and-destroy sweep for objects tagged EnemyFireBat.
	/// </summary>
	public virtual void RemoveBats()
	{
		GameObject[] gameObjectArray = GameObject.FindGameObjectsWithTag("EnemyFireBat");
		int j = 0;
		GameObject[] gameObjectArray2 = gameObjectArray;
		for (int k = ((Array)gameObjectArray2).Length; j < k; j++)
		{
			UnityEngine.Object.Instantiate(this.PoofPrefab, new UnityEngine.Vector3(gameObjectArray2[j].transform.position.x, gameObjectArray2[j].transform.position.y, gameObjectArray2[j].transform.position.z), UnityEngine.Quaternion.identity);
			UnityEngine.Object.Destroy(gameObjectArray2[j]);
		}
	}

	/// <summary>
	/// Alternates spawn sides. With the counter at 0 the fireball appears at x 373.01, and at 1 it
	/// appears at x 384.56. When the counter reaches 2, it is wrapped back to 0 on the next call.
	/// These are the same left and right x values used by the lightning and feather attacks.
	/// </summary>
	public virtual void SpawnFireBall()
	{
		if (this.fireballLastSpawn > 1)
		{
			this.fireballLastSpawn = 0;
		}
		if (this.fireballLastSpawn == 0)
		{
			UnityEngine.Object.Instantiate(this.kFireball, new UnityEngine.Vector3(373.01f, -48.52f, 0f), UnityEngine.Quaternion.identity);
		}
		else
		{
			UnityEngine.Object.Instantiate(this.kFireball, new UnityEngine.Vector3(384.56f, -48.52f, 0f), UnityEngine.Quaternion.identity);
		}
		MainGameScript.QueSound("SndGhostAppear");
		this.fireballLastSpawn++;
	}

	/// <summary>
	/// Scatters poofs around the boss in three growing clouds: 13 within 4.25 units each way, 13
	/// within 6.25 wide by 8.25 tall, then 31 within 6.25 by 14.25. Each poof is 0.01 seconds apart
	/// and placed one unit lower than the drawn point. It writes the shared field i.
	/// </summary>
	public virtual System.Collections.IEnumerator GrowSmokeEffect()
	{
        i = 0;
        while (i <= 12)
        {
            this.randX = UnityEngine.Random.Range(((UnityEngine.Component)this).transform.position.x - 4.25f, ((UnityEngine.Component)this).transform.position.x + 4.25f);
            this.randY = UnityEngine.Random.Range(((UnityEngine.Component)this).transform.position.y - 4.25f, ((UnityEngine.Component)this).transform.position.y + 4.25f);
            UnityEngine.Object.Instantiate(this.PoofPrefab, new UnityEngine.Vector3(this.randX, this.randY - 1, -3f), UnityEngine.Quaternion.identity);
            yield return new WaitForSeconds(0.01f);
            i += 1;
        }
        i = 0;
        while (this.i <= 12)
        {
            this.randX = UnityEngine.Random.Range(((UnityEngine.Component)this).transform.position.x - 6.25f, ((UnityEngine.Component)this).transform.position.x + 6.25f);
            this.randY = UnityEngine.Random.Range(((UnityEngine.Component)this).transform.position.y - 8.25f, ((UnityEngine.Component)this).transform.position.y + 8.25f);
            UnityEngine.Object.Instantiate(this.PoofPrefab, new UnityEngine.Vector3(this.randX, this.randY - 1, -3f), UnityEngine.Quaternion.identity);
            yield return new WaitForSeconds(0.01f);
            i += 1;
        }
        i = 0;
        while (this.i <= 30)
        {
            this.randX = UnityEngine.Random.Range(((UnityEngine.Component)this).transform.position.x - 6.25f, ((UnityEngine.Component)this).transform.position.x + 6.25f);
            this.randY = UnityEngine.Random.Range(((UnityEngine.Component)this).transform.position.y - 14.25f, ((UnityEngine.Component)this).transform.position.y + 14.25f);
            UnityEngine.Object.Instantiate(this.PoofPrefab, new UnityEngine.Vector3(this.randX, this.randY - 1, -3f), UnityEngine.Quaternion.identity);
            yield return new WaitForSeconds(0.01f);
            i += 1;
        }
    }

    /// <summary>
    /// Ends the large form. It disables the shield, fades all six blocks out, turns off their
    /// colliders, shrinks the boss in three 0.1 second steps and swaps in smallK. Five seconds
    /// later the sun god prop descends, puffs and shakes, and dialogue entry 85 is queued.
    /// </summary>
    public virtual System.Collections.IEnumerator Shrink()
    {
        Color fadeblo1TexColor, fadeblo2TexColor, fadeblo3TexColor, fadeblo4TexColor, fadeblo5TexColor, fadeblo6TexColor;
        Vector3 blockPosition, newPos, newScale, sunGodpropPosVect;
        ((LargeKShieldScript)kShield.GetComponent(typeof(LargeKShieldScript))).DisableShield();
        // Fades from alpha 1 downward by 0.05 every 0.1 seconds, about 20 steps. The alphas are
        // then set to exactly 0 below, because the loop's last write is above 0.
        i = 1;
        while (this.i > 0)
        {
            fadeblo1TexColor = this.block1Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            fadeblo1TexColor.a = this.i;
            this.block1Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo1TexColor;
            fadeblo2TexColor = this.block2Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            fadeblo2TexColor.a = this.i;
            this.block2Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo2TexColor;
            fadeblo3TexColor = this.block3Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            fadeblo3TexColor.a = this.i;
            this.block3Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo3TexColor;
            fadeblo4TexColor = this.block4Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            fadeblo4TexColor.a = this.i;
            this.block4Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo4TexColor;
            fadeblo5TexColor = this.block5Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            fadeblo5TexColor.a = this.i;
            this.block5Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo5TexColor;
            fadeblo6TexColor = this.block6Sprite.GetComponent<UnityEngine.Renderer>().material.color;
            fadeblo6TexColor.a = this.i;
            this.block6Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo6TexColor;
            yield return new WaitForSeconds(0.1f);
            Debug.Log("Block Fade In : " + i);
            if (!(this.i > 0))
            {
                blockPosition = this.blocksContainer.transform.position;
                blockPosition.x = -999;
                this.blocksContainer.transform.position = blockPosition;
                blockPosition = this.blocksContainer.transform.position;
                blockPosition.y = -52;
                this.blocksContainer.transform.position = blockPosition;
                blockPosition = this.blocksContainer.transform.position;
                blockPosition.z = 2.57f;
                this.blocksContainer.transform.position = blockPosition;
            }
            i = i - 0.05f;
        }
        fadeblo1TexColor = this.block1Sprite.GetComponent<UnityEngine.Renderer>().material.color;
        fadeblo1TexColor.a = 0;
        this.block1Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo1TexColor;
        fadeblo2TexColor = this.block2Sprite.GetComponent<UnityEngine.Renderer>().material.color;
        fadeblo2TexColor.a = 0;
        this.block2Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo2TexColor;
        fadeblo3TexColor = this.block3Sprite.GetComponent<UnityEngine.Renderer>().material.color;
        fadeblo3TexColor.a = 0;
        this.block3Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo3TexColor;
        fadeblo4TexColor = this.block4Sprite.GetComponent<UnityEngine.Renderer>().material.color;
        fadeblo4TexColor.a = 0;
        this.block4Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo4TexColor;
        fadeblo5TexColor = this.block5Sprite.GetComponent<UnityEngine.Renderer>().material.color;
        fadeblo5TexColor.a = 0;
        this.block5Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo5TexColor;
        fadeblo6TexColor = this.block6Sprite.GetComponent<UnityEngine.Renderer>().material.color;
        fadeblo6TexColor.a = 0;
        this.block6Sprite.GetComponent<UnityEngine.Renderer>().material.color = fadeblo6TexColor;
        ((UnityEngine.Component)this.block1Sprite.GetComponent<UnityEngine.Renderer>()).GetComponent<UnityEngine.Collider>().enabled = false;
        ((UnityEngine.Component)this.block2Sprite.GetComponent<UnityEngine.Renderer>()).GetComponent<UnityEngine.Collider>().enabled = false;
        ((UnityEngine.Component)this.block3Sprite.GetComponent<UnityEngine.Renderer>()).GetComponent<UnityEngine.Collider>().enabled = false;
        ((UnityEngine.Component)this.block4Sprite.GetComponent<UnityEngine.Renderer>()).GetComponent<UnityEngine.Collider>().enabled = false;
        ((UnityEngine.Component)this.block5Sprite.GetComponent<UnityEngine.Renderer>()).GetComponent<UnityEngine.Collider>().enabled = false;
        ((UnityEngine.Component)this.block6Sprite.GetComponent<UnityEngine.Renderer>()).GetComponent<UnityEngine.Collider>().enabled = false;
        // Without sun screen the fire background is lowered; with it, the background stays where
        // it is.
        if (MainGameScript.GetSunScreen(MainGameScript.CurrentProfileIndex))
		{
			Debug.Log("Player HAS lotion... ");
		}
		else
		{
			Debug.Log("Player DOES NOT HAVE lotion... Remove the Large BKG Fire Wall.... ");
            this.StartCoroutine(this.LowerFirkBKG());
        }
        // The smoke runs on its own coroutine alongside the shrink steps below.
        this.StartCoroutine(this.GrowSmokeEffect());
        MainGameScript.QueSound("SndGrowShrink");
        // Each stage pins x at 379.1 and lowers y as the scale drops: (7, 8) at y -56.5, then (5,
        // 6) at -58, then (3.5, 4.5) at -59.3.
        newPos = transform.position;
        newPos.x = 379.1f;
        transform.position = newPos;
        newPos = transform.position;
        newPos.y = -56.5f;
        transform.position = newPos;
        newScale = transform.localScale;
        newScale.x = 7;
        transform.localScale = newScale;
        newScale = transform.localScale;
        newScale.y = 8;
        transform.localScale = newScale;
        yield return new WaitForSeconds(0.1f);
        newPos = transform.position;
        newPos.x = 379.1f;
        transform.position = newPos;
        newPos = transform.position;
        newPos.y = -58f;
        transform.position = newPos;
        newScale = transform.localScale;
        newScale.x = 5;
        transform.localScale = newScale;
        newScale = transform.localScale;
        newScale.y = 6;
        transform.localScale = newScale;
        yield return new WaitForSeconds(0.1f);
        newPos = transform.position;
        newPos.x = 379.1f;
        transform.position = newPos;
        newPos = transform.position;
        newPos.y = -59.3f;
        transform.position = newPos;
        newScale = transform.localScale;
        newScale.x = 3.5f;
        transform.localScale = newScale;
        newScale = transform.localScale;
        newScale.y = 4.5f;
        transform.localScale = newScale;
        yield return new WaitForSeconds(0.1f);
        // The large boss's renderer is hidden and smallK is shown in the same frame, before smallK
        // begins kneeling.
        this.GetComponent<UnityEngine.Renderer>().enabled = false;
        this.smallK.GetComponent<UnityEngine.Renderer>().enabled = true;
        ((SmallKulkulkanScript)this.smallK.GetComponent(typeof(SmallKulkulkanScript))).StartEndBattleKneeling();
        // Unlocks the achievement through the game's Steam event wrapper.
        Steam_Events.UnlockAchive("BigK");
        yield return new WaitForSeconds(5);
        // The prop is first placed at x 379 and z -0.84, keeping its current y, before it
        // descends.
        sunGodpropPosVect = sunGodProp.transform.position;
        sunGodpropPosVect.x = 379f;
        sunGodProp.transform.position = sunGodpropPosVect;
        sunGodpropPosVect = sunGodProp.transform.position;
        sunGodpropPosVect.z = -0.84f;
        sunGodProp.transform.position = sunGodpropPosVect;
        // Descends 0.14 every 0.03 seconds and stops at the first step at or below y -52, so it
        // can end up to 0.14 under that line.
        while (sunGodProp.transform.position.y > -52)
        {
            sunGodpropPosVect = sunGodProp.transform.position;
            sunGodpropPosVect.y = sunGodProp.transform.position.y - 0.14f;
            sunGodProp.transform.position = sunGodpropPosVect;
            yield return new WaitForSeconds(0.03f);
        }
        yield return new WaitForSeconds(0.5f);
        i = 0;
        // Eight poofs (i from 0 to 7) around the prop, within 2 units sideways and from 1 below to
        // 2 above, each drawn one unit higher.
        while (i <= 7)
        {
            randX = UnityEngine.Random.Range(sunGodProp.transform.position.x - 2f, sunGodProp.transform.position.x + 2f);
            randY = UnityEngine.Random.Range(sunGodProp.transform.position.y - 1f, sunGodProp.transform.position.y + 2f);
            UnityEngine.Object.Instantiate(this.PoofPrefab, new UnityEngine.Vector3(this.randX, this.randY + 1, -3f), UnityEngine.Quaternion.identity);
            yield return new WaitForSeconds(0.03f);
            i = i + 1;
        }
        i = 0;
        // Thirteen left-right jiggles of 0.14 each way, so the prop ends at the x it started from.
        while (i <= 12)
        {
            sunGodpropPosVect = sunGodProp.transform.position;
            sunGodpropPosVect.x = sunGodProp.transform.position.x - 0.14f;
            sunGodProp.transform.position = sunGodpropPosVect;
            yield return new WaitForSeconds(0.03f);
            sunGodpropPosVect = sunGodProp.transform.position;
            sunGodpropPosVect.x = sunGodProp.transform.position.x + 0.14f;
            sunGodProp.transform.position = sunGodpropPosVect;
            yield return new WaitForSeconds(0.03f);
            i = i + 1;
        }
        BGMManagerScript.QueSong("DialogueSong");
        DialogueScript.QueD(85);
        Debug.Log("Shrink() Done....");
    }

    /// <summary>
    /// Fires the sun beam down from the sun god prop, turns smallK to stone 1.5 seconds later, and
    /// five seconds after that forces the helper bird to land through the helperBird found in
    /// Start.
    /// </summary>
    public virtual System.Collections.IEnumerator AfterKBattleLoseSunGodBlastsK()
    {
        Debug.Log("AfterKBattleLoseSunGodBlastsK() Start....");
        // The beam spawns 249 units below the prop with a fixed rotation; StartBirdTurnToStoneAnim
        // and SydneyGetsBlasted use the same placement, while StartBadEnding uses 250.
        UnityEngine.Object.Instantiate(this.beam, new UnityEngine.Vector3(this.sunGodProp.transform.position.x, this.sunGodProp.transform.position.y - 249, 0f), UnityEngine.Quaternion.Euler(0f, 90f, 270f));
        MainGameScript.QueSound("SndSunBeam");
        yield return new WaitForSeconds(0.04f);
        MainGameScript.QueSound("SndSunBeam");
        yield return new WaitForSeconds(1.5f);
        ((SmallKulkulkanScript)this.smallK.GetComponent(typeof(SmallKulkulkanScript))).StartTurnToStone();
        MainGameScript.QueSound("SndStoned");
        yield return new WaitForSeconds(5);
        ((HelperBirdInGameScript)this.helperBird.GetComponent(typeof(HelperBirdInGameScript))).SetForceLand();
    }

    /// <summary>
    /// Fades both bars together by 0.1 alpha every 0.07 seconds. Showing enables the renderers
    /// first and counts from 0 up past 1.1. Hiding counts from 1 down below -0.1 and disables the
    /// renderers only at the end, so the bars stay visible while they fade.
    /// </summary>
    public virtual System.Collections.IEnumerator SetCinemaBars(bool tmp)
    {
        float tmppCinemBarTop;
        tmppCinemBarTop = 0;
        Color cinemaBarTopColor, cinemaBarBottomColor;
        if (tmp)
        {
            this.cinemaBarTop.GetComponent<UnityEngine.Renderer>().enabled = tmp;
            this.cinemaBarBottom.GetComponent<UnityEngine.Renderer>().enabled = tmp;
            tmppCinemBarTop = 0;
            while (tmppCinemBarTop <= 1.1f)
            {
                cinemaBarTopColor = cinemaBarTop.GetComponent<UnityEngine.Renderer>().material.color;
                cinemaBarTopColor.a = tmppCinemBarTop;
                cinemaBarTop.GetComponent<UnityEngine.Renderer>().material.color = cinemaBarTopColor;
                cinemaBarBottomColor = cinemaBarBottom.GetComponent<UnityEngine.Renderer>().material.color;
                cinemaBarBottomColor.a = tmppCinemBarTop;
                cinemaBarBottom.GetComponent<UnityEngine.Renderer>().material.color = cinemaBarBottomColor;
                yield return new WaitForSeconds(0.07f);
                tmppCinemBarTop += 0.1f;
            }
        }
        // This is checked separately from the first branch, but tmp does not change, so only one
        // of the two branches runs.
        if (!tmp)
        {
            tmppCinemBarTop = 1;
            while (tmppCinemBarTop >= -0.1f)
            {
                cinemaBarTopColor = cinemaBarTop.GetComponent<UnityEngine.Renderer>().material.color;
                cinemaBarTopColor.a = tmppCinemBarTop;
                cinemaBarTop.GetComponent<UnityEngine.Renderer>().material.color = cinemaBarTopColor;
                cinemaBarBottomColor = cinemaBarBottom.GetComponent<UnityEngine.Renderer>().material.color;
                cinemaBarBottomColor.a = tmppCinemBarTop;
                cinemaBarBottom.GetComponent<UnityEngine.Renderer>().material.color = cinemaBarBottomColor;
                yield return new WaitForSeconds(0.07f);
                tmppCinemBarTop -= 0.1f;
            }
            this.cinemaBarTop.GetComponent<UnityEngine.Renderer>().enabled = tmp;
            this.cinemaBarBottom.GetComponent<UnityEngine.Renderer>().enabled = tmp;
        }
    }

    /// <summary>
    /// After 1.5 seconds it fires the beam, snaps the helper bird to (379.87, -60.2) and turns it
    /// to stone, then queues dialogue entry 86 about 4.5 seconds later.
    /// </summary>
    public virtual System.Collections.IEnumerator StartBirdTurnToStoneAnim()
    {
        Debug.Log("StartBirdTurnToStoneAnim() Started...");
        yield return new WaitForSeconds(1.5f);
        UnityEngine.Object.Instantiate(this.beam, new UnityEngine.Vector3(this.sunGodProp.transform.position.x, this.sunGodProp.transform.position.y - 249, 0f), UnityEngine.Quaternion.Euler(0f, 90f, 270f));
        MainGameScript.QueSound("SndSunBeam");
        yield return new WaitForSeconds(0.04f);
        MainGameScript.QueSound("SndSunBeam");
        yield return new WaitForSeconds(0.15f);
        var helperbirdPos = 379.87f;
        Vector3 helpBirdPosVect = helperBird.transform.position;
        helpBirdPosVect.x = helperbirdPos;
        helperBird.transform.position = helpBirdPosVect;
        var helperBirdposY = -60.2f;
        Vector3 helpBirdPosVect2 = helperBird.transform.position;
        helpBirdPosVect2.y = helperBirdposY;
        helperBird.transform.position = helpBirdPosVect2;
        ((HelperBirdInGameScript)this.helperBird.GetComponent(typeof(HelperBirdInGameScript))).SetTurnToStone();
        yield return new WaitForSeconds(0.5f);
        MainGameScript.QueSound("SndStoned");
        yield return new WaitForSeconds(4);
        DialogueScript.QueD(86);
    }

    /// <summary>
    /// Remembers where the sun god prop started, then slides it 0.16 every 0.02 seconds toward the
    /// player sprite's x until both round to the same whole number, and queues dialogue entry 87.
    /// Each step is less than one unit, so the prop cannot skip past the rounded target. The
    /// player's x is read again on every step.
    /// </summary>
    public virtual System.Collections.IEnumerator SunGodBlastSydney()
    {
        this.sunGodOrigPos = this.sunGodProp.transform.position;
        Vector3 sunGodPosSunVect;
        while (Mathf.Round(this.sunGodProp.transform.position.x) != Mathf.Round(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x))
        {
            // Below the target the prop moves right, and at or above it moves left; equal rounded
            // values have already ended the loop.
            if (!(Mathf.Round(this.sunGodProp.transform.position.x) >= Mathf.Round(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x)))
            {
                float sunGodPosSU = this.sunGodProp.transform.position.x + 0.16f;
                sunGodPosSunVect = sunGodProp.transform.position;
                sunGodPosSunVect.x = sunGodPosSU;
                sunGodProp.transform.position = sunGodPosSunVect;
            }
            else
            {
                float sunGodPosSU = this.sunGodProp.transform.position.x - 0.16f;
                sunGodPosSunVect = this.sunGodProp.transform.position;
                sunGodPosSunVect.x = sunGodPosSU;
                sunGodProp.transform.position = sunGodPosSunVect;
            }
            yield return new WaitForSeconds(0.02f);
        }
        DialogueScript.QueD(87);
    }

   /// <summary>
   /// Fires the beam, then after 1.5 seconds returns the prop to the x saved by SunGodBlastSydney
   /// using the same rounded stepping. It then sets the prop's z to -2 and branches on the current
   /// profile's sun screen flag.
   /// </summary>
   public virtual System.Collections.IEnumerator SydneyGetsBlasted()
   {
       Vector3 sunbeamEffect, sunGodPropPosVect;
       Debug.Log("SydneyGetsBlasted() Started...");
       UnityEngine.Object.Instantiate(this.beam, new UnityEngine.Vector3(this.sunGodProp.transform.position.x, this.sunGodProp.transform.position.y - 249, 0f), UnityEngine.Quaternion.Euler(0f, 90f, 270f));
       MainGameScript.QueSound("SndSunBeam");
       yield return new WaitForSeconds(0.04f);
       MainGameScript.QueSound("SndSunBeam");
       yield return new WaitForSeconds(1.5f);
       while (Mathf.Round(sunGodProp.transform.position.x) != Mathf.Round(sunGodOrigPos.x))
       {
           if (!(Mathf.Round(this.sunGodProp.transform.position.x) >= Mathf.Round(this.sunGodOrigPos.x)))
           {
               float Pos0 = this.sunGodProp.transform.position.x + 0.16f;
               sunbeamEffect = sunGodProp.transform.position;
               sunbeamEffect.x = Pos0;
               sunGodProp.transform.position = sunbeamEffect;
           }
           else
           {
               float posEffect2 = this.sunGodProp.transform.position.x - 0.16f;
               sunbeamEffect = sunGodProp.transform.position;
               sunbeamEffect.x = posEffect2;
               sunGodProp.transform.position = sunbeamEffect;
           }
           yield return new WaitForSeconds(0.02f);
       }
       float sunGodBlastFade = -2f;
       sunGodPropPosVect = sunGodProp.transform.position;
       sunGodPropPosVect.z = sunGodBlastFade;
       sunGodProp.transform.position = sunGodPropPosVect;
       // With sun screen the shadow fight starts; without it the bad ending runs.
       if (MainGameScript.GetSunScreen(MainGameScript.CurrentProfileIndex))
       {
           Debug.Log("SydneyGetsBlasted() Player HAS lotion... ");
           this.StartCoroutine(this.StartShadowSydneyFight());
       }
       else
       {
           Debug.Log("SydneyGetsBlasted() Player DOES NOT HAVE lotion... ");
           this.StartCoroutine(this.StartBadEnding());
       }
   }

   /// <summary>
   /// Waits four seconds, fades the cinema bars out and starts ShadowAppearSeq on the object tagged
   /// ShadowSydneyBossSprite; FindGameObjectWithTag returns null if no active object has that tag.
   /// </summary>
   public virtual System.Collections.IEnumerator StartShadowSydneyFight()
    {
        Debug.Log("StartShadowSydneyFight()");
        yield return new WaitForSeconds(4);
        this.StartCoroutine(this.SetCinemaBars(false));
        this.StartCoroutine(GameObject.FindGameObjectWithTag("ShadowSydneyBossSprite").GetComponent<ShadowSydneyBossScript>().ShadowAppearSeq());
    }

	/// <summary>
	/// Rewrites the checkpoint entries of one profile. Each key joins the profile index with a
	/// suffix, and each one is deleted and then set to a default: zeros for the ID and positions,
	/// StatueRoom for the owning scene and "false" for the boss rush flag. Save writes them to disk
	/// immediately.
	/// </summary>
	public virtual void ResetCPData()
	{
		int currentpindex = 0;
		// The index is read from PlayerPrefs here, and GetInt returns 0 when the key is absent.
		currentpindex = PlayerPrefs.GetInt("currentProfileIndex");
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(currentpindex, "_currentCPID"));
		PlayerPrefs.SetInt(RuntimeServices.op_Addition(currentpindex, "_currentCPID"), 0);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(currentpindex, "_currentCPPosX"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(currentpindex, "_currentCPPosX"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(currentpindex, "_currentCPPosY"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(currentpindex, "_currentCPPosY"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(currentpindex, "_currentCPCamPosX"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(currentpindex, "_currentCPCamPosX"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(currentpindex, "_currentCPCamPosY"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(currentpindex, "_currentCPCamPosY"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(currentpindex, "_currentCPPlayerXOffset"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(currentpindex, "_currentCPPlayerXOffset"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(currentpindex, "_currentCPPlayerYOffset"));
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(currentpindex, "_currentCPPlayerYOffset"), 0f);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(currentpindex, "_currentCPOwnerSceneFileName"));
		PlayerPrefs.SetString(RuntimeServices.op_Addition(currentpindex, "_currentCPOwnerSceneFileName"), "StatueRoom");
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(currentpindex, "_BossRushComplete"));
		PlayerPrefs.SetString(RuntimeServices.op_Addition(currentpindex, "_BossRushComplete"), "false");
		PlayerPrefs.Save();
		Debug.Log("DONE... RESET CP DATA FOR ENDING.");
	}

    /// <summary>
    /// Plays the no-sun-screen ending. Checkpoint data is reset first and the player turns to
    /// stone. The sun god bobs and drifts toward x 386.6 while shrinking, a beam strikes, the
    /// temple shakes and sinks, and the sun god rises away. The clouds then turn to stone, the
    /// story text scrolls, and 38.5 seconds later the BadEnding scene loads.
    /// </summary>
    public virtual System.Collections.IEnumerator StartBadEnding()
    {
        Vector3 sunGodPos, sunGodScale, templePos, beamPos;
        Debug.Log("StartBadEnding() Start... ");
        this.ResetCPData();
        yield return new WaitForSeconds(0.25f);
        PlayerScript.SetTurnToStone();
        yield return new WaitForSeconds(0.5f);
        MainGameScript.QueSound("SndStoned");
        yield return new WaitForSeconds(5);
        MainGameScript.QueSound("SndGhostHit");
        // Rises by 0.02 times i for i = 0 to 60, a total of 0.02 * 1830 = 36.6 units in about 1.8
        // seconds. The next loop walks i back from 60 to 0 with the same step sizes, so the prop
        // drops the same 36.6 units.
        this.i = 0;
        while (this.i <= 60)
        {
            sunGodPos = sunGodProp.transform.position;
            sunGodPos.y = sunGodProp.transform.position.y + 0.02f * this.i;
            sunGodProp.transform.position = sunGodPos;
            yield return new WaitForSeconds(0.03f);
            i++;
        }
        BGMManagerScript.QueSong("BGM21");
        float driftSpeed = 0.6f;
        this.i = 60;
        while (this.i >= 0)
        {
            sunGodPos = sunGodProp.transform.position;
            sunGodPos.y = sunGodProp.transform.position.y - 0.02f * this.i;
            sunGodProp.transform.position = sunGodPos;
            yield return new WaitForSeconds(0.06f);
            // At i = 25, 20, 15, 10 and 5 the prop shrinks by 0.75 in x and 1 in y, five times in
            // all, for 3.75 and 5 units overall.
            if (this.i == 25 || this.i == 20 || this.i == 15 || this.i == 10 || this.i == 5)
            {
                sunGodScale = sunGodProp.transform.localScale;
                sunGodScale.x = this.sunGodProp.transform.localScale.x - 0.75f;
                sunGodProp.transform.localScale = sunGodScale;
                sunGodScale = sunGodProp.transform.localScale;
                sunGodScale.y = this.sunGodProp.transform.localScale.y - 1f;
                sunGodProp.transform.localScale = sunGodScale;
            }
            // The drift slows from 0.6 to 0.4, 0.3, 0.2 and finally 0.05 as i counts down.
            if (this.i == 20)
            {
                driftSpeed = 0.4f;
            }
            if (this.i == 15)
            {
                driftSpeed = 0.3f;
            }
            if (this.i == 10)
            {
                driftSpeed = 0.2f;
            }
            if (this.i == 5)
            {
                driftSpeed = 0.05f;
            }
            sunGodPos = sunGodProp.transform.position;
            // Moves toward x 386.6 on each step, left when above it and right when at or below it,
            // so near that line the prop swings back and forth by the current drift speed.
            if (!(sunGodProp.transform.position.x <= 386.6f))
            {
                sunGodPos.x = sunGodProp.transform.position.x - driftSpeed;
            }
            else
            {
                sunGodPos.x = sunGodProp.transform.position.x + driftSpeed;
            }
            sunGodProp.transform.position = sunGodPos;
            i--;
        }
        i = 0;
        // Thirty-four more steps of 0.12 toward the same line.
        while (this.i <= 33)
        {
            sunGodPos = sunGodProp.transform.position;
            if (!(this.sunGodProp.transform.position.x <= 386.6f))
            {
                sunGodPos.x = this.sunGodProp.transform.position.x - 0.12f;
            }
            else
            {
                sunGodPos.x = this.sunGodProp.transform.position.x + 0.12f;
            }
            sunGodProp.transform.position = sunGodPos;
            yield return new WaitForSeconds(0.06f);
            i++;
        }
        // The returned instance is kept so that its z can be set to 0.2 after it spawns 250 units
        // below the prop.
        GameObject beamEffect = UnityEngine.Object.Instantiate<GameObject>(this.beam, new Vector3(sunGodProp.transform.position.x, sunGodProp.transform.position.y - 250, 0f), UnityEngine.Quaternion.Euler(0f, 90f, 270f));
        beamPos = beamEffect.transform.position;
        beamPos.z = 0.2f;
        beamEffect.transform.position = beamPos;
        MainGameScript.QueSound("SndSunBeam");
        yield return new WaitForSeconds(0.04f);
        MainGameScript.QueSound("SndSunBeam");
        yield return new WaitForSeconds(2);
        i = 0;
        // 141 passes of a ±0.06 shake, each ending where it began. From i = 31 on, every pass also
        // sinks the temple by 0.03, which is 110 passes or 3.3 units in all.
        while (this.i <= 140)
        {
            templePos = templeProp.transform.position;
            templePos.x = this.templeProp.transform.position.x - 0.06f;
            templeProp.transform.position = templePos;
            yield return new WaitForSeconds(0.03f);
            templePos = templeProp.transform.position;
            templePos.x = this.templeProp.transform.position.x + 0.06f;
            templeProp.transform.position = templePos;
            yield return new WaitForSeconds(0.03f);
            if (!(this.i <= 30))
            {
                templePos = templeProp.transform.position;
                templePos.y = this.templeProp.transform.position.y - 0.03f;
                templeProp.transform.position = templePos;
            }
            i++;
        }
        yield return new WaitForSeconds(2);
        UnityEngine.Object.Destroy(this.cloudEmitter1);
        UnityEngine.Object.Destroy(this.cloudEmitter2);
        UnityEngine.Object.Destroy(this.cloudEmitter3);
        MainGameScript.QueSound("SndGhostHit");
        this.i = 0;
        // Rises again by 0.02 times i for i = 0 to 66, which is 0.02 * 2211 = 44.22 units, with no
        // matching descent.
        while (i <= 66)
        {
            sunGodPos = sunGodProp.transform.position;
            sunGodPos.y = this.sunGodProp.transform.position.y + 0.02f * this.i;
            sunGodProp.transform.position = sunGodPos;
            yield return new WaitForSeconds(0.03f);
            i++;
        }
        yield return new WaitForSeconds(2);
        // Every object tagged BKGYellowSmallCloudsPrefab needs a CloudScript, because TurnToStone
        // is called on the result of GetComponent.
        GameObject[] clouds = GameObject.FindGameObjectsWithTag("BKGYellowSmallCloudsPrefab");
        int cloudCount = ((Array)clouds).Length;
        for (int cloudIndex = 0; cloudIndex < cloudCount; cloudIndex++)
        {
            StartCoroutine(clouds[cloudIndex].GetComponent<CloudScript>().TurnToStone());
        }
        StartCoroutine(StartBadEndindStoryScroll());
        // The scroll keeps running during this wait; the music fade, the screen fade and the scene
        // load follow in that order.
        yield return new WaitForSeconds(35);
        BGMManagerScript.QueSong("FadeOut");
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(MainGameScript.FadeOutScreen());
        yield return new WaitForSeconds(3);
        // Application.LoadLevel loads by scene name, so a scene called BadEnding has to be in the
        // build settings.
        Application.LoadLevel("BadEnding");
    }

    /// <summary>
    /// Puts the same ending text on the main and shadow text meshes. It then moves only
    /// badEndingText up 0.05 every 0.04 seconds for 1200 steps, which is 60 units over about 48
    /// seconds, while StartBadEnding loads the next scene 38.5 seconds after starting this.
    /// </summary>
    public virtual System.Collections.IEnumerator StartBadEndindStoryScroll()
    {
        string str = null;
        str = "And in the blink of an eye, ";
        str = RuntimeServices.op_Addition(str, "\nour hero was turned to stone.");
        str = RuntimeServices.op_Addition(str, "\n\n\n");
        str = RuntimeServices.op_Addition(str, "The curse continues, until a new");
        str = RuntimeServices.op_Addition(str, "\nAdventurer steps forward.");
        str = RuntimeServices.op_Addition(str, "\nPerhaps one who wears Sun Screen?");
        str = RuntimeServices.op_Addition(str, "\n\n\n");
        str = RuntimeServices.op_Addition(str, "The SunGod got his wish and the flow");
        str = RuntimeServices.op_Addition(str, "\nof time has stopped.");
        str = RuntimeServices.op_Addition(str, "\n\n\n");
        str = RuntimeServices.op_Addition(str, "Kukulkan and his long lost daughter");
        str = RuntimeServices.op_Addition(str, "\nhave been reunited at last. Only");
        str = RuntimeServices.op_Addition(str, "\nto spend eternity never knowing");
        str = RuntimeServices.op_Addition(str, "\ntheir search was successful.");
        ((TextMesh)this.badEndingText.GetComponent(typeof(TextMesh))).text = str;
        ((TextMesh)this.badEndingTextShadow.GetComponent(typeof(TextMesh))).text = str;
        // This local i hides the shared float field, so the scroll leaves the counter used by the
        // other coroutines untouched.
        int i = 0;
        float tmppos;
        Vector3 badEndTrans;
        while (i < 1200)
        {
            tmppos = badEndingText.transform.position.y + 0.05f;
            badEndTrans = badEndingText.transform.position;
            badEndTrans.y = tmppos;
            badEndingText.transform.position = badEndTrans;
            yield return new WaitForSeconds(0.04f);
            i++;
        }
    }

    /// <summary>
    /// Fills anim from the tk2dSpriteAnimator on this object.
    /// </summary>
    public virtual void Main()
    {
        this.anim = (tk2dSpriteAnimator)this.GetComponent(typeof(tk2dSpriteAnimator));
    }
}
