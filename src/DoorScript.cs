/*
 * Drives one level-entry door. It stays locked until the player's blue and yellow diamond counts
 * meet this door's requirements, and door 10 also needs MainGameScript.GetKKey. Unlocking plays a
 * countdown and a flame-shrink animation, and a later Up press fades out and loads LevelToLoad.
 * Trigger callbacks set IsTouchedByPlayer and open or close an info box through
 * EnableDiamondsRequiredText; Update polls input through ScanForInput, which sends locked doors to
 * CheckToUnlock and UnlockDoor. Boolean flags such as UnlockAnimationInProgress,
 * EnterDoorAnimInProgress, ForceOpenFromSave, showSkulls and typingInProgress keep overlapping
 * coroutines from repeating work.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
[System.Serializable]
public class DoorScript : MonoBehaviour
{
	/// <summary>
	/// Filled only by Main, which looks up the tk2dSpriteAnimator on this object.
	/// </summary>
	public tk2dSpriteAnimator anim;
	/// <summary>
	/// The value PlayerScript._blueDiamondCount must reach. UnlockDoor counts it down on screen and
	/// then sets it to 0, so after an unlock the requirement reads as zero.
	/// </summary>
	public int BlueDiamondsRequired;
	/// <summary>
	/// Checked alongside the blue requirement in CheckToUnlock and in the locked info-box text, but
	/// never shown or changed here.
	/// </summary>
	public int YellowDiamondsRequired;
	public bool Unlocked;
	/// <summary>
	/// The scene passed to MainGameScript.LoadLevel on entry, and also the text GetCollectedCount
	/// looks for inside save-item ids to find this level's diamonds and keys.
	/// </summary>
	public string LevelToLoad;
	public string LevelTextName;
	public GameObject ThisBlueFlameSprite;
	public GameObject DiamondsRequiredTxt;
	public GameObject DiamondReqBlackBKGPlane;
	public bool IsTouchedByPlayer;
	public GameObject DiamondsRequiredNbrTxt;
	public GameObject SkullSprite;
	public GameObject KKeyRequiredNbrText;
	public GameObject KKeySprite;
	/// <summary>
	/// True while UnlockDoor's countdown and flame animation run. It blocks Up input in
	/// ScanForInput and blocks a second animated unlock.
	/// </summary>
	public bool UnlockAnimationInProgress = false;
	public GameObject FakePlayerEnterDoorSprite;
	/// <summary>
	/// Set once the enter-door sequence starts, so repeated Up presses do not restart the fade and
	/// level load. Start is the only place that clears it.
	/// </summary>
	public bool EnterDoorAnimInProgress = false;
	public int DoorID;
	/// <summary>
	/// Static, so every door shares it. Each Start overwrites it, leaving the DoorID of whichever
	/// door started last.
	/// </summary>
	[System.NonSerialized]
	public static int _DoorID = 0;
	/// <summary>
	/// Text built for the info box and typed by TypeTextEffect. It is rebuilt on each showing.
	/// </summary>
	public string tmpTxt;
	/// <summary>
	/// Set by TypeTextEffect for its whole run. While it is true, EnableDiamondsRequiredText skips
	/// typing the unlocked-door text.
	/// </summary>
	public bool typingInProgress = false;
	public GameObject StatusBoxBkg;
	public GameObject StatusBoxText;
	public GameObject StatusBoxBlueDiamondText;
	public GameObject StatueBoxBlueDiamondIcon;
	/// <summary>
	/// The found/total counters are scratch values. Start and the top of each
	/// EnableDiamondsRequiredText call zero them, and GetCollectedCount fills them just before they
	/// are formatted into the info box.
	/// </summary>
	public int FoundBlueDiamondCollected = 0;
	public int TotalBlueDiamondsForThisLevel = 0;
	/// <summary>
	/// Stays false for the first 12 seconds after Start. UnlockDoor opens the info box after an
	/// unlock only once this is true.
	/// </summary>
	public bool AllowInfoBox = false;
	/// <summary>
	/// Marks a door opened from saved state. It suppresses UnlockDoor's animation, its save and its
	/// control restore, and while it is set Update hides the skull and count every frame.
	/// </summary>
	public bool ForceOpenFromSave = false;
	/// <summary>
	/// Counts OnTriggerStay calls while the player is inside. It is reset on exit, and the info box
	/// opens only after it passes 30.
	/// </summary>
	public int doorTouchedCounter = 0;
	/// <summary>
	/// Guards ShowSkulls so Update starts it once instead of every frame.
	/// </summary>
	public bool showSkulls = false;
	/// <summary>
	/// Start replaces this with the MagicSparklePrefab resource, so any inspector value is
	/// overwritten.
	/// </summary>
	public GameObject magicSparkleObj;
	public GameObject PurpleKeyIcon;
	public GameObject RedKeyIcon;
	public GameObject GreenKeyIcon;
	public GameObject BlueKeyIcon;
	public GameObject PurpleKeyCountTxt;
	public GameObject RedKeyCountTxt;
	public GameObject GreenKeyCountTxt;
	public GameObject BlueKeyCountTxt;
	public int FoundKeyPCollected = 0;
	public int TotalKeyPForThisLevel = 0;
	public int FoundKeyRCollected = 0;
	public int TotalKeyRForThisLevel = 0;
	public int FoundKeyGCollected = 0;
	public int TotalKeyGForThisLevel = 0;
	public int FoundKeyBCollected = 0;
	public int TotalKeyBForThisLevel = 0;
	public GameObject FoundRelicIcon1;
	public GameObject FoundRelicIcon2;
	public GameObject FoundRelicIcon1Border;
	public GameObject FoundRelicIcon2Border;
	public tk2dSprite RelicSprite1Texture;
	public tk2dSprite RelicSprite2Texture;

    /// <summary>
    /// Resets every flag and counter so the door starts locked with its box hidden, then waits 12
    /// seconds before allowing the info box. Start runs as a coroutine, so Update and the trigger
    /// callbacks keep running during that wait.
    /// </summary>
    public virtual IEnumerator Start()
	{
		AllowInfoBox = false;
		showSkulls = false;
		typingInProgress = false;
		ForceOpenFromSave = false;
		UnlockAnimationInProgress = false;
		Unlocked = false;
		EnterDoorAnimInProgress = false;
		IsTouchedByPlayer = false;
		// Resources.Load returns null if no MagicSparklePrefab exists in a Resources folder, and
		// every sparkle Instantiate below uses this value.
		magicSparkleObj = (GameObject)Resources.Load("MagicSparklePrefab", typeof(GameObject));
		_DoorID = DoorID;
		DiamondsRequiredTxt.GetComponent<Renderer>().enabled = false;
		DiamondReqBlackBKGPlane.GetComponent<Renderer>().enabled = false;
		FoundBlueDiamondCollected = 0;
		TotalBlueDiamondsForThisLevel = 0;
		FoundKeyPCollected = 0;
		TotalKeyPForThisLevel = 0;
		FoundKeyRCollected = 0;
		TotalKeyRForThisLevel = 0;
		FoundKeyGCollected = 0;
		TotalKeyGForThisLevel = 0;
		FoundKeyBCollected = 0;
		TotalKeyBForThisLevel = 0;
		((TextMesh)DiamondsRequiredNbrTxt.GetComponent(typeof(TextMesh))).text = BlueDiamondsRequired.ToString();
		doorTouchedCounter = 0;
		Vector3 diamondTextPos = StatusBoxBlueDiamondText.transform.localPosition;
		diamondTextPos.z = -8;
		StatusBoxBlueDiamondText.transform.localPosition = diamondTextPos;
		// With false, this coroutine reaches no yield and finishes inside this call. For a locked
		// door it ends by showing the skull and required count, which is why the cutscene check
		// below comes after it and hides them again.
		StartCoroutine(EnableDiamondsRequiredText(false));
		PurpleKeyIcon.GetComponent<Renderer>().enabled = false;
		RedKeyIcon.GetComponent<Renderer>().enabled = false;
		GreenKeyIcon.GetComponent<Renderer>().enabled = false;
		BlueKeyIcon.GetComponent<Renderer>().enabled = false;
		((TextMesh)PurpleKeyCountTxt.GetComponent(typeof(TextMesh))).text = string.Empty;
		((TextMesh)RedKeyCountTxt.GetComponent(typeof(TextMesh))).text = string.Empty;
		((TextMesh)GreenKeyCountTxt.GetComponent(typeof(TextMesh))).text = string.Empty;
		((TextMesh)BlueKeyCountTxt.GetComponent(typeof(TextMesh))).text = string.Empty;
		FoundRelicIcon1.GetComponent<Renderer>().enabled = false;
		FoundRelicIcon2.GetComponent<Renderer>().enabled = false;
		FoundRelicIcon1Border.GetComponent<Renderer>().enabled = false;
		FoundRelicIcon2Border.GetComponent<Renderer>().enabled = false;
		// During a cutscene the skull and number stay hidden. On the first frame after the
		// cutscene ends, Update starts ShowSkulls to bring them back with sparkles.
		if (PlayerScript._cutSceneInProgress)
		{
			showSkulls = false;
			SkullSprite.GetComponent<Renderer>().enabled = false;
			DiamondsRequiredNbrTxt.GetComponent<Renderer>().enabled = false;
		}
		((TextMesh)StatusBoxText.GetComponent(typeof(TextMesh))).lineSpacing = 0.5f;
		yield return new WaitForSeconds((float)12);
		AllowInfoBox = true;
	}

    /// <summary>
    /// Runs every frame. It starts a ScanForInput coroutine each time, which returns at once unless
    /// Up is pressed, and it hides the info box on every frame the game is paused or a submenu is
    /// open.
    /// </summary>
    public virtual void Update()
	{
		StartCoroutine(ScanForInput());
		// showSkulls becomes true here before ShowSkulls runs, so the next frame cannot start a
		// second copy during its 0.5 seconds of waits.
		if (!PlayerScript._cutSceneInProgress && !showSkulls && !Unlocked && !ForceOpenFromSave)
		{
			showSkulls = true;
			StartCoroutine(ShowSkulls());
		}
		if (ForceOpenFromSave)
		{
			showSkulls = false;
			SkullSprite.GetComponent<Renderer>().enabled = false;
			DiamondsRequiredNbrTxt.GetComponent<Renderer>().enabled = false;
		}
		if (PlayerScript.subMenuVisible || PlayerScript.gamePaused)
			StartCoroutine(EnableDiamondsRequiredText(false));
	}

	/// <summary>
	/// Spawns two sparkles at the door 0.25 s apart, then after another 0.25 s shows the skull and
	/// required count. A door flagged ForceOpenFromSave shows nothing.
	/// </summary>
	public virtual IEnumerator ShowSkulls()
	{
		showSkulls = true;
		if (!ForceOpenFromSave)
		{
			Instantiate(magicSparkleObj, new Vector3(transform.position.x, transform.position.y, -3f), Quaternion.identity);
			yield return new WaitForSeconds(0.25f);
			Instantiate(magicSparkleObj, new Vector3(transform.position.x, transform.position.y, -3f), Quaternion.identity);
			yield return new WaitForSeconds(0.25f);
			SkullSprite.GetComponent<Renderer>().enabled = true;
			DiamondsRequiredNbrTxt.GetComponent<Renderer>().enabled = true;
		}
	}

    /// <summary>
    /// Gives control back to the player, clears the unlock flag and hides the info box.
    /// </summary>
    public virtual void CompleteSetup()
	{
		PlayerScript.AllowPlayerControl = true;
		UnlockAnimationInProgress = false;
		StartCoroutine(EnableDiamondsRequiredText(false));
	}

	/// <summary>
	/// Acts only on the frame Up is pressed while the player is in the trigger, no unlock animation
	/// runs, and neither pause nor a submenu is up. It always freezes player movement and input
	/// first, and each later path either restores them or leaves them off.
	/// </summary>
	public virtual IEnumerator ScanForInput()
	{
		if (InControlMapper.GetButtonDown("Up") && IsTouchedByPlayer && !UnlockAnimationInProgress && !PlayerScript.gamePaused && !PlayerScript.subMenuVisible)
		{
			PlayerScript.SetPlayerMovement(false);
			PlayerScript.AllowChrControllerInput = false;
			// An unlocked door runs the exit sequence: hide the real player sprite, spawn a copy
			// of the entering sprite 1.4 units below the door, and wait 1 s. It then fades out,
			// waits 1.5 s, saves a snapshot for the current profile, waits 0.6 s, shows the
			// loading text and loads LevelToLoad. Movement is never restored on this path.
			if (Unlocked && !EnterDoorAnimInProgress)
			{
				Debug.Log("OPEN DOOR");
				MainGameScript.QueSound("SND_WalkIntoRoom");
				EnterDoorAnimInProgress = true;
				GameObject.FindWithTag("PlayerSprite").GetComponent<Renderer>().enabled = false;
				FakePlayerEnterDoorSprite.GetComponent<Renderer>().enabled = true;
				Instantiate(FakePlayerEnterDoorSprite, new Vector3(transform.position.x, transform.position.y - 1.4f, -3f), Quaternion.identity);
				yield return new WaitForSeconds(1f);
				StartCoroutine(MainGameScript.FadeOutScreen());
				yield return new WaitForSeconds(1.5f);
				MainGameScript.SaveLvlSnapShotData((object)MainGameScript.CurrentProfileIndex);
				yield return new WaitForSeconds(0.6f);
				GameObject.FindGameObjectWithTag("LoadingTxt").GetComponent<Renderer>().enabled = true;
				MainGameScript.LoadLevel(LevelToLoad, true, true);
			}
			else
			{
				// A locked door, or an unlocked one whose enter sequence is already running, goes
				// to CheckToUnlock, which decides whether to animate or to hand control back.
				Debug.Log("OPEN LOCKED");
				CheckToUnlock();
			}
		}
	}

    /// <summary>
    /// ForceOpenFromSave is set before UnlockDoor starts, so UnlockDoor skips the countdown and
    /// flames. It hides the flame, skull and count and sets Unlocked before its first yield, that
    /// is before StartCoroutine returns, and it skips the save and the control restore.
    /// </summary>
    public virtual void ForceUnlockFromSave()
	{
		Debug.Log("ForceUnlockFromSave()...");
		ForceOpenFromSave = true;
		StartCoroutine(UnlockDoor(true));
		UnlockAnimationInProgress = false;
		StartCoroutine(EnableDiamondsRequiredText(false));
	}

    public virtual void CheckToUnlock()
	{
		Debug.Log("CheckToUnlock().............................................................");
		// && binds tighter than ||, so this reads as (enough blue and yellow and no animation
		// running) or Unlocked, and an already unlocked door always passes. For example, with 5
		// blue required, 5 held, 0 yellow required and no animation, the door unlocks; with 4 held
		// it hands control back and stays locked.
		if (PlayerScript._blueDiamondCount >= BlueDiamondsRequired && PlayerScript._yellowDiamondCount >= YellowDiamondsRequired && !UnlockAnimationInProgress || Unlocked)
			if (DoorID != 10)
				StartCoroutine(UnlockDoor(true));
			else if (MainGameScript.GetKKey(MainGameScript.CurrentProfileIndex))
				StartCoroutine(UnlockDoor(true));
			else
			{
				// The failing branches undo ScanForInput's freeze at once. On the passing
				// branches, UnlockDoor restores control at its end.
				PlayerScript.SetPlayerMovement(true);
				PlayerScript.AllowChrControllerInput = true;
				UnlockAnimationInProgress = false;
			}
		else
		{
			PlayerScript.SetPlayerMovement(true);
			PlayerScript.AllowChrControllerInput = true;
			UnlockAnimationInProgress = false;
		}
		Debug.Log(RuntimeServices.op_Addition("Blue Diamonds : ", PlayerScript._blueDiamondCount.ToString()));
		// The info box is hidden after every attempt. UnlockDoor reopens it when its sequence
		// finishes and AllowInfoBox is set.
		StartCoroutine(EnableDiamondsRequiredText(false));
	}

    /// <summary>
    /// Animates only when the door is not forced from save and no animation is already running.
    /// Either way it then hides the flame, skull and count and sets Unlocked, and a non-forced
    /// unlock also saves the doors and returns control.
    /// </summary>
    public virtual IEnumerator UnlockDoor(bool ShowUnlockAnim)
	{
		if (!ForceOpenFromSave && !UnlockAnimationInProgress)
		{
			UnlockAnimationInProgress = true;
			StartCoroutine(EnableDiamondsRequiredText(false));
			// The countdown shows BlueDiamondsRequired down to 0 with a typing sound each step.
			// The wait starts at 0.25 s and drops by 0.01 s per step until it reaches about 0.02
			// s. With 3 required, the player sees 3, 2, 1, 0 with waits of 0.25, 0.24, 0.23 and
			// 0.22 s.
			float countDownTimer = 0.25f;
			float origXCord = transform.position.x;
			for (int i = BlueDiamondsRequired; i >= 0; i--)
			{
				((TextMesh)DiamondsRequiredNbrTxt.GetComponent(typeof(TextMesh))).text = i.ToString();
				((TextMesh)StatusBoxText.GetComponent(typeof(TextMesh))).text = i.ToString();
				MainGameScript.QueSound("TextType");
				yield return new WaitForSeconds(countDownTimer);
				if (!(countDownTimer <= 0.02f))
					countDownTimer -= 0.01f;
			}
			// Zeroing the requirement keeps later info-box text and any repeat unlock at zero.
			// With 0, the countdown shows only 0.
			BlueDiamondsRequired = 0;
			((TextMesh)DiamondsRequiredNbrTxt.GetComponent(typeof(TextMesh))).text = string.Empty;
			if (DoorID == 10)
			{
				yield return new WaitForSeconds(0.25f);
				((TextMesh)KKeyRequiredNbrText.GetComponent(typeof(TextMesh))).text = string.Empty;
			}
			((TextMesh)StatusBoxText.GetComponent(typeof(TextMesh))).text = string.Empty;
			// The shake runs alongside the flame shrink below, and the shake and both sounds are
			// skipped once the enter sequence has begun.
			if (!EnterDoorAnimInProgress)
				StartCoroutine(ShakeDoor());
			if (!EnterDoorAnimInProgress)
				MainGameScript.QueSound("SndFireLong");
			// Each of up to 31 passes lowers the flame's y scale by 0.05 and waits 0.01 s while
			// the scale is at least 0.01. Later passes change nothing and do not wait. From a y
			// scale of 1, about 20 passes run, so the shrink takes roughly 0.2 s plus frame
			// rounding.
			for (int j = 0; j <= 30; j++)
			{
				if (!(ThisBlueFlameSprite.transform.localScale.y < 0.01f))
				{
					float newScaleY = ThisBlueFlameSprite.transform.localScale.y - 0.05f;
					Vector3 flameScale = ThisBlueFlameSprite.transform.localScale;
					flameScale.y = newScaleY;
					ThisBlueFlameSprite.transform.localScale = flameScale;
					yield return new WaitForSeconds(0.01f);
				}
			}
			UnlockAnimationInProgress = false;
			if (!EnterDoorAnimInProgress)
				MainGameScript.QueSound("SndSecretFound");
		}
		// Door 10 hides its flame by moving it to x -999. Other doors turn their particle emission
		// off instead.
		if (DoorID != 10)
			ThisBlueFlameSprite.GetComponent("ParticleSystem").GetComponent<ParticleSystem>().enableEmission = false;
		else
		{
			Vector3 flamePos = ThisBlueFlameSprite.transform.position;
			flamePos.x = -999;
			ThisBlueFlameSprite.transform.position = flamePos;
		}
		ThisBlueFlameSprite.GetComponent<Renderer>().enabled = false;
		DiamondsRequiredNbrTxt.GetComponent<Renderer>().enabled = false;
		SkullSprite.GetComponent<Renderer>().enabled = false;
		Instantiate(magicSparkleObj, SkullSprite.transform.position, Quaternion.identity);
		if (DoorID == 10)
		{
			KKeyRequiredNbrText.GetComponent<Renderer>().enabled = false;
			KKeySprite.GetComponent<Renderer>().enabled = false;
			Instantiate(magicSparkleObj, KKeySprite.transform.position, Quaternion.identity);
		}
		// Unlocked is set on the forced path too, and it is set before the doors are saved below.
		Unlocked = true;
		yield return new WaitForSeconds(0.3f);
		if (!ForceOpenFromSave)
		{
			yield return new WaitForSeconds(0.4f);
			StatueRoomSaveManagerScript.SaveDoors();
			yield return new WaitForSeconds(0.25f);
			PlayerScript.SetPlayerMovement(true);
			PlayerScript.AllowChrControllerInput = true;
			if (AllowInfoBox)
				StartCoroutine(EnableDiamondsRequiredText(true));
		}
	}

    /// <summary>
    /// Moves the door 0.05 left on even steps and 0.05 right on odd steps, 12 steps 0.05 s apart.
    /// After about 0.6 s it is back at its starting x unless something else moved it in the
    /// meantime.
    /// </summary>
    public virtual IEnumerator ShakeDoor()
	{
		for (int i = 0; i < 12; i++)
		{
			if (i % 2 == 0)
			{
				float newX = transform.position.x - 0.05f;
				Vector3 doorPos = transform.position;
				doorPos.x = newX;
				transform.position = doorPos;
			}
			else
			{
				float newX = transform.position.x + 0.05f;
				Vector3 doorPos = transform.position;
				doorPos.x = newX;
				transform.position = doorPos;
			}
			yield return new WaitForSeconds(0.05f);
		}
	}

    /// <summary>
    /// Shows (true) or hides (false) the info box. With false it reaches no yield and finishes
    /// inside StartCoroutine. Every call zeroes the counters and clears the collected text before
    /// branching on Unlocked. It ends by showing the skull and required count on a locked door and
    /// hiding them on an unlocked one, whatever tmpValue is.
    /// </summary>
    public virtual IEnumerator EnableDiamondsRequiredText(bool tmpValue)
	{
		FoundBlueDiamondCollected = 0;
		TotalBlueDiamondsForThisLevel = 0;
		FoundKeyPCollected = 0;
		TotalKeyPForThisLevel = 0;
		FoundKeyRCollected = 0;
		TotalKeyRForThisLevel = 0;
		FoundKeyGCollected = 0;
		TotalKeyGForThisLevel = 0;
		FoundKeyBCollected = 0;
		TotalKeyBForThisLevel = 0;
		((TextMesh)StatusBoxBlueDiamondText.GetComponent(typeof(TextMesh))).text = string.Empty;
		// For an unlocked door, the box also toggles the four key icons and the relic slots and
		// clears the key count texts.
		if (Unlocked)
		{
			StatusBoxBkg.GetComponent<Renderer>().enabled = tmpValue;
			StatusBoxText.GetComponent<Renderer>().enabled = tmpValue;
			StatusBoxBlueDiamondText.GetComponent<Renderer>().enabled = tmpValue;
			StatueBoxBlueDiamondIcon.GetComponent<Renderer>().enabled = tmpValue;
			PurpleKeyIcon.GetComponent<Renderer>().enabled = tmpValue;
			RedKeyIcon.GetComponent<Renderer>().enabled = tmpValue;
			GreenKeyIcon.GetComponent<Renderer>().enabled = tmpValue;
			BlueKeyIcon.GetComponent<Renderer>().enabled = tmpValue;
			((TextMesh)PurpleKeyCountTxt.GetComponent(typeof(TextMesh))).text = string.Empty;
			((TextMesh)RedKeyCountTxt.GetComponent(typeof(TextMesh))).text = string.Empty;
			((TextMesh)GreenKeyCountTxt.GetComponent(typeof(TextMesh))).text = string.Empty;
			((TextMesh)BlueKeyCountTxt.GetComponent(typeof(TextMesh))).text = string.Empty;
			FoundRelicIcon1.GetComponent<Renderer>().enabled = tmpValue;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = tmpValue;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = tmpValue;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = tmpValue;
			if (tmpValue)
			{
				// The text starts with a blank line and the level name and ends with the enter
				// prompt. GetCollectedCount must run before the counts are formatted because the
				// counters were just zeroed. For example, 3 of 7 diamonds produce "Collected", a
				// blank line, five spaces and "3 of 7", and 1 of 2 purple keys produce "1/2".
				tmpTxt = RuntimeServices.op_Addition("\n", LevelTextName);
				tmpTxt = RuntimeServices.op_Addition(tmpTxt, "\n\n\nPush [UP] to enter\n\n");
				GetCollectedCount();
				((TextMesh)StatusBoxBlueDiamondText.GetComponent(typeof(TextMesh))).text = "Collected\n\n     ";
				((TextMesh)StatusBoxBlueDiamondText.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(((TextMesh)StatusBoxBlueDiamondText.GetComponent(typeof(TextMesh))).text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(FoundBlueDiamondCollected.ToString(), " of "), TotalBlueDiamondsForThisLevel.ToString()));
				((TextMesh)PurpleKeyCountTxt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(FoundKeyPCollected.ToString(), "/"), TotalKeyPForThisLevel.ToString());
				((TextMesh)RedKeyCountTxt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(FoundKeyRCollected.ToString(), "/"), TotalKeyRForThisLevel.ToString());
				((TextMesh)GreenKeyCountTxt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(FoundKeyGCollected.ToString(), "/"), TotalKeyGForThisLevel.ToString());
				((TextMesh)BlueKeyCountTxt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(FoundKeyBCollected.ToString(), "/"), TotalKeyBForThisLevel.ToString());
				SetRelicsFoundInfoBox();
				if (tmpValue)
				{
					// Typing a single space first clears the old text. The box tagged
					// StatueRoomInfoBox then widens as its x scale is set to 0, 0.333, 0.666 and
					// 0.999 at 0.05 s steps.
					StartCoroutine(TypeTextEffect(" "));
					Vector3 textPos = StatusBoxText.transform.localPosition;
					textPos.x = -11.66f;
					StatusBoxText.transform.localPosition = textPos;
					textPos = StatusBoxText.transform.localPosition;
					textPos.y = 5.25f;
					StatusBoxText.transform.localPosition = textPos;
					for (int i = 0; i <= 3; i++)
					{
						Vector3 boxScale = GameObject.FindWithTag("StatueRoomInfoBox").transform.localScale;
						boxScale.x = i * 0.333f;
						GameObject.FindWithTag("StatueRoomInfoBox").transform.localScale = boxScale;
						yield return new WaitForSeconds(0.05f);
					}
				}
				// The single-space typing takes two 0.01 s steps, so it has normally ended during
				// the 0.2 s widening. If another typing run is still active, the level text is not
				// typed.
				if (!typingInProgress)
					StartCoroutine(TypeTextEffect(tmpTxt));
			}
		}
		if (!Unlocked)
		{
			StatusBoxBkg.GetComponent<Renderer>().enabled = tmpValue;
			StatusBoxText.GetComponent<Renderer>().enabled = tmpValue;
			StatusBoxBlueDiamondText.GetComponent<Renderer>().enabled = tmpValue;
			StatueBoxBlueDiamondIcon.GetComponent<Renderer>().enabled = tmpValue;
			// For a locked door, the text sits further right and lower than for an unlocked one,
			// and the diamond icon stays hidden. The widening uses 0.33 per step and reaches 0.99.
			if (tmpValue)
			{
				if (tmpValue)
				{
					StartCoroutine(TypeTextEffect(" "));
					StatueBoxBlueDiamondIcon.GetComponent<Renderer>().enabled = false;
					Vector3 textPos = StatusBoxText.transform.localPosition;
					textPos.x = -6.4f;
					StatusBoxText.transform.localPosition = textPos;
					textPos = StatusBoxText.transform.localPosition;
					textPos.y = 4.9f;
					StatusBoxText.transform.localPosition = textPos;
					for (int i = 0; i <= 3; i++)
					{
						Vector3 boxScale = GameObject.FindWithTag("StatueRoomInfoBox").transform.localScale;
						boxScale.x = i * 0.33f;
						GameObject.FindWithTag("StatueRoomInfoBox").transform.localScale = boxScale;
						yield return new WaitForSeconds(0.05f);
					}
				}
				// Picks the message with CheckToUnlock's rule minus its Unlocked shortcut. The
				// open prompt appears when the counts are met (plus GetKKey for door 10) and no
				// animation runs; otherwise the box types the requirement, with the text moved to
				// y 5.3. With 5 required and 2 held, it types "5 Crystal Skulls are", a blank
				// line, then "needed to open this door.".
				if (PlayerScript._blueDiamondCount >= BlueDiamondsRequired && PlayerScript._yellowDiamondCount >= YellowDiamondsRequired && !UnlockAnimationInProgress)
					if (DoorID != 10)
					{
						tmpTxt = "     Push (UP) to open";
						StatueBoxBlueDiamondIcon.GetComponent<Renderer>().enabled = false;
					}
					else if (MainGameScript.GetKKey(MainGameScript.CurrentProfileIndex))
					{
						tmpTxt = "     Push (UP) to open";
						StatueBoxBlueDiamondIcon.GetComponent<Renderer>().enabled = false;
					}
					else
					{
						Vector3 textPos = StatusBoxText.transform.localPosition;
						textPos.y = 5.3f;
						StatusBoxText.transform.localPosition = textPos;
						tmpTxt = RuntimeServices.op_Addition(BlueDiamondsRequired.ToString(), " Crystal Skulls and\n\nKulkulkan Key are\n\nneeded to open this door.");
						StatueBoxBlueDiamondIcon.GetComponent<Renderer>().enabled = false;
					}
				else
				{
					Vector3 textPos = StatusBoxText.transform.localPosition;
					textPos.y = 5.3f;
					StatusBoxText.transform.localPosition = textPos;
					tmpTxt = RuntimeServices.op_Addition(BlueDiamondsRequired.ToString(), " Crystal Skulls are\n\nneeded to open this door.");
					StatueBoxBlueDiamondIcon.GetComponent<Renderer>().enabled = false;
				}
				StartCoroutine(TypeTextEffect(tmpTxt));
				Debug.Log("TypeTextEffect");
			}
		}
		// This block runs after any widening waits above, so it applies once the box has finished
		// opening.
		if (!Unlocked)
		{
			((TextMesh)DiamondsRequiredNbrTxt.GetComponent(typeof(TextMesh))).text = BlueDiamondsRequired.ToString();
			DiamondsRequiredNbrTxt.GetComponent<Renderer>().enabled = true;
			SkullSprite.GetComponent<Renderer>().enabled = true;
		}
		else
		{
			DiamondsRequiredNbrTxt.GetComponent<Renderer>().enabled = false;
			SkullSprite.GetComponent<Renderer>().enabled = false;
		}
	}

    /// <summary>
    /// Resets both relic slots to sprite 54, then chooses visibility per DoorID and fills slots
    /// through SetRelicFoundSprite. Doors 1, 2, 3, 4, 6, 9 and 11 use only the second slot, doors
    /// 5, 7, 8 and 13 use both, and doors 10 and 12 hide both. Any other id keeps the visibility
    /// its caller set, with sprite 54.
    /// </summary>
    public virtual void SetRelicsFoundInfoBox()
	{
		RelicSprite1Texture = (tk2dSprite)FoundRelicIcon1.GetComponent(typeof(tk2dSprite));
		RelicSprite2Texture = (tk2dSprite)FoundRelicIcon2.GetComponent(typeof(tk2dSprite));
		RelicSprite1Texture.SetSprite(54);
		RelicSprite2Texture.SetSprite(54);

		if (DoorID == 9)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = true;
			RelicSprite2Texture.SetSprite(SetRelicFoundSprite(27));
		}
		if (DoorID == 1)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = true;
			RelicSprite2Texture.SetSprite(SetRelicFoundSprite(55));
		}
		if (DoorID == 2)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = true;
			RelicSprite2Texture.SetSprite(SetRelicFoundSprite(3));
		}
		if (DoorID == 6)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = true;
			RelicSprite2Texture.SetSprite(SetRelicFoundSprite(29));
		}
		if (DoorID == 3)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = true;
			RelicSprite2Texture.SetSprite(SetRelicFoundSprite(57));
		}
		if (DoorID == 4)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = true;
			RelicSprite2Texture.SetSprite(SetRelicFoundSprite(24));
		}
		if (DoorID == 11)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = true;
			RelicSprite2Texture.SetSprite(SetRelicFoundSprite(12));
		}
		if (DoorID == 5)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = true;
			RelicSprite1Texture.SetSprite(SetRelicFoundSprite(62));
			RelicSprite2Texture.SetSprite(SetRelicFoundSprite(69));
		}
		if (DoorID == 7)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = true;
			RelicSprite1Texture.SetSprite(SetRelicFoundSprite(63));
			RelicSprite2Texture.SetSprite(SetRelicFoundSprite(60));
		}
		if (DoorID == 13)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = true;
			RelicSprite1Texture.SetSprite(SetRelicFoundSprite(64));
			RelicSprite2Texture.SetSprite(SetRelicFoundSprite(40));
		}
		if (DoorID == 8)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = true;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = true;
			RelicSprite1Texture.SetSprite(SetRelicFoundSprite(28));
			RelicSprite2Texture.SetSprite(SetRelicFoundSprite(65));
		}
		if (DoorID == 12)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = false;
		}
		if (DoorID == 10)
		{
			FoundRelicIcon1.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon1Border.GetComponent<Renderer>().enabled = false;
			FoundRelicIcon2Border.GetComponent<Renderer>().enabled = false;
		}
	}

    /// <summary>
    /// This returns relicSpriteId when the matching save flag for the current profile is set, and
    /// 54 otherwise. Every check reads CurrentProfileIndex.
    /// </summary>
    public virtual int SetRelicFoundSprite(int relicSpriteId)
	{
		// Each listed id is tied to one flag, read from a MainGameScript getter, a PlayerPrefs
		// string compared with "True", or a PlayerPrefs int compared with 1. PlayerPrefs keys join
		// the profile index with a suffix. An id without a check leaves empty false. For example,
		// 60 is returned only when the profile's _Spear string is "True".
		bool empty = default(bool);
		int relicSpriteNumber = default(int);
		relicSpriteNumber = 54;

		if (relicSpriteId == 3)
			empty = MainGameScript.GetWeaponBoomerang(MainGameScript.CurrentProfileIndex);
		if (relicSpriteId == 12)
			empty = MainGameScript.GetRelicFoundIdol(MainGameScript.CurrentProfileIndex);
		if (relicSpriteId == 24)
			empty = MainGameScript.GetRelicWhiteKey(MainGameScript.CurrentProfileIndex);
		if (relicSpriteId == 27)
			empty = PlayerPrefs.GetString(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_HasConch")) == "True";
		if (relicSpriteId == 28)
			empty = PlayerPrefs.GetString(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_HasStoneEye")) == "True";
		if (relicSpriteId == 29)
			empty = MainGameScript.GetRelicFoundObsidianStone(MainGameScript.CurrentProfileIndex);
		if (relicSpriteId == 40)
			empty = MainGameScript.GetRelicMask(MainGameScript.CurrentProfileIndex);
		if (relicSpriteId == 55)
			empty = MainGameScript.GetRelicKaakTablet(MainGameScript.CurrentProfileIndex);
		if (relicSpriteId == 57)
			empty = MainGameScript.GetRelicFireRing(MainGameScript.CurrentProfileIndex);
		if (relicSpriteId == 60)
			if (PlayerPrefs.GetString(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_Spear")) == "True")
				empty = true;
		if (relicSpriteId == 62)
			if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ClearedOutsideTemple1")) == 1)
				empty = true;
		if (relicSpriteId == 63)
			if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ClearedOutsideTemple2")) == 1)
				empty = true;
		if (relicSpriteId == 64)
			if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_ClearedChallenge1")) == 1)
				empty = true;
		if (relicSpriteId == 65)
			if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_EventClearedUnderGroundCave1")) == 1)
				empty = true;
		if (relicSpriteId == 69)
			if (PlayerPrefs.GetString(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_HasLuckyCoin")) == "True")
				empty = true;
		if (empty)
			relicSpriteNumber = relicSpriteId;
		return relicSpriteNumber;
	}

    /// <summary>
    /// Scans SaveItemIDFileNamesScript.SaveItemIdFileNameArray five times: once for blue diamonds
    /// and once per key colour. For each id whose prefix matches and whose text after a separator
    /// starts with LevelToLoad, it reads PlayerPrefs under the profile index, "_" and that id. Only
    /// the blue counters are zeroed here; the key counters add to their current values, so callers
    /// zero them first, as EnableDiamondsRequiredText does.
    /// </summary>
    public virtual void GetCollectedCount()
	{
		string savedValue = null;
		string prefKey = null;
		FoundBlueDiamondCollected = 0;
		TotalBlueDiamondsForThisLevel = 0;
		savedValue = string.Empty;
		int blueIndex = 0;
		string[] saveItemIdFileNameArray = SaveItemIDFileNamesScript.SaveItemIdFileNameArray;
		for (int length = saveItemIdFileNameArray.Length; blueIndex < length; blueIndex++)
		{
			savedValue = string.Empty;
			prefKey = string.Empty;
			// The length check keeps both Substring calls in range: "BlueDiamond" fills indices 0
			// to 10, index 11 is skipped, and the level name is compared from index 12. For a
			// 6-character LevelToLoad, an id needs at least 18 characters, and a 17-character id
			// is skipped before any Substring runs.
			if (saveItemIdFileNameArray[blueIndex].Length >= LevelToLoad.Length + 12 && saveItemIdFileNameArray[blueIndex].Substring(0, 11) == "BlueDiamond" && saveItemIdFileNameArray[blueIndex].Substring(12, LevelToLoad.Length) == LevelToLoad)
			{
				// Each match read without error adds to the total, and a stored "False" or "false"
				// also adds to the found count. Any exception is swallowed, and if it comes before
				// the increment the id is simply not counted.
				try
				{
					prefKey = RuntimeServices.op_Addition(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_"), saveItemIdFileNameArray[blueIndex]);
					savedValue = PlayerPrefs.GetString(prefKey);
					TotalBlueDiamondsForThisLevel++;
					if (savedValue == "False" || savedValue == "false")
						FoundBlueDiamondCollected++;
				}
				catch (Exception)
				{
				}
			}
		}
		int purpleIndex = 0;
		string[] saveItemIdFileNameArray2 = SaveItemIDFileNamesScript.SaveItemIdFileNameArray;
		for (int length = saveItemIdFileNameArray2.Length; purpleIndex < length; purpleIndex++)
		{
			savedValue = string.Empty;
			prefKey = string.Empty;
			// Key ids use a 4-character prefix, skip index 4 and compare the level name from index
			// 5, so the guard is LevelToLoad length plus 5.
			if (saveItemIdFileNameArray2[purpleIndex].Length >= LevelToLoad.Length + 5 && saveItemIdFileNameArray2[purpleIndex].Substring(0, 4) == "KeyP" && saveItemIdFileNameArray2[purpleIndex].Substring(5, LevelToLoad.Length) == LevelToLoad)
			{
				try
				{
					prefKey = RuntimeServices.op_Addition(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_"), saveItemIdFileNameArray2[purpleIndex]);
					savedValue = PlayerPrefs.GetString(prefKey);
					TotalKeyPForThisLevel++;
					if (savedValue == "False" || savedValue == "false")
						FoundKeyPCollected++;
				}
				catch (Exception)
				{
				}
			}
		}
		// The red, green and blue key scans below repeat the purple matching with only the prefix
		// changed.
		int redIndex = 0;
		string[] saveItemIdFileNameArray3 = SaveItemIDFileNamesScript.SaveItemIdFileNameArray;
		for (int length = saveItemIdFileNameArray3.Length; redIndex < length; redIndex++)
		{
			savedValue = string.Empty;
			prefKey = string.Empty;
			if (saveItemIdFileNameArray3[redIndex].Length >= LevelToLoad.Length + 5 && saveItemIdFileNameArray3[redIndex].Substring(0, 4) == "KeyR" && saveItemIdFileNameArray3[redIndex].Substring(5, LevelToLoad.Length) == LevelToLoad)
			{
				try
				{
					prefKey = RuntimeServices.op_Addition(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_"), saveItemIdFileNameArray3[redIndex]);
					savedValue = PlayerPrefs.GetString(prefKey);
					TotalKeyRForThisLevel++;
					if (savedValue == "False" || savedValue == "false")
						FoundKeyRCollected++;
				}
				catch (Exception)
				{
				}
			}
		}
		int greenIndex = 0;
		string[] saveItemIdFileNameArray4 = SaveItemIDFileNamesScript.SaveItemIdFileNameArray;
		for (int length = saveItemIdFileNameArray4.Length; greenIndex < length; greenIndex++)
		{
			savedValue = string.Empty;
			prefKey = string.Empty;
			if (saveItemIdFileNameArray4[greenIndex].Length >= LevelToLoad.Length + 5 && saveItemIdFileNameArray4[greenIndex].Substring(0, 4) == "KeyG" && saveItemIdFileNameArray4[greenIndex].Substring(5, LevelToLoad.Length) == LevelToLoad)
			{
				try
				{
					prefKey = RuntimeServices.op_Addition(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_"), saveItemIdFileNameArray4[greenIndex]);
					savedValue = PlayerPrefs.GetString(prefKey);
					TotalKeyGForThisLevel++;
					if (savedValue == "False" || savedValue == "false")
						FoundKeyGCollected++;
				}
				catch (Exception)
				{
				}
			}
		}
		int keyBlueIndex = 0;
		string[] saveItemIdFileNameArray5 = SaveItemIDFileNamesScript.SaveItemIdFileNameArray;
		for (int length = saveItemIdFileNameArray5.Length; keyBlueIndex < length; keyBlueIndex++)
		{
			savedValue = string.Empty;
			prefKey = string.Empty;
			if (saveItemIdFileNameArray5[keyBlueIndex].Length >= LevelToLoad.Length + 5 && saveItemIdFileNameArray5[keyBlueIndex].Substring(0, 4) == "KeyB" && saveItemIdFileNameArray5[keyBlueIndex].Substring(5, LevelToLoad.Length) == LevelToLoad)
			{
				try
				{
					prefKey = RuntimeServices.op_Addition(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_"), saveItemIdFileNameArray5[keyBlueIndex]);
					savedValue = PlayerPrefs.GetString(prefKey);
					TotalKeyBForThisLevel++;
					if (savedValue == "False" || savedValue == "false")
						FoundKeyBCollected++;
				}
				catch (Exception)
				{
				}
			}
		}
	}

    /// <summary>
    /// Writes growing prefixes of txtBlob to both the door text and the info-box text, one
    /// character every 0.01 s with a typing sound. The loop runs to Length inclusive, so "abc"
    /// shows "", "a", "ab", "abc" in four steps. Overlapping runs all write to the same texts, and
    /// typingInProgress goes false when any one of them finishes.
    /// </summary>
    public virtual IEnumerator TypeTextEffect(string txtBlob)
	{
		typingInProgress = true;
		for (int i = 0; i <= txtBlob.Length; i++)
		{
			((TextMesh)DiamondsRequiredTxt.GetComponent(typeof(TextMesh))).text = txtBlob.Substring(0, i);
			((TextMesh)StatusBoxText.GetComponent(typeof(TextMesh))).text = txtBlob.Substring(0, i);
			MainGameScript.QueSound("TextType");
			yield return new WaitForSeconds(0.01f);
		}
		typingInProgress = false;
	}

    public virtual void OnTriggerStay(Collider other)
	{
		// The check comes before the increment, so the counter is 31 only on the 32nd stay call
		// with the player, and that call opens the box. IsTouchedByPlayer stops later calls from
		// reopening it, while the counter keeps rising until exit.
		if (other.tag == "PlayerSprite" && !IsTouchedByPlayer && doorTouchedCounter > 30)
		{
			IsTouchedByPlayer = true;
			StartCoroutine(EnableDiamondsRequiredText(true));
		}
		if (other.tag == "PlayerSprite")
			doorTouchedCounter++;
	}

    public virtual void OnTriggerExit(Collider other)
	{
		// Leaving the trigger hides the box and resets the counter, so re-entering needs 32 more
		// stay calls.
		if (other.tag == "PlayerSprite")
		{
			IsTouchedByPlayer = false;
			StartCoroutine(EnableDiamondsRequiredText(false));
			doorTouchedCounter = 0;
		}
	}

    /// <summary>
    /// Looks up the tk2dSpriteAnimator on this object and keeps it in anim.
    /// </summary>
    public virtual void Main()
	{
		anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}
}
