/*
 * Runs a statue room. StatueGameMainScript copies its inspector-assigned statues and effect
 * prefabs into static fields after a delay, so that the static DestroyStatue coroutine can play a
 * statue's defeat animation. On the statue scene it also swaps sprites for bosses already stored
 * as beaten in PlayerPrefs, and other code drives its cinema bars through static one-shot flags.
 * StatueRoomSaveManagerScript loads and saves the unlocked state of each active "Door"-tagged
 * object under per-profile PlayerPrefs keys, and refuses to save until the first load has run.
 * StoneHeadScript is an arrow trap that fires on a timer only while it is inside a "FocusPlane"
 * trigger.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class StatueGameMainScript : MonoBehaviour
{
	/// <summary>
	/// Set in Start only when the scene file name is "StatueRoom"; Update needs it before it runs
	/// SetupStatues.
	/// </summary>
	public bool isOnStatueScene = false;
	public GameObject Statue1;
	public GameObject Statue2;
	public GameObject Statue3;
	public GameObject Statue4;
	public GameObject Statue5;
	public GameObject Statue6;
	public GameObject Statue7;
	/// <summary>
	/// Static copies of the inspector fields, filled in Start, so static code with no instance
	/// (DestroyStatue) can reach the scene objects; a later-started instance overwrites them.
	/// </summary>
	public static GameObject _Statue1;
	public static GameObject _Statue2;
	public static GameObject _Statue3;
	public static GameObject _Statue4;
	public static GameObject _Statue5;
	public static GameObject _Statue6;
	public static GameObject _Statue7;
	/// <summary>
	/// Statue picked by the most recent DestroyStatue call; every later step of that coroutine
	/// reads the statue through this static.
	/// </summary>
	public static GameObject tmpStatueObj;
	public GameObject HitCubeParticle;
	public static GameObject _HitCubeParticle;
	public GameObject Poof;
	public static GameObject _Poof;
	public tk2dSprite tmpSprite;
	public static tk2dSprite _tmpSprite;
	public GameObject CinemaBarTop;
	public GameObject CinemaBarBottom;
	/// <summary>
	/// One-shot requests read by Update, which clears each flag before acting so each request runs
	/// once.
	/// </summary>
	public static bool EnableCinemaBars;
	public static bool EnableFadeOutCinemaBars;
	/// <summary>
	/// Must be set by other code; together with isOnStatueScene it triggers the single SetupStatues
	/// call.
	/// </summary>
	public static bool levelCompleteStatueLoadCompleted;
	/// <summary>
	/// Loaded from Resources in Start rather than assigned in the inspector.
	/// </summary>
	public static GameObject StatueSmokeCubeParticle;
	public GameObject magicSparkleObj;
	public static GameObject _magicSparkleObj;
	public GameObject whiteFlameEffect;
	public static GameObject _whiteFlameEffect;
	public bool setupStatuesComplete = false;
	
	public virtual IEnumerator Start()
	{
		this.setupStatuesComplete = false;
		// For the first 1.5 s the statics and isOnStatueScene are unset, so a DestroyStatue call
		// in that window finds null statue references.
		yield return new WaitForSeconds(1.5f);
		if (SceneIDScript.GetSceneFileName() == "StatueRoom") this.isOnStatueScene = true;
		_Statue1 = this.Statue1;
		_Statue2 = this.Statue2;
		_Statue3 = this.Statue3;
		_Statue4 = this.Statue4;
		_Statue5 = this.Statue5;
		_Statue6 = this.Statue6;
		_Statue7 = this.Statue7;
		_HitCubeParticle = this.HitCubeParticle;
		_Poof = this.Poof;
		_magicSparkleObj = this.magicSparkleObj;
		_whiteFlameEffect = this.whiteFlameEffect;
		// This fills _tmpSprite with this object's own sprite; SetupStatues and DestroyStatue
		// later point it at statue sprites instead.
		this.tmpSprite = (tk2dSprite)this.GetComponent(typeof(tk2dSprite));
		_tmpSprite = this.tmpSprite;
		StatueSmokeCubeParticle = (GameObject)Resources.Load("StatueSmokeCubeParticle", typeof(GameObject));
	}
	
	public virtual void Main()
	{
		this.tmpSprite = (tk2dSprite)this.GetComponent(typeof(tk2dSprite));
	}
	
	public virtual void Update()
	{
		// setupStatuesComplete is set before the call, so statue sprites are applied once per
		// instance even though the condition stays true on later frames.
		if ((this.isOnStatueScene && StatueGameMainScript.levelCompleteStatueLoadCompleted && !this.setupStatuesComplete))
		{
			this.setupStatuesComplete = true;
			this.SetupStatues();
		}
		if (StatueGameMainScript.EnableCinemaBars)
		{
			StatueGameMainScript.EnableCinemaBars = false;
			this.SetCinemaBars(true);
		}
		if (StatueGameMainScript.EnableFadeOutCinemaBars)
		{
			StatueGameMainScript.EnableFadeOutCinemaBars = false;
			StartCoroutine(this.FadeOutCinemaBars());
		}
	}
	
	public virtual void SetCinemaBars(bool tmp)
	{
		this.CinemaBarTop.GetComponent<Renderer>().enabled = tmp;
		this.CinemaBarBottom.GetComponent<Renderer>().enabled = tmp;
	}
	
	/// <summary>
	/// Eleven steps (i = 0..10) each lower both bars' alpha by 0.1, about 1.1 s in all, so an alpha
	/// of 1 ends fully transparent; after 2 s more the renderers are disabled. Alpha is not
	/// restored here, and SetCinemaBars only toggles the renderers.
	/// </summary>
	public virtual IEnumerator FadeOutCinemaBars()
	{
		for ( int i = 0; i <= 10; i++ )
		{
			Color tmpColor;
			tmpColor = this.CinemaBarTop.GetComponent<Renderer>().material.color;
			tmpColor.a = this.CinemaBarTop.GetComponent<Renderer>().material.color.a - 0.1f;
			this.CinemaBarTop.GetComponent<Renderer>().material.color = tmpColor;
			tmpColor = this.CinemaBarBottom.GetComponent<Renderer>().material.color;
			tmpColor.a = this.CinemaBarBottom.GetComponent<Renderer>().material.color.a - 0.1f;
			this.CinemaBarBottom.GetComponent<Renderer>().material.color = tmpColor;
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(2.0f);
		this.CinemaBarTop.GetComponent<Renderer>().enabled = false;
		this.CinemaBarBottom.GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// For each boss whose "&lt;profile&gt;_BOSSIDn" PlayerPrefs value is exactly "true", shows
	/// that statue's alternate sprite. A boss is skipped while _CutSceneQue names its defeat, so
	/// the statue keeps its current sprite for that boss; the sprite names must match the switch in
	/// DestroyStatue.
	/// </summary>
	public virtual void SetupStatues()
	{
		Debug.Log("zzzzzzzzzzzzzzzzzzzzzzzzzz SetupStatues() :" + MainGameScript._CutSceneQue + ": " + PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID1").ToString());
		if ((PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID1") == "true") && MainGameScript._CutSceneQue != "Boss1Defeated")
		{
			this.tmpSprite = (tk2dSprite)this.Statue1.GetComponent(typeof(tk2dSprite));
			this.tmpSprite.SetSprite("Statues_SpriteSheet1/1");
		}
		if ((PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID2") == "true") && MainGameScript._CutSceneQue != "Boss2Defeated")
		{
			this.tmpSprite = (tk2dSprite)this.Statue2.GetComponent(typeof(tk2dSprite));
			this.tmpSprite.SetSprite("Statues_SpriteSheet1/3");
		}
		if ((PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID3") == "true") && MainGameScript._CutSceneQue != "Boss3Defeated")
		{
			_tmpSprite = (tk2dSprite)this.Statue3.GetComponent(typeof(tk2dSprite));
			_tmpSprite.SetSprite("Statues_SpriteSheet1/9");
		}
		if ((PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID4") == "true") && MainGameScript._CutSceneQue != "Boss4Defeated")
		{
			_tmpSprite = (tk2dSprite)this.Statue4.GetComponent(typeof(tk2dSprite));
			_tmpSprite.SetSprite("Statues_SpriteSheet1/11");
		}
		if ((PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID5") == "true") && MainGameScript._CutSceneQue != "Boss5Defeated")
		{
			_tmpSprite = (tk2dSprite)this.Statue5.GetComponent(typeof(tk2dSprite));
			_tmpSprite.SetSprite("Statues_SpriteSheet1/5");
		}
		if ((PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID6") == "true") && MainGameScript._CutSceneQue != "Boss6Defeated")
		{
			_tmpSprite = (tk2dSprite)this.Statue6.GetComponent(typeof(tk2dSprite));
			_tmpSprite.SetSprite("Statues_SpriteSheet1/7");
		}
		// The seventh statue is matched against "BossIdolDefeated" rather than a "Boss7Defeated"
		// value.
		if ((PlayerPrefs.GetString(MainGameScript.CurrentProfileIndex + "_BOSSID7") == "true") && MainGameScript._CutSceneQue != "BossIdolDefeated")
		{
			_tmpSprite = (tk2dSprite)this.Statue7.GetComponent(typeof(tk2dSprite));
			_tmpSprite.SetSprite("Statues_SpriteSheet1/15");
		}
	}
	
	/// <summary>
	/// Static coroutine that has to be started through some MonoBehaviour's StartCoroutine, and it
	/// needs Start to have filled the statics. BossId 1..7 picks a statue; any other value leaves
	/// tmpStatueObj at its previous value and the switch below sets no sprite. The whole run takes
	/// roughly 5.5 s.
	/// </summary>
	public static IEnumerator DestroyStatue(int BossId)
	{
		float i;
		int ii;
		if (BossId == 1) StatueGameMainScript.tmpStatueObj = StatueGameMainScript._Statue1;
		if (BossId == 2) StatueGameMainScript.tmpStatueObj = StatueGameMainScript._Statue2;
		if (BossId == 3) StatueGameMainScript.tmpStatueObj = StatueGameMainScript._Statue3;
		if (BossId == 4) StatueGameMainScript.tmpStatueObj = StatueGameMainScript._Statue4;
		if (BossId == 5) StatueGameMainScript.tmpStatueObj = StatueGameMainScript._Statue5;
		if (BossId == 6) StatueGameMainScript.tmpStatueObj = StatueGameMainScript._Statue6;
		if (BossId == 7) StatueGameMainScript.tmpStatueObj = StatueGameMainScript._Statue7;
		StatueGameMainScript._tmpSprite = (tk2dSprite)StatueGameMainScript.tmpStatueObj.GetComponent(typeof(tk2dSprite));
		//Statue Mat blink round
		Instantiate(StatueGameMainScript._whiteFlameEffect, new Vector3(StatueGameMainScript.tmpStatueObj.transform.position.x, StatueGameMainScript.tmpStatueObj.transform.position.y + 2.65f, 0.2f), Quaternion.identity);
		// Five passes of eleven 0.05 s steps (2.75 s). Each pass ramps the statue's RGB from 0 to
		// 1, so it flashes from black up to full colour five times.
		ii = 0;
		while (ii <= 4)
		{
			for ( i = 0; i <= 10; i += 1 )
			{
				Color tmpColor ;
				// i is a float, so this is real division: i = 3 gives 0.3 and i = 10 gives 1.0.
				float shade = i / 10;
				tmpColor = StatueGameMainScript.tmpStatueObj.GetComponent<Renderer>().material.color;
				tmpColor.r = shade;
				StatueGameMainScript.tmpStatueObj.GetComponent<Renderer>().material.color = tmpColor;
				tmpColor = StatueGameMainScript.tmpStatueObj.GetComponent<Renderer>().material.color;
				tmpColor.g = shade;
				StatueGameMainScript.tmpStatueObj.GetComponent<Renderer>().material.color = tmpColor;
				tmpColor = StatueGameMainScript.tmpStatueObj.GetComponent<Renderer>().material.color;
				tmpColor.b = shade;
				StatueGameMainScript.tmpStatueObj.GetComponent<Renderer>().material.color = tmpColor;
				// Only i = 9 and 10 pass this test, so each pass spawns two smoke particles, ten
				// in total.
				if (i > 8) Instantiate(StatueGameMainScript.StatueSmokeCubeParticle, new Vector3(StatueGameMainScript.tmpStatueObj.transform.position.x, StatueGameMainScript.tmpStatueObj.transform.position.y + 1, StatueGameMainScript.tmpStatueObj.transform.position.z), Quaternion.identity);
				yield return new WaitForSeconds(0.05f);
			}
			ii++;
		}
		Instantiate(StatueGameMainScript._whiteFlameEffect, new Vector3(StatueGameMainScript.tmpStatueObj.transform.position.x, StatueGameMainScript.tmpStatueObj.transform.position.y + 2.65f, 0.2f), Quaternion.identity);
		// Six slow blinks of 0.2 s each (1.2 s); smoke appears only on i = 4 and 5.
		for (i = 0; i <= 5; i += 1)
		{
			StatueGameMainScript.tmpStatueObj.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.1f);
			StatueGameMainScript.tmpStatueObj.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.1f);
			if (i > 3) Instantiate(StatueGameMainScript.StatueSmokeCubeParticle, new Vector3(StatueGameMainScript.tmpStatueObj.transform.position.x, StatueGameMainScript.tmpStatueObj.transform.position.y + 2, StatueGameMainScript.tmpStatueObj.transform.position.z), Quaternion.identity);
		}
		// Nine faster blinks of 0.1 s each, with smoke on every one.
		for (i = 0; i <= 8; i += 1)
		{
			StatueGameMainScript.tmpStatueObj.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.05f);
			StatueGameMainScript.tmpStatueObj.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.05f);
			Instantiate(StatueGameMainScript.StatueSmokeCubeParticle, new Vector3(StatueGameMainScript.tmpStatueObj.transform.position.x, StatueGameMainScript.tmpStatueObj.transform.position.y + 2, StatueGameMainScript.tmpStatueObj.transform.position.z), Quaternion.identity);
		}
		GameObject whiteFlameTmp = null;
		// This flame is kept in a variable so it can be shrunk and moved away below; the two
		// earlier flames are not tracked.
		whiteFlameTmp = (GameObject)Instantiate(StatueGameMainScript._whiteFlameEffect, new Vector3(StatueGameMainScript.tmpStatueObj.transform.position.x, StatueGameMainScript.tmpStatueObj.transform.position.y + 2.65f, 0.2f), Quaternion.identity);
		yield return new WaitForSeconds(0.1f);
		// The shake and first burst of poofs come just before the sprite swap, so the new look
		// appears under the effects.
		MainGameScript.ShakeScreen(5);
		for (i = 0; i <= 15; i += 1)
		{
			// Unity's integer Random.Range excludes its maximum, so the offsets are -2..1 in x and
			// -2..3 in y.
			Instantiate(StatueGameMainScript._Poof, new Vector3(StatueGameMainScript.tmpStatueObj.transform.position.x + UnityEngine.Random.Range(-2, 2), StatueGameMainScript.tmpStatueObj.transform.position.y + UnityEngine.Random.Range(-2, 4), StatueGameMainScript.tmpStatueObj.transform.position.z), Quaternion.identity);
			// Sixteen iterations with i % 3 == 0 at 0, 3, 6, 9, 12 and 15 give six hit sounds.
			if ((i % 3) == 0) MainGameScript.QueSound("blockhit");
			yield return new WaitForSeconds(0.02f);
		}
		// Same sprite per boss as SetupStatues, so a statue destroyed live ends up looking as it
		// will on later loads.
		switch (BossId)
		{
			case 1: _tmpSprite.SetSprite("Statues_SpriteSheet1/1"); break;
			case 2: _tmpSprite.SetSprite("Statues_SpriteSheet1/3"); break;
			case 3: _tmpSprite.SetSprite("Statues_SpriteSheet1/9"); break;
			case 4: _tmpSprite.SetSprite("Statues_SpriteSheet1/11"); break;
			case 5: _tmpSprite.SetSprite("Statues_SpriteSheet1/5"); break;
			case 6: _tmpSprite.SetSprite("Statues_SpriteSheet1/7"); break;
			case 7: _tmpSprite.SetSprite("Statues_SpriteSheet1/15"); break;
		}
		for (i = 0; i <= 15; i += 1)
		{
			Instantiate(StatueGameMainScript._Poof, new Vector3(StatueGameMainScript.tmpStatueObj.transform.position.x + UnityEngine.Random.Range(-2, 2), StatueGameMainScript.tmpStatueObj.transform.position.y + UnityEngine.Random.Range(-2, 4), StatueGameMainScript.tmpStatueObj.transform.position.z), Quaternion.identity);
			yield return new WaitForSeconds(0.02f);
		}
		// Each of the 26 iterations shrinks the flame's x scale by 0.05 and waits only while the
		// scale is still positive, so once the scale reaches zero or below the rest of the loop
		// finishes without delay.
		for (i = 0; i <= 25; i += 1)
		{
			if (whiteFlameTmp.transform.localScale.x > 0)
			{
				Vector3 flameScale;
				float flameScaleX = whiteFlameTmp.transform.localScale.x - 0.05f;
				flameScale = whiteFlameTmp.transform.localScale;
				flameScale.x = flameScaleX;
				whiteFlameTmp.transform.localScale = flameScale;
				yield return new WaitForSeconds(0.05f);
			}
		}
		// Moves the shrunken flame to x = 2000 instead of destroying it.
		float farAwayX = 20f * 100;
		Vector3 flamePosition;
		flamePosition = whiteFlameTmp.transform.position;
		flamePosition.x = farAwayX;
		whiteFlameTmp.transform.position = flamePosition;
		// sparkles
		for (i = 0; i <= 3; i += 1)
		{
			// Four sparkles 0.1 s apart, within ±1.3 of the statue's x and at z = -5.
			Instantiate(StatueGameMainScript._magicSparkleObj, new Vector3(StatueGameMainScript.tmpStatueObj.transform.position.x + UnityEngine.Random.Range(-1.3f, 1.3f), StatueGameMainScript.tmpStatueObj.transform.position.y, -5), Quaternion.identity);
			yield return new WaitForSeconds(0.1f);
		}
	}
}
// --------------------------------------------------
[System.Serializable]
public class StatueRoomSaveManagerScript : MonoBehaviour
{
	public int MaxDoorID;
	public static int _MaxDoorID;
	public static string tmpStr;
	public static bool tmpBool;
	/// <summary>
	/// False until LoadDoors finishes, so SaveDoors cannot write the doors' scene defaults over
	/// stored values before they are loaded.
	/// </summary>
	public static bool okToSave;
	public int tmpIndex;
	
	/// <summary>
	/// The 0.1 s and 0.25 s waits put LoadDoors about 0.35 s after scene start; every SaveDoors
	/// call before then does nothing.
	/// </summary>
	public virtual IEnumerator Start()
	{
		StatueRoomSaveManagerScript.okToSave = false;
		yield return new WaitForSeconds(0.1f);
		StatueRoomSaveManagerScript._MaxDoorID = this.MaxDoorID;
		Debug.Log("StatueRoomSaveManager Start() : Max Door ID to Save : " + StatueRoomSaveManagerScript._MaxDoorID.ToString());
		yield return new WaitForSeconds(0.25f);
		StatueRoomSaveManagerScript.LoadDoors();
	}
	
	public virtual void Main()
	{
		
	}
	
	/// <summary>
	/// Writes one key per active "Door"-tagged object; each object is expected to carry a
	/// DoorScript.
	/// </summary>
	public static void SaveDoors()
	{
		GameObject[] theGameObjects;
		if (StatueRoomSaveManagerScript.okToSave)
		{
			theGameObjects = GameObject.FindGameObjectsWithTag("Door");
			int doorIndex = 0;
			int doorCount = theGameObjects.Length;
			for (; doorIndex < doorCount; doorIndex++)
			{
				// Key is profile index + "_DOORID" + DoorID, so profile 0 with door 3 gives
				// "0_DOORID3".
				StatueRoomSaveManagerScript.tmpStr = 
				MainGameScript.CurrentProfileIndex + "_DOORID" + theGameObjects[doorIndex].GetComponent<DoorScript>().DoorID;
				PlayerPrefs.DeleteKey(StatueRoomSaveManagerScript.tmpStr);
				// bool.ToString() stores "True" or "False", the exact spelling LoadDoors compares
				// against.
				PlayerPrefs.SetString(StatueRoomSaveManagerScript.tmpStr, theGameObjects[doorIndex].GetComponent<DoorScript>().Unlocked.ToString());
			}
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Applies stored states to each active door and then turns on okToSave.
	/// </summary>
	public static void LoadDoors()
	{
		Debug.Log("-------> LoadDoors()");
		GameObject[] theGameObjects;
		string thisTmpStr;
		theGameObjects = GameObject.FindGameObjectsWithTag("Door");
		int doorIndex = 0;
		int doorCount = theGameObjects.Length;
		for (; doorIndex < doorCount; doorIndex++)
		{
			StatueRoomSaveManagerScript.tmpStr = 
			MainGameScript.CurrentProfileIndex + "_DOORID" + theGameObjects[doorIndex].GetComponent<DoorScript>().DoorID;
			thisTmpStr = null;
			thisTmpStr = PlayerPrefs.GetString(StatueRoomSaveManagerScript.tmpStr);
			// Only the exact string "True" unlocks; a missing key (GetString returns "" by
			// default) or "False" leaves the door locked.
			if (thisTmpStr == "True") StatueRoomSaveManagerScript.tmpBool = true; else StatueRoomSaveManagerScript.tmpBool = false;
			theGameObjects[doorIndex].GetComponent<DoorScript>().Unlocked = StatueRoomSaveManagerScript.tmpBool;
			// Locked doors only get Unlocked = false; ForceUnlockFromSave runs just for unlocked
			// ones.
			if (StatueRoomSaveManagerScript.tmpBool) theGameObjects[doorIndex].GetComponent<DoorScript>().ForceUnlockFromSave();
			Debug.Log("DOOR LOAD : " + StatueRoomSaveManagerScript.tmpStr + " : " + theGameObjects[doorIndex].GetComponent<DoorScript>().Unlocked + " : thisTmpString = " + thisTmpStr);
		}
		StatueRoomSaveManagerScript.okToSave = true;
	}
}
// --------------------------------------------------
[System.Serializable]
public class StatueScript : MonoBehaviour
{
	/// <summary>
	/// Set in the inspector; none of the code here reads it.
	/// </summary>
	public int bossID;
	private int currentState;

	public virtual void Start()
	{
		this.currentState = 0;
	}
	
	public virtual void Main()
	{
		
	}
}
// --------------------------------------------------
[System.Serializable]
public class StoneHeadScript : MonoBehaviour
{
	public GameObject ArrowLeft;
	public GameObject ArrowRight;
	public float initTimer;
	public float delayBetweenShots;
	public tk2dSprite StoneFaceTexture;
	public int direction;
	public bool inFocus = false;
	
	public virtual IEnumerator Start()
	{
		this.inFocus = false;
		// Defaults: an initTimer at or below 0 becomes 0.25, a delayBetweenShots at or below 1
		// becomes 2, and a direction at or below 0 becomes 1. The first shot check then comes 0.5
		// s plus initTimer after start.
		if (!(this.initTimer > 0)) this.initTimer = 0.25f;
		if (!(this.delayBetweenShots > 1)) this.delayBetweenShots = 2f;
		if (this.direction <= 0) this.direction = 1;
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(this.initTimer);
		StartCoroutine(this.UpdateShootArrows());
	}
	
	/// <summary>
	/// Pins local z every frame: 2.15 for direction 1, -2.15 for any other value.
	/// </summary>
	public virtual void Update()
	{
		if (this.direction == 1)
		{
			Vector3 leftPosition;
			float leftZ = 2.15f;
			leftPosition = base.transform.localPosition;
			leftPosition.z = leftZ;
			base.transform.localPosition = leftPosition;
		}
		else
		{
			Vector3 rightPosition;
			float rightZ = -2.15f;
			rightPosition = base.transform.localPosition;
			rightPosition.z = rightZ;
			base.transform.localPosition = rightPosition;
		}
	}
	
	/// <summary>
	/// Runs for the object's lifetime. Every delayBetweenShots seconds it starts one firing
	/// sequence, but only if the head is in focus at that moment.
	/// </summary>
	public virtual IEnumerator UpdateShootArrows()
	{
		for (; ; )
		{
			if (this.inFocus) StartCoroutine(this.UpdateFaceTexture());
			yield return new WaitForSeconds(this.delayBetweenShots);
		}
	}
	
	/// <summary>
	/// One firing sequence lasts about 1.35 s: a 0.5 s wait, three alternations of sprite ids 5 and
	/// 0 at 0.1 s each, then sprite 1 with the sound and arrow, and sprite 0 after 0.25 s.
	/// </summary>
	public virtual IEnumerator UpdateFaceTexture()
	{
		this.StoneFaceTexture = (tk2dSprite)this.GetComponent(typeof(tk2dSprite));
		yield return new WaitForSeconds(0.5f);
		this.StoneFaceTexture.SetSprite(5);
		yield return new WaitForSeconds(0.1f);
		this.StoneFaceTexture.SetSprite(0);
		yield return new WaitForSeconds(0.1f);
		this.StoneFaceTexture.SetSprite(5);
		yield return new WaitForSeconds(0.1f);
		this.StoneFaceTexture.SetSprite(0);
		yield return new WaitForSeconds(0.1f);
		this.StoneFaceTexture.SetSprite(5);
		yield return new WaitForSeconds(0.1f);
		this.StoneFaceTexture.SetSprite(0);
		yield return new WaitForSeconds(0.1f);
		this.StoneFaceTexture.SetSprite(1);
		MainGameScript.QueSound("SndArrowTrap");
		// inFocus is checked again at fire time, so leaving focus during the 1.1 s windup still
		// plays the sound and sprites but spawns no arrow. Direction 1 spawns ArrowLeft 1 unit
		// left at z = -2.2, direction 2 spawns ArrowRight 2 units right at the head's z, and any
		// other direction spawns nothing.
		if (this.direction == 1 && this.inFocus) Instantiate(this.ArrowLeft, new Vector3(base.transform.position.x - 1, base.transform.position.y - 0.125f, -2.2f), Quaternion.identity);
		if (this.direction == 2 && this.inFocus) Instantiate(this.ArrowRight, new Vector3(base.transform.position.x + 2, base.transform.position.y - 0.125f, base.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.25f);
		this.StoneFaceTexture.SetSprite(0);
	}
	
	/// <summary>
	/// Focus follows a trigger collider tagged "FocusPlane": entering it enables shooting and
	/// OnTriggerExit disables it.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			this.inFocus = true;
			Debug.Log("Stone Head is in focus......");
		}
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane") this.inFocus = false;
	}
	
	public virtual void Main()
	{
		
	}
}
// --------------------------------------------------
