/*
 * Runs a boss rush in which six statues each wake a boss. One is picked at random among the bosses
 * not yet defeated, and the cycle repeats until none are left. Start copies the inspector
 * references into static fields so the static methods can reach them. The static
 * ChooseNextGodToWake cannot start coroutines itself, so it writes an ID through SetStartBattleID,
 * and Update turns that ID into a StartBossFightByID coroutine. After a boss spawns, mode becomes
 * "WaitingForDeathResponse". Update then waits for MainGameScript's death flag, marks that boss
 * defeated and calls BreakStatue, which ends by choosing the next god again.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang;

[Serializable]
public class PortalOfTheGodsStatueScript : MonoBehaviour
{
	/// <summary>
	/// Inspector references for the six statues, indexed 1 to 6 by the battle IDs used throughout.
	/// </summary>
	public GameObject statue1;
	public GameObject statue2;
	public GameObject statue3;
	public GameObject statue4;
	public GameObject statue5;
	public GameObject statue6;
	
	[NonSerialized]
	public static GameObject _statue1;
	
	[NonSerialized]
	public static GameObject _statue2;
	
	[NonSerialized]
	public static GameObject _statue3;
	
	[NonSerialized]
	public static GameObject _statue4;
	
	[NonSerialized]
	public static GameObject _statue5;
	
	[NonSerialized]
	public static GameObject _statue6;
	/// <summary>
	/// Local copy of _startBattleID, refreshed from the static field at the top of every Update; a
	/// value above 0 starts that fight.
	/// </summary>
	public int startBattleID;
	
	[NonSerialized]
	public static int _startBattleID;
	public GameObject boss1;
	public GameObject boss2;
	public GameObject boss3;
	public GameObject boss3Bodyparts;
	public GameObject bossObj_SerpantGodShell;
	public GameObject boss4;
	public GameObject boss5;
	public GameObject boss6;
	
	[NonSerialized]
	public static GameObject _boss1;
	
	[NonSerialized]
	public static GameObject _boss2;
	
	[NonSerialized]
	public static GameObject _boss3;
	
	[NonSerialized]
	public static GameObject _boss4;
	
	[NonSerialized]
	public static GameObject _boss5;
	
	[NonSerialized]
	public static GameObject _boss6;
	/// <summary>
	/// Start copies these inspector values into the static flags and then overwrites all six, so
	/// the values set here have no lasting effect.
	/// </summary>
	public bool battleRoyalBossStatus1defeated;
	public bool battleRoyalBossStatus2defeated;
	public bool battleRoyalBossStatus3defeated;
	public bool battleRoyalBossStatus4defeated;
	public bool battleRoyalBossStatus5defeated;
	public bool battleRoyalBossStatus6defeated;
	
	[NonSerialized]
	public static bool _battleRoyalBossStatus1defeated;
	
	[NonSerialized]
	public static bool _battleRoyalBossStatus2defeated;
	
	[NonSerialized]
	public static bool _battleRoyalBossStatus3defeated;
	
	[NonSerialized]
	public static bool _battleRoyalBossStatus4defeated;
	
	[NonSerialized]
	public static bool _battleRoyalBossStatus5defeated;
	
	[NonSerialized]
	public static bool _battleRoyalBossStatus6defeated;
	
	/// <summary>
	/// Set to "WaitingForDeathResponse" once a boss is spawned; Update only handles a boss death
	/// while it holds that value.
	/// </summary>
	[NonSerialized]
	public static string mode;
	
	[NonSerialized]
	public static GameObject magicSparkleObj;
	
	[NonSerialized]
	public static GameObject whitePoofObj;
	public GameObject crumbleObj;
	
	/// <summary>
	/// 0 while nothing is chosen, 1 to 6 for the statue picked next, or 999 once every boss is
	/// defeated.
	/// </summary>
	[NonSerialized]
	public static int BattleRoyalStatueID;
	
	/// <summary>
	/// True until the first ChooseNextGodToWake call, which uses it to send "RemoveObject" to the
	/// BossController exactly once.
	/// </summary>
	[NonSerialized]
	public static bool isThisTheFirstOfTheFights;
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the 4-second wait below delays only the
	/// save check, not the rest of the scene.
	/// </summary>
	public IEnumerator Start()
	{
		// Uses the instance fields, so it does not depend on the static copies made below.
		DimStatues();
		isThisTheFirstOfTheFights = true;
		BattleRoyalStatueID = 0;
		mode = string.Empty;
		_statue1 = statue1;
		_statue2 = statue2;
		_statue3 = statue3;
		_statue4 = statue4;
		_statue5 = statue5;
		_statue6 = statue6;
		_startBattleID = _startBattleID;
		_boss1 = boss1;
		_boss2 = boss2;
		_boss3 = boss3;
		_boss4 = boss4;
		_boss5 = boss5;
		_boss6 = boss6;
		_battleRoyalBossStatus1defeated = battleRoyalBossStatus1defeated;
		_battleRoyalBossStatus2defeated = battleRoyalBossStatus2defeated;
		_battleRoyalBossStatus3defeated = battleRoyalBossStatus3defeated;
		_battleRoyalBossStatus4defeated = battleRoyalBossStatus4defeated;
		_battleRoyalBossStatus5defeated = battleRoyalBossStatus5defeated;
		_battleRoyalBossStatus6defeated = battleRoyalBossStatus6defeated;
		// Only boss 3 starts out defeated, so ChooseNextGodToWake never picks statue 3; nothing in
		// this class ever sets that flag back to false.
		_battleRoyalBossStatus1defeated = false;
		_battleRoyalBossStatus2defeated = false;
		_battleRoyalBossStatus3defeated = true;
		_battleRoyalBossStatus4defeated = false;
		_battleRoyalBossStatus5defeated = false;
		_battleRoyalBossStatus6defeated = false;
		// Loads both effect prefabs by name from a Resources folder; SpawnCrumble and
		// StartBossFightByID instantiate them later.
		magicSparkleObj = (GameObject)Resources.Load("MagicSparklePrefab", typeof(GameObject));
		whitePoofObj = (GameObject)Resources.Load("WhitePoofPrefab", typeof(GameObject));
		yield return new WaitForSeconds(4);
		// Reads "<profile index>_BossRushComplete" from PlayerPrefs. When it equals "true", the
		// remaining bosses are marked defeated and their statues switch to the broken sprites that
		// BreakStatue uses.
		if (PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BossRushComplete") == "true" ? true : false)
		{
			_battleRoyalBossStatus1defeated = true;
			_battleRoyalBossStatus2defeated = true;
			_battleRoyalBossStatus4defeated = true;
			_battleRoyalBossStatus5defeated = true;
			_battleRoyalBossStatus6defeated = true;
			((tk2dSprite)_statue1.GetComponent(typeof(tk2dSprite))).SetSprite("Statues_SpriteSheet1/1");
			((tk2dSprite)_statue2.GetComponent(typeof(tk2dSprite))).SetSprite("Statues_SpriteSheet1/3");
			((tk2dSprite)_statue4.GetComponent(typeof(tk2dSprite))).SetSprite("Statues_SpriteSheet1/9");
			((tk2dSprite)_statue5.GetComponent(typeof(tk2dSprite))).SetSprite("Statues_SpriteSheet1/5");
			((tk2dSprite)_statue6.GetComponent(typeof(tk2dSprite))).SetSprite("Statues_SpriteSheet1/7");
		}
	}
	
	public void Update()
	{
		// Polls the static request each frame, because static code can only leave an ID here and
		// cannot call StartCoroutine.
		startBattleID = _startBattleID;
		if (startBattleID > 0)
		{
			StartCoroutine(StartBossFightByID(startBattleID));
			// Both copies are cleared so the same fight is not started again on the next frame.
			startBattleID = 0;
			_startBattleID = 0;
		}
		if (MainGameScript._battleRoyalCurrentBossJustDiedFlag && mode == "WaitingForDeathResponse")
		{
			Debug.Log("Running logic to prep for next boss fight.");
			// Clearing mode and the death flag first means this block runs once per death, even
			// though the flag is checked every frame.
			mode = string.Empty;
			MainGameScript._battleRoyalCurrentBossJustDiedFlag = false;
			// The defeated boss is taken from MainGameScript's current boss ID, which
			// SetupBossForBattleRoyalFight set when the boss was spawned.
			if (MainGameScript._battleRoyalCurrntBossID == 1)
			{
				_battleRoyalBossStatus1defeated = true;
			}
			if (MainGameScript._battleRoyalCurrntBossID == 2)
			{
				_battleRoyalBossStatus2defeated = true;
			}
			if (MainGameScript._battleRoyalCurrntBossID == 3)
			{
				_battleRoyalBossStatus3defeated = true;
			}
			if (MainGameScript._battleRoyalCurrntBossID == 4)
			{
				_battleRoyalBossStatus4defeated = true;
			}
			if (MainGameScript._battleRoyalCurrntBossID == 5)
			{
				_battleRoyalBossStatus5defeated = true;
			}
			if (MainGameScript._battleRoyalCurrntBossID == 6)
			{
				_battleRoyalBossStatus6defeated = true;
			}
			StartCoroutine(BreakStatue(MainGameScript._battleRoyalCurrntBossID));
		}
	}
	
	public virtual void DimStatues()
	{
		statue1.GetComponent<Renderer>().material.SetColor("_Color", Color.gray);
		statue2.GetComponent<Renderer>().material.SetColor("_Color", Color.gray);
		statue3.GetComponent<Renderer>().material.SetColor("_Color", Color.gray);
		statue4.GetComponent<Renderer>().material.SetColor("_Color", Color.gray);
		statue5.GetComponent<Renderer>().material.SetColor("_Color", Color.gray);
		statue6.GetComponent<Renderer>().material.SetColor("_Color", Color.gray);
	}
	
	/// <summary>
	/// Runs ShowCrumbleEffect alongside its own steps, swaps in the broken sprite after 0.5 s, and
	/// then waits 2 s before waking the next god. ID 3 has no sprite branch here.
	/// </summary>
	public virtual IEnumerator BreakStatue(int tmpID)
	{
		StartCoroutine(ShowCrumbleEffect(tmpID));
		yield return new WaitForSeconds(0.5f);
		int statueID = tmpID;
		if (statueID == 1)
		{
			((tk2dSprite)_statue1.GetComponent(typeof(tk2dSprite))).SetSprite("Statues_SpriteSheet1/1");
		}
		else if (statueID == 2)
		{
			((tk2dSprite)_statue2.GetComponent(typeof(tk2dSprite))).SetSprite("Statues_SpriteSheet1/3");
		}
		else if (statueID == 4)
		{
			((tk2dSprite)_statue4.GetComponent(typeof(tk2dSprite))).SetSprite("Statues_SpriteSheet1/9");
		}
		else if (statueID == 5)
		{
			((tk2dSprite)_statue5.GetComponent(typeof(tk2dSprite))).SetSprite("Statues_SpriteSheet1/5");
		}
		else if (statueID == 6)
		{
			((tk2dSprite)_statue6.GetComponent(typeof(tk2dSprite))).SetSprite("Statues_SpriteSheet1/7");
		}
		yield return new WaitForSeconds(2);
		ChooseNextGodToWake();
	}
	
	/// <summary>
	/// Finds the statue and its position, then flickers it gray and white three times for 0.3 s.
	/// After that it runs three rounds of six 0.05 s steps, about 1.2 s in all. Each step spawns a
	/// poof and a crumble around the statue and toggles the colour, with a "blockhit" sound on
	/// every other step.
	/// </summary>
	public virtual IEnumerator ShowCrumbleEffect(int tmpID)
	{
		float tmpX = 0f;
		float tmpY = 0f;
		GameObject tmpSprite = null;
		if (tmpID == 1)
		{
			tmpSprite = _statue1;
		}
		else if (tmpID == 2)
		{
			tmpSprite = _statue2;
		}
		else if (tmpID == 4)
		{
			tmpSprite = _statue4;
		}
		else if (tmpID == 5)
		{
			tmpSprite = _statue5;
		}
		else if (tmpID == 6)
		{
			tmpSprite = _statue6;
		}
		if (tmpSprite != null)
		{
			tmpX = tmpSprite.transform.position.x;
			tmpY = tmpSprite.transform.position.y;
		}
		Renderer tmpRenderer = tmpSprite.GetComponent<Renderer>();
		for (int i = 0; i <= 2; i++)
		{
			tmpRenderer.material.SetColor("_Color", Color.gray);
			yield return new WaitForSeconds(0.05f);
			tmpRenderer.material.SetColor("_Color", Color.white);
			yield return new WaitForSeconds(0.05f);
		}
		for (int i = 0; i <= 2; i++)
		{
			// For a statue at (10, 20), the six spawns of each round land at (10,20), (11,20),
			// (10,21), (9,20), (10,19) and (9,18).
			SpawnCrumble(tmpX, tmpY);
			tmpRenderer.material.SetColor("_Color", Color.gray);
			MainGameScript.QueSound("blockhit");
			yield return new WaitForSeconds(0.05f);
			SpawnCrumble(tmpX + 1, tmpY);
			tmpRenderer.material.SetColor("_Color", Color.white);
			yield return new WaitForSeconds(0.05f);
			SpawnCrumble(tmpX, tmpY + 1);
			tmpRenderer.material.SetColor("_Color", Color.gray);
			MainGameScript.QueSound("blockhit");
			yield return new WaitForSeconds(0.05f);
			SpawnCrumble(tmpX - 1, tmpY);
			tmpRenderer.material.SetColor("_Color", Color.white);
			yield return new WaitForSeconds(0.05f);
			SpawnCrumble(tmpX, tmpY - 1);
			tmpRenderer.material.SetColor("_Color", Color.gray);
			MainGameScript.QueSound("blockhit");
			yield return new WaitForSeconds(0.05f);
			SpawnCrumble(tmpX - 1, tmpY - 2);
			tmpRenderer.material.SetColor("_Color", Color.white);
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	private void SpawnCrumble(float posX, float posY)
	{
		// Both effects use the same fixed z of -4 as the sparkles in StartBossFightByID.
		Instantiate(whitePoofObj, new Vector3(posX, posY, -4f), Quaternion.identity);
		Instantiate(crumbleObj, new Vector3(posX, posY, -4f), Quaternion.identity);
	}
	
	/// <summary>
	/// The only shown writer of _startBattleID; Update picks up the value on the following frame.
	/// </summary>
	public static void SetStartBattleID(int tmpId)
	{
		_startBattleID = tmpId;
	}
	
	/// <summary>
	/// Wakes a statue: 16 gray and white flashes of 0.1 s each (1.6 s), two ghost sounds, and a
	/// column of 16 sparkles rising 1.5 units apiece. A 1.5 s pause follows, then a falling line of
	/// effects at x 348. It ends with a screen shake and the boss spawn.
	/// </summary>
	public virtual IEnumerator StartBossFightByID(int tmpId)
	{
		GameObject tmpGo = null;
		if (tmpId == 1)
		{
			tmpGo = _statue1;
		}
		if (tmpId == 2)
		{
			tmpGo = _statue2;
		}
		if (tmpId == 3)
		{
			tmpGo = _statue3;
		}
		if (tmpId == 4)
		{
			tmpGo = _statue4;
		}
		if (tmpId == 5)
		{
			tmpGo = _statue5;
		}
		if (tmpId == 6)
		{
			tmpGo = _statue6;
		}
		Renderer tmpRenderer = tmpGo.GetComponent<Renderer>();
		for (int i = 0; i <= 15; i++)
		{
			tmpRenderer.material.SetColor("_Color", Color.white);
			yield return new WaitForSeconds(0.05f);
			tmpRenderer.material.SetColor("_Color", Color.gray);
			yield return new WaitForSeconds(0.05f);
		}
		tmpRenderer.material.SetColor("_Color", Color.white);
		MainGameScript.QueSound("SndGhostHit");
		MainGameScript.QueSound("SndGhostHit");
		for (int i = 0; i < 16; i++)
		{
			Vector3 tmpPos = tmpGo.transform.position;
			Instantiate(magicSparkleObj, new Vector3(tmpPos.x, tmpPos.y + (i * 1.5f), -4f), Quaternion.identity);
			yield return new WaitForSeconds(0.03f);
		}
		yield return new WaitForSeconds(1.5f);
		for (int i = 0; i < 11; i++)
		{
			// Indices 0 to 9 give sparkles and index 10 gives a poof, so the line runs from y -42
			// down to -59.5 and ends in a poof.
			GameObject tmpEffect = i < 10 ? magicSparkleObj : whitePoofObj;
			Instantiate(tmpEffect, new Vector3(348, -42 - (i * 1.75f), -4f), Quaternion.identity);
			yield return new WaitForSeconds(0.02f);
		}
		MainGameScript.ShakeScreen(3);
		SetupBossForBattleRoyalFight(tmpId);
		MainGameScript.QueSound("SndIdolBossFistSmash");
	}
	
	/// <summary>
	/// Flags the forced boss fight and records the boss ID in MainGameScript, then spawns the
	/// matching boss and starts the power-meter coroutine for that boss's script type.
	/// </summary>
	public virtual void SetupBossForBattleRoyalFight(int bossID)
	{
		Debug.Log("SetupBossForBattleRoyalFight..." + bossID);
		GameObject tmpBossGo = null;
		MainGameScript.SetBattleRoyalForceBossFight(true);
		MainGameScript.SetBattleRoyalCurrentBossID(bossID);
		// The death flag is cleared before spawning so an earlier death cannot end this fight at
		// once.
		MainGameScript._battleRoyalCurrentBossJustDiedFlag = false;
		if (bossID == 1)
		{
			tmpBossGo = (GameObject) Instantiate(boss1, new Vector3(317.25f, -59.579f, 2.47f), Quaternion.identity);
			StartCoroutine(BossScript.BattleRoyalFillPowerMeter());
			mode = "WaitingForDeathResponse";
		}
		if (bossID == 2)
		{
			tmpBossGo = (GameObject) Instantiate(boss2, new Vector3(317.25f, -59.579f, 2.47f), Quaternion.identity);
			StartCoroutine(BossScript.BattleRoyalFillPowerMeter());
			mode = "WaitingForDeathResponse";
		}
		if (bossID == 3)
		{
			// Boss 3 spawns at x 347 with z -2.47, unlike the others at x 317.25 and z 2.47. Its
			// body parts spawn 7 units higher.
			tmpBossGo = (GameObject) Instantiate(boss3, new Vector3(347, -59.579f, -2.47f), Quaternion.identity);
			Instantiate(boss3Bodyparts, new Vector3(347, -52.579f, -2.47f), Quaternion.identity);
			StartCoroutine(BossScript.BattleRoyalFillPowerMeter());
			// The coroutine is taken from the component on the boss3 prefab field, not on the
			// spawned tmpBossGo.
			StartCoroutine(((BossSerpentScript)boss3.GetComponent(typeof(BossSerpentScript))).SetBattleRoyalBattleStart());
			mode = "WaitingForDeathResponse";
		}
		if (bossID == 4)
		{
			tmpBossGo = (GameObject) Instantiate(boss4, new Vector3(317.25f, -59.579f, 2.47f), Quaternion.identity);
			StartCoroutine(BossVersion2Script.BattleRoyalFillPowerMeter());
			mode = "WaitingForDeathResponse";
		}
		if (bossID == 5)
		{
			tmpBossGo = (GameObject) Instantiate(boss5, new Vector3(317.25f, -59.579f, 2.47f), Quaternion.identity);
			StartCoroutine(BossVersion2Script.BattleRoyalFillPowerMeter());
			mode = "WaitingForDeathResponse";
		}
		if (bossID == 6)
		{
			tmpBossGo = (GameObject) Instantiate(boss6, new Vector3(317.25f, -59.579f, 2.47f), Quaternion.identity);
			StartCoroutine(BossVersion3Script.BattleRoyalFillPowerMeter());
			mode = "WaitingForDeathResponse";
		}
	}
	
	/// <summary>
	/// Picks a random boss that is not yet defeated, or ends the rush when all six are.
	/// </summary>
	public static void ChooseNextGodToWake()
	{
		BattleRoyalStatueID = 0;
		while (BattleRoyalStatueID == 0)
		{
			// Range with int arguments excludes the maximum, so tmpID is 1 to 6. With one boss
			// left, each pass has a 1-in-6 chance to pick it, about six passes on average.
			int tmpID = UnityEngine.Random.Range(1, 7);
			BattleRoyalStatueID = 0;
			if (tmpID == 1 && !_battleRoyalBossStatus1defeated)
			{
				BattleRoyalStatueID = 1;
			}
			if (tmpID == 2 && !_battleRoyalBossStatus2defeated)
			{
				BattleRoyalStatueID = 2;
			}
			if (tmpID == 3 && !_battleRoyalBossStatus3defeated)
			{
				BattleRoyalStatueID = 3;
			}
			if (tmpID == 4 && !_battleRoyalBossStatus4defeated)
			{
				BattleRoyalStatueID = 4;
			}
			if (tmpID == 5 && !_battleRoyalBossStatus5defeated)
			{
				BattleRoyalStatueID = 5;
			}
			if (tmpID == 6 && !_battleRoyalBossStatus6defeated)
			{
				BattleRoyalStatueID = 6;
			}
			// 999 ends the loop and falls outside the 1 to 6 check below, so no further fight
			// starts. Instead the completion key is saved as "true", the music stops, dialogue 81
			// is queued and the "BossRushDone" achievement is unlocked.
			if (_battleRoyalBossStatus1defeated && _battleRoyalBossStatus2defeated && _battleRoyalBossStatus3defeated && _battleRoyalBossStatus4defeated && _battleRoyalBossStatus5defeated && _battleRoyalBossStatus6defeated)
			{
				BattleRoyalStatueID = 999;
				PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_BossRushComplete");
				PlayerPrefs.SetString(MainGameScript.CurrentProfileIndex + "_BossRushComplete", "true");
				Debug.Log("All Boss Rush Bosses are dead. Stop song.");
				BGMManagerScript.QueSong("StopSong");
				Debug.Log("All Boss Rush Bosses are dead. Start AllBossesDeadSeq() ");
				Debug.Log("All Boss Rush Bosses are dead. Before QueD called ");
                DialogueScript.QueD(81);
				Debug.Log("All Boss Rush Bosses are dead. After QueD called ");
				Steam_Events.UnlockAchive("BossRushDone");
				Debug.Log("All Boss Rush Bosses are dead. After steam event called");
			}
		}
		if (isThisTheFirstOfTheFights)
		{
			// SendMessage calls a method named RemoveObject on the components of the object tagged
			// "BossController".
			GameObject.FindGameObjectWithTag("BossController").SendMessage("RemoveObject");
			isThisTheFirstOfTheFights = false;
		}
		// Only real statue IDs reach SetStartBattleID; Update starts that fight on the next frame.
		if (BattleRoyalStatueID > 0 && BattleRoyalStatueID < 7)
		{
			SetStartBattleID(BattleRoyalStatueID);
		}
	}
	
	public virtual void Main()
	{
	}
}
