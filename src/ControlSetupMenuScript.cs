/*
 * Runs a pause-time control setup menu that lets the player remap gamepad buttons A, B, X and Y to
 * jump, attack or use-item actions, toggle an up-plus-attack item option, and choose letter keys
 * for five keyboard actions. Start loads the saved choices from PlayerPrefs into string fields,
 * draws them with RefreshButtonText, then slows Time.timeScale to near zero and pauses the music.
 * Each frame Update starts ScanForInput, which moves the row cursor, cycles the selected value
 * through UpdateButtonAssignment, UpdateKBAssignment or UpdateUseItemOption, and redraws. Saving
 * writes the fields back to PlayerPrefs and reloads the player mappings. Closing runs
 * ShrinkWindow, which restores time and music, and then DestroyWindow, which clears the pause flag
 * and removes the menu.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ControlSetupMenuScript : MonoBehaviour
{
	/// <summary>
	/// Created in Start, although input is read through InControlMapper's static GetButtonDown and
	/// GetButtonUp calls.
	/// </summary>
	public InControlMapper inControlMapper;

	/// <summary>
	/// Left-hand cursor that selectNameChrByIndex moves next to the highlighted row.
	/// </summary>
	public GameObject nameSelectorCursorLeftObj;

	/// <summary>
	/// Highlighted row, matched against NameEntryChrScript.chrOrder: 1 to 4 are gamepad buttons, 5
	/// is the item option, 6 restores defaults, 7 saves, and 8 to 12 are keyboard keys. Up and Down
	/// keep it between 1 and maxMenuItemIndex.
	/// </summary>
	public int currentNameChrIndex;

	/// <summary>
	/// Set true in Start and whenever the B button is released; releasing the A button sets
	/// wasKey_B_UpDetected instead.
	/// </summary>
	public bool wasKey_A_UpDetected;

	public bool wasKey_B_UpDetected;

	/// <summary>
	/// Input is handled only while this is "Main"; ShrinkWindow changes it, so later frames ignore
	/// input while the menu closes.
	/// </summary>
	public string mode;

	public AudioClip Snd_Menu_Move;

	public AudioClip Snd_Menu_Decision;

	public AudioClip Snd_Cancel;

	/// <summary>
	/// True only in the two scene names tested in Start; it decides which music controller and
	/// which pause flag are used.
	/// </summary>
	public bool isSOPArcade;

	public GameObject MagicSparkle;

	public GameObject pauseSubMenuObj;

	public GameObject confirmTxt;

	/// <summary>
	/// Found by tag in Start; its ControllerTypeScript supplies the on-screen label for each
	/// controller button.
	/// </summary>
	public GameObject ControlType;

	public bool disableIdolRoomReturn;

	/// <summary>
	/// Last row reachable with Up and Down; SetPauseMenuTextColors sets it to 7, or to 12 when the
	/// keyboard rows are shown.
	/// </summary>
	public int maxMenuItemIndex;

	public bool allowDesktopExit;

	/// <summary>
	/// Row whose B press reopens controlMenuObj; Start sets it to 0.
	/// </summary>
	public int controlSetupIndex;

	public GameObject controlMenuObj;

	/// <summary>
	/// Action names for the gamepad buttons: "JUMP", "ATTACK", "USE ITEM", or empty when the saved
	/// letter was not recognised.
	/// </summary>
	public string ButtonA_Text;

	public string ButtonB_Text;

	public string ButtonX_Text;

	public string ButtonY_Text;

	/// <summary>
	/// Holds "USE ITEM" or "NOT USED" and is saved as "true" or "false" under ItemUseOption.
	/// </summary>
	public string ItemUseOption_Text;

	/// <summary>
	/// Key names for the keyboard actions, each a single letter or "SPACE", as cycled by
	/// UpdateKBAssignment.
	/// </summary>
	public string KB_Attack_Text;

	public string KB_Jump_Text;

	public string KB_Item_Text;

	public string KB_WPNSelect_Text;

	public string KB_ItemSelect_Text;

	/// <summary>
	/// Scratch result that SetTextMenuMapping writes and then returns.
	/// </summary>
	public string btnType;

	/// <summary>
	/// Value of the selected row before and after a Left/Right change in ScanForInput; the result
	/// is copied back into that row's field.
	/// </summary>
	public string tmpButtonTypeText;

	public string rtnButtonTypeText;

	public GameObject keyBoardPanel;

	public GameObject SelectSpriteRight;

	/// <summary>
	/// When true, keyboard rows 8 to 12 are loaded, reachable and left in view.
	/// </summary>
	public bool showKeyboardOptions;

	/// <summary>
	/// Coroutine that Unity runs once. It loads and draws all text before its first wait, and only
	/// afterwards freezes time and pauses the music.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		mode = "Main";
		disableIdolRoomReturn = false;
		showKeyboardOptions = false;
		controlSetupIndex = 0;
		allowDesktopExit = true;
		ButtonA_Text = SetTextMenuMapping("PPCMap_A");
		ButtonB_Text = SetTextMenuMapping("PPCMap_B");
		ButtonX_Text = SetTextMenuMapping("PPCMap_X");
		ButtonY_Text = SetTextMenuMapping("PPCMap_Y");
		// A stored "true" gives "USE ITEM"; any other value gives "NOT USED".
		ItemUseOption_Text = SetTextMenuMapping("ItemUseOption");
		ControlType = GameObject.FindGameObjectWithTag("ControlTypeObj");
		// Overrides the false set above, so the keyboard block below always runs in Start.
		showKeyboardOptions = true;
		if (showKeyboardOptions)
		{
			KB_Attack_Text = PlayerPrefs.GetString("PPCMap_KB_Attack");
			KB_Jump_Text = PlayerPrefs.GetString("PPCMap_KB_Jump");
			KB_Item_Text = PlayerPrefs.GetString("PPCMap_KB_Item");
			KB_WPNSelect_Text = PlayerPrefs.GetString("PPCMap_KB_WPNSelect");
			KB_ItemSelect_Text = PlayerPrefs.GetString("PPCMap_KB_ItemSelect");
			// If any one key is missing, all five are reset together, so stored and default keys
			// are never mixed. For example, if only PPCMap_KB_Jump is stored, as "X", the row
			// still shows JUMP : SPACE.
			if (KB_Attack_Text == string.Empty || KB_Jump_Text == string.Empty || KB_Item_Text == string.Empty || KB_WPNSelect_Text == string.Empty || KB_ItemSelect_Text == string.Empty)
			{
				KB_Attack_Text = "Z";
				KB_Jump_Text = "SPACE";
				KB_Item_Text = "Y";
				KB_WPNSelect_Text = "W";
				KB_ItemSelect_Text = "A";
			}
		}
		// Must come after the loads above, because it draws from these fields and needs
		// ControlType to be found already.
		RefreshButtonText();
		if (!showKeyboardOptions)
		{
			// Pushes the keyboard panel far below the view instead of disabling it.
			Vector3 vector = keyBoardPanel.transform.position;
			vector.y = -9999f;
			keyBoardPanel.transform.position = vector;
		}
		// Sets maxMenuItemIndex, which the Up/Down wrap in ScanForInput depends on.
		SetPauseMenuTextColors();
		// This wait happens before timeScale is lowered below. WaitForSeconds counts scaled time,
		// so the same wait placed after the drop to 1E-05 would last 500 real seconds.
		yield return new WaitForSeconds(0.005f);
		// Puts the cursor on the first row; the index field is set to match further down.
		selectNameChrByIndex(1);
		((TextMesh)confirmTxt.GetComponent(typeof(TextMesh))).text = string.Empty;
		isSOPArcade = false;
		// The scene name decides whether arcade-mode music and pause handling are used.
		if (SceneIDScript._thisSceneFileName == "sopNewRound1" || SceneIDScript._thisSceneFileName == "sopTitleScene")
		{
			isSOPArcade = true;
		}
		inControlMapper = new InControlMapper();
		currentNameChrIndex = 1;
		wasKey_A_UpDetected = true;
		wasKey_B_UpDetected = true;
		// Nearly freezes gameplay while the menu is open. Any scaled wait is now stretched 100000
		// times, which is why ShrinkWindow sets the scale back to 1 before the closing waits run.
		Time.timeScale = 1E-05f;
		// Non-arcade scenes pause the shared BGM manager. Arcade scenes pause through the script
		// on the main loop object, which is the title script or the round script.
		if (!isSOPArcade)
		{
			BGMManagerScript.PauseSong();
		}
		else if (SceneIDScript._thisSceneFileName == "sopTitleScene")
		{
			((sopTitleScreenScript)GameObject.FindGameObjectWithTag("sopMainGameLoopObj").GetComponent(typeof(sopTitleScreenScript))).PauseSong(true);
		}
		else
		{
			((sopMainGameScript)GameObject.FindGameObjectWithTag("sopMainGameLoopObj").GetComponent(typeof(sopMainGameScript))).PauseSong(true);
		}
		((TextMesh)confirmTxt.GetComponent(typeof(TextMesh))).text = RuntimeServices.Coerce(((ControllerTypeScript)ControlType.GetComponent(typeof(ControllerTypeScript))).GetTxt(cButton.B), typeof(string)) + " CONFIRM  /  " + RuntimeServices.Coerce(((ControllerTypeScript)ControlType.GetComponent(typeof(ControllerTypeScript))).GetTxt(cButton.Select), typeof(string)) + " Cancel";
	}

	/// <summary>
	/// Called every frame. A new ScanForInput coroutine starts each time, and because a coroutine
	/// runs synchronously up to its first yield, a press is handled in the frame it happens.
	/// </summary>
	public virtual void Update()
	{
		CheckForKeyUpRelease();
		StartCoroutine(ScanForInput());
	}

	/// <summary>
	/// Reads the stored letter for a gamepad key and turns it into an action name: "A" gives JUMP,
	/// "B" and "X" give ATTACK, "Y" gives USE ITEM, and any other value gives an empty string. The
	/// ItemUseOption key is read as a flag instead.
	/// </summary>
	public virtual string SetTextMenuMapping(object targetButton)
	{
		string result = default(string);
		object obj = targetButton;
		object obj2 = obj;
		// Accepts any object; a key that is not a string is coerced to one before the PlayerPrefs
		// lookup.
		if (!(targetButton is string))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(string));
		}
		result = PlayerPrefs.GetString((string)obj2);
		// Also stored in the btnType field, so that field keeps the last mapping read.
		btnType = string.Empty;
		if (result == "A")
		{
			btnType = "JUMP";
		}
		if (result == "B")
		{
			btnType = "ATTACK";
		}
		if (result == "X")
		{
			btnType = "ATTACK";
		}
		if (result == "Y")
		{
			btnType = "USE ITEM";
		}
		// Checked last so it replaces any letter match; for this key only "true" counts as
		// enabled.
		if (RuntimeServices.EqualityOperator(targetButton, "ItemUseOption"))
		{
			if (result == "true")
			{
				btnType = "USE ITEM";
			}
			else
			{
				btnType = "NOT USED";
			}
		}
		return btnType;
	}

	public virtual string SetKBTextMenuMaping()
	{
		return null;
	}

	/// <summary>
	/// Rewrites every row tagged NameEntryChr from the current fields. Rows are identified by
	/// chrOrder, not by their order in the scene.
	/// </summary>
	public virtual void RefreshButtonText()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("NameEntryChr");
		int i = 0;
		int num = array.Length;
		for (; i < num; i++)
		{
			// Sets red, green and blue to 1 one channel at a time and leaves alpha unchanged, so
			// every row is drawn white before its text is set.
			Color color = ((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color;
			color.r = 1f;
			((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color = color;
			Color color8 = ((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color;
			color8.g = 1f;
			((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color = color8;
			Color color10 = ((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color;
			color10.b = 1f;
			((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).color = color10;
			// Gamepad rows show the controller's own label for the button, from
			// ControllerTypeScript.GetTxt, followed by the chosen action, for example a label
			// followed by " : JUMP".
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 1)
			{
				((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).text = RuntimeServices.Coerce(((ControllerTypeScript)ControlType.GetComponent(typeof(ControllerTypeScript))).GetTxt(cButton.A), typeof(string)) + " : " + ButtonA_Text;
			}
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 2)
			{
				((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).text = RuntimeServices.Coerce(((ControllerTypeScript)ControlType.GetComponent(typeof(ControllerTypeScript))).GetTxt(cButton.B), typeof(string)) + " : " + ButtonB_Text;
			}
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 3)
			{
				((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).text = RuntimeServices.Coerce(((ControllerTypeScript)ControlType.GetComponent(typeof(ControllerTypeScript))).GetTxt(cButton.X), typeof(string)) + " : " + ButtonX_Text;
			}
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 4)
			{
				((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).text = RuntimeServices.Coerce(((ControllerTypeScript)ControlType.GetComponent(typeof(ControllerTypeScript))).GetTxt(cButton.Y), typeof(string)) + " : " + ButtonY_Text;
			}
			// Row 5 shows the item option. No branch touches rows 6 and 7, so they keep their own
			// text.
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 5)
			{
				((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).text = "UP + ATTACK : " + ItemUseOption_Text;
			}
			// Rows 8 to 12 show a fixed action name and the chosen key, for example "JUMP :
			// SPACE".
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 8)
			{
				((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).text = "ATTACK : " + KB_Attack_Text;
			}
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 9)
			{
				((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).text = "JUMP : " + KB_Jump_Text;
			}
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 10)
			{
				((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).text = "ITEM : " + KB_Item_Text;
			}
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 11)
			{
				((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).text = "WPN SELECT : " + KB_WPNSelect_Text;
			}
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 12)
			{
				((TextMesh)array[i].GetComponent<NameEntryChrScript>().GetComponent(typeof(TextMesh))).text = "ITEM SELECT : " + KB_ItemSelect_Text;
			}
		}
	}

	/// <summary>
	/// Records button releases: releasing B sets wasKey_A_UpDetected, and releasing A sets
	/// wasKey_B_UpDetected.
	/// </summary>
	public virtual void CheckForKeyUpRelease()
	{
		if (InControlMapper.GetButtonUp("B"))
		{
			wasKey_A_UpDetected = true;
		}
		if (InControlMapper.GetButtonUp("A"))
		{
			wasKey_B_UpDetected = true;
		}
	}

	/// <summary>
	/// Started once per frame from Update; it does all menu handling while mode is "Main". Its only
	/// yields are the waits before closing, so in most frames it finishes within the frame it
	/// starts.
	/// </summary>
	public virtual System.Collections.IEnumerator ScanForInput()
	{
		if (mode == "Main")
		{
			// Up moves toward row 1 and wraps from row 1 to maxMenuItemIndex. For example, with
			// the keyboard rows shown, Up on row 1 selects row 12.
			if (InControlMapper.GetButtonDown("Up"))
			{
				if (currentNameChrIndex > 1)
				{
					currentNameChrIndex--;
					selectNameChrByIndex(currentNameChrIndex);
				}
				else if (currentNameChrIndex == 1)
				{
					currentNameChrIndex = maxMenuItemIndex;
					selectNameChrByIndex(currentNameChrIndex);
				}
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
			}
			// Down wraps from maxMenuItemIndex back to row 1.
			if (InControlMapper.GetButtonDown("Down"))
			{
				if (currentNameChrIndex < maxMenuItemIndex)
				{
					currentNameChrIndex++;
					selectNameChrByIndex(currentNameChrIndex);
				}
				else if (currentNameChrIndex == maxMenuItemIndex)
				{
					currentNameChrIndex = 1;
					selectNameChrByIndex(currentNameChrIndex);
				}
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
			}
			// Reads the current action for the selected gamepad row, cycles it, and writes the
			// result back into the same field.
			if (InControlMapper.GetButtonDown("Left") || InControlMapper.GetButtonDown("Right"))
			{
				if (currentNameChrIndex >= 1 && currentNameChrIndex <= 4)
				{
					if (currentNameChrIndex == 1)
					{
						tmpButtonTypeText = ButtonA_Text;
					}
					if (currentNameChrIndex == 2)
					{
						tmpButtonTypeText = ButtonB_Text;
					}
					if (currentNameChrIndex == 3)
					{
						tmpButtonTypeText = ButtonX_Text;
					}
					if (currentNameChrIndex == 4)
					{
						tmpButtonTypeText = ButtonY_Text;
					}
					// Both directions are passed in. If Left and Right are pressed in the same
					// frame, the left step is applied and then the right one, which returns the
					// original value: JUMP becomes USE ITEM and then JUMP again.
					rtnButtonTypeText = UpdateButtonAssignment(tmpButtonTypeText, InControlMapper.GetButtonDown("Left"), InControlMapper.GetButtonDown("Right"));
					if (currentNameChrIndex == 1)
					{
						ButtonA_Text = rtnButtonTypeText;
					}
					if (currentNameChrIndex == 2)
					{
						ButtonB_Text = rtnButtonTypeText;
					}
					if (currentNameChrIndex == 3)
					{
						ButtonX_Text = rtnButtonTypeText;
					}
					if (currentNameChrIndex == 4)
					{
						ButtonY_Text = rtnButtonTypeText;
					}
					RefreshButtonText();
				}
			}
			// Row 5 toggles on either direction, because UpdateUseItemOption has only two states.
			if (InControlMapper.GetButtonDown("Left") || InControlMapper.GetButtonDown("Right"))
			{
				if (currentNameChrIndex == 5)
				{
					tmpButtonTypeText = ItemUseOption_Text;
					rtnButtonTypeText = UpdateUseItemOption(ItemUseOption_Text);
					ItemUseOption_Text = rtnButtonTypeText;
					RefreshButtonText();
				}
			}
			// Select closes the menu without saving. ShrinkWindow runs first, up to its first
			// yield, which sets timeScale back to 1 and changes mode. As a result the wait after
			// it lasts 0.02 seconds at normal speed, and later frames skip the menu logic.
			if (InControlMapper.GetButtonDown("Select"))
			{
				StartCoroutine(ShrinkWindow());
				yield return new WaitForSeconds(0.02f);
				StartCoroutine(DestroyWindow());
			}
			// Confirmation accepts the mapped B button or the physical B key.
			if (InControlMapper.GetButtonDown("B") || Input.GetKeyDown(KeyCode.B))
			{
				// Restores the default values in the fields only; nothing is written until row 7
				// is confirmed.
				if (currentNameChrIndex == 6)
				{
					ButtonA_Text = "JUMP";
					ButtonB_Text = "ATTACK";
					ButtonX_Text = "ATTACK";
					ButtonY_Text = "USE ITEM";
					ItemUseOption_Text = "NOT USED";
					KB_Attack_Text = "Z";
					KB_Jump_Text = "SPACE";
					KB_Item_Text = "Y";
					KB_WPNSelect_Text = "W";
					KB_ItemSelect_Text = "A";
					RefreshButtonText();
				}
				// Each key is deleted and then rewritten from the fields, with action names
				// converted back to button letters by ConvertTextToButtonType.
				if (currentNameChrIndex == 7)
				{
					PlayerPrefs.DeleteKey("PPCMap_A");
					PlayerPrefs.SetString("PPCMap_A", ConvertTextToButtonType(ButtonA_Text));
					PlayerPrefs.DeleteKey("PPCMap_B");
					PlayerPrefs.SetString("PPCMap_B", ConvertTextToButtonType(ButtonB_Text));
					PlayerPrefs.DeleteKey("PPCMap_X");
					PlayerPrefs.SetString("PPCMap_X", ConvertTextToButtonType(ButtonX_Text));
					PlayerPrefs.DeleteKey("PPCMap_Y");
					PlayerPrefs.SetString("PPCMap_Y", ConvertTextToButtonType(ButtonY_Text));
					// The item option is stored as the text "true" or "false", the form
					// SetTextMenuMapping reads back.
					if (ItemUseOption_Text == "USE ITEM")
					{
						PlayerPrefs.DeleteKey("ItemUseOption");
						PlayerPrefs.SetString("ItemUseOption", "true");
					}
					else
					{
						PlayerPrefs.DeleteKey("ItemUseOption");
						PlayerPrefs.SetString("ItemUseOption", "false");
					}
					PlayerPrefs.DeleteKey("PPCMap_KB_Attack");
					PlayerPrefs.SetString("PPCMap_KB_Attack", KB_Attack_Text);
					PlayerPrefs.DeleteKey("PPCMap_KB_Jump");
					PlayerPrefs.SetString("PPCMap_KB_Jump", KB_Jump_Text);
					PlayerPrefs.DeleteKey("PPCMap_KB_Item");
					PlayerPrefs.SetString("PPCMap_KB_Item", KB_Item_Text);
					PlayerPrefs.DeleteKey("PPCMap_KB_WPNSelect");
					PlayerPrefs.SetString("PPCMap_KB_WPNSelect", KB_WPNSelect_Text);
					PlayerPrefs.DeleteKey("PPCMap_KB_ItemSelect");
					PlayerPrefs.SetString("PPCMap_KB_ItemSelect", KB_ItemSelect_Text);
					Debug.Log("SAVED CHANGES : " + ConvertTextToButtonType(ButtonA_Text) + ConvertTextToButtonType(ButtonB_Text) + ConvertTextToButtonType(ButtonX_Text) + ConvertTextToButtonType(ButtonY_Text));
					// Reloads the player's mappings from the values just saved, before the window
					// closes.
					PlayerScript.LoadPPCMappings();
					StartCoroutine(ShrinkWindow());
					yield return new WaitForSeconds(0.02f);
					StartCoroutine(DestroyWindow());
				}
				// Restores full time and spawns controlMenuObj in front of the camera, 1.25 units
				// above its centre at a fixed depth. It then destroys this menu directly, without
				// ShrinkWindow or DestroyWindow, so this branch changes neither the music nor the
				// pause flag.
				if (currentNameChrIndex == controlSetupIndex)
				{
					Time.timeScale = 1f;
					UnityEngine.Object.Instantiate(controlMenuObj, new Vector3(GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 1.25f, -24.5f), Quaternion.Euler(270f, 0f, 0f));
					UnityEngine.Object.Destroy(base.gameObject);
				}
			}
			if (InControlMapper.GetButtonDown("Left") || InControlMapper.GetButtonDown("Right"))
			{
				// Keyboard rows work like the gamepad rows, but they cycle key names with
				// UpdateKBAssignment.
				if (currentNameChrIndex >= 8 && currentNameChrIndex <= 12)
				{
					if (currentNameChrIndex == 8)
					{
						tmpButtonTypeText = KB_Attack_Text;
					}
					if (currentNameChrIndex == 9)
					{
						tmpButtonTypeText = KB_Jump_Text;
					}
					if (currentNameChrIndex == 10)
					{
						tmpButtonTypeText = KB_Item_Text;
					}
					if (currentNameChrIndex == 11)
					{
						tmpButtonTypeText = KB_WPNSelect_Text;
					}
					if (currentNameChrIndex == 12)
					{
						tmpButtonTypeText = KB_ItemSelect_Text;
					}
					rtnButtonTypeText = UpdateKBAssignment(tmpButtonTypeText, InControlMapper.GetButtonDown("Left"), InControlMapper.GetButtonDown("Right"));
					if (currentNameChrIndex == 8)
					{
						KB_Attack_Text = rtnButtonTypeText;
					}
					if (currentNameChrIndex == 9)
					{
						KB_Jump_Text = rtnButtonTypeText;
					}
					if (currentNameChrIndex == 10)
					{
						KB_Item_Text = rtnButtonTypeText;
					}
					if (currentNameChrIndex == 11)
					{
						KB_WPNSelect_Text = rtnButtonTypeText;
					}
					if (currentNameChrIndex == 12)
					{
						KB_ItemSelect_Text = rtnButtonTypeText;
					}
					RefreshButtonText();
				}
			}
			// The right-hand selection sprite sits at x 3 for the keyboard rows and at x 5.05 for
			// all other rows.
			if (currentNameChrIndex >= 8 && currentNameChrIndex <= 12)
			{
				Vector3 vector = SelectSpriteRight.transform.localPosition;
				vector.x = 3f;
				SelectSpriteRight.transform.localPosition = vector;
			}
			else
			{
				Vector3 vector2 = SelectSpriteRight.transform.localPosition;
				vector2.x = 5.05f;
				SelectSpriteRight.transform.localPosition = vector2;
			}
		}
	}

	/// <summary>
	/// Turns an action name back into the letter stored in PlayerPrefs: JUMP gives "A", ATTACK
	/// gives "B", and USE ITEM gives "Y". Any other text, including an empty string, leaves the
	/// result null. ATTACK on the X button is therefore saved as "B", which SetTextMenuMapping
	/// still reads as ATTACK.
	/// </summary>
	public virtual string ConvertTextToButtonType(object tmp)
	{
		string result = default(string);
		if (RuntimeServices.EqualityOperator(tmp, "JUMP"))
		{
			result = "A";
		}
		if (RuntimeServices.EqualityOperator(tmp, "ATTACK"))
		{
			result = "B";
		}
		if (RuntimeServices.EqualityOperator(tmp, "USE ITEM"))
		{
			result = "Y";
		}
		return result;
	}

	/// <summary>
	/// Cycles an action one step per flag. Right goes JUMP, ATTACK, USE ITEM and back to JUMP; left
	/// goes the reverse way. Only one branch per direction can match, so each flag moves at most
	/// one step, and an empty or unknown value passes through unchanged.
	/// </summary>
	public virtual string UpdateButtonAssignment(object tmpButtonType, object scrubL, object scrubR)
	{
		if (RuntimeServices.ToBool(scrubL))
		{
			if (RuntimeServices.EqualityOperator(tmpButtonType, "JUMP"))
			{
				tmpButtonType = "USE ITEM";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "USE ITEM"))
			{
				tmpButtonType = "ATTACK";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "ATTACK"))
			{
				tmpButtonType = "JUMP";
			}
		}
		if (RuntimeServices.ToBool(scrubR))
		{
			if (RuntimeServices.EqualityOperator(tmpButtonType, "JUMP"))
			{
				tmpButtonType = "ATTACK";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "ATTACK"))
			{
				tmpButtonType = "USE ITEM";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "USE ITEM"))
			{
				tmpButtonType = "JUMP";
			}
		}
		// The result is coerced to a string when the input was not one already.
		object obj = tmpButtonType;
		object obj2 = obj;
		if (!(tmpButtonType is string))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(string));
		}
		return (string)obj2;
	}

	/// <summary>
	/// Steps a key name around a ring of the letters A to Z without M, followed by SPACE, which
	/// gives 26 positions. Right moves forward, for example L to N, and Z to SPACE to A. Left moves
	/// backward, for example A to SPACE. A value outside the ring is returned unchanged.
	/// </summary>
	public virtual string UpdateKBAssignment(object tmpButtonType, object scrubL, object scrubR)
	{
		if (RuntimeServices.ToBool(scrubL))
		{
			if (RuntimeServices.EqualityOperator(tmpButtonType, "SPACE"))
			{
				tmpButtonType = "Z";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "Z"))
			{
				tmpButtonType = "Y";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "Y"))
			{
				tmpButtonType = "X";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "X"))
			{
				tmpButtonType = "W";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "W"))
			{
				tmpButtonType = "V";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "V"))
			{
				tmpButtonType = "U";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "U"))
			{
				tmpButtonType = "T";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "T"))
			{
				tmpButtonType = "S";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "S"))
			{
				tmpButtonType = "R";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "R"))
			{
				tmpButtonType = "Q";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "Q"))
			{
				tmpButtonType = "P";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "P"))
			{
				tmpButtonType = "O";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "O"))
			{
				tmpButtonType = "N";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "N"))
			{
				tmpButtonType = "L";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "L"))
			{
				tmpButtonType = "K";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "K"))
			{
				tmpButtonType = "J";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "J"))
			{
				tmpButtonType = "I";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "I"))
			{
				tmpButtonType = "H";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "H"))
			{
				tmpButtonType = "G";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "G"))
			{
				tmpButtonType = "F";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "F"))
			{
				tmpButtonType = "E";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "E"))
			{
				tmpButtonType = "D";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "D"))
			{
				tmpButtonType = "C";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "C"))
			{
				tmpButtonType = "B";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "B"))
			{
				tmpButtonType = "A";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "A"))
			{
				tmpButtonType = "SPACE";
			}
		}
		if (RuntimeServices.ToBool(scrubR))
		{
			if (RuntimeServices.EqualityOperator(tmpButtonType, "A"))
			{
				tmpButtonType = "B";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "B"))
			{
				tmpButtonType = "C";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "C"))
			{
				tmpButtonType = "D";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "D"))
			{
				tmpButtonType = "E";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "E"))
			{
				tmpButtonType = "F";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "F"))
			{
				tmpButtonType = "G";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "G"))
			{
				tmpButtonType = "H";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "H"))
			{
				tmpButtonType = "I";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "I"))
			{
				tmpButtonType = "J";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "J"))
			{
				tmpButtonType = "K";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "K"))
			{
				tmpButtonType = "L";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "L"))
			{
				tmpButtonType = "N";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "N"))
			{
				tmpButtonType = "O";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "O"))
			{
				tmpButtonType = "P";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "P"))
			{
				tmpButtonType = "Q";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "Q"))
			{
				tmpButtonType = "R";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "R"))
			{
				tmpButtonType = "S";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "S"))
			{
				tmpButtonType = "T";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "T"))
			{
				tmpButtonType = "U";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "U"))
			{
				tmpButtonType = "V";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "V"))
			{
				tmpButtonType = "W";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "W"))
			{
				tmpButtonType = "X";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "X"))
			{
				tmpButtonType = "Y";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "Y"))
			{
				tmpButtonType = "Z";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "Z"))
			{
				tmpButtonType = "SPACE";
			}
			else if (RuntimeServices.EqualityOperator(tmpButtonType, "SPACE"))
			{
				tmpButtonType = "A";
			}
		}
		object obj = tmpButtonType;
		object obj2 = obj;
		if (!(tmpButtonType is string))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(string));
		}
		return (string)obj2;
	}

	/// <summary>
	/// Toggles the item option: "USE ITEM" or an empty string gives "NOT USED", and any other
	/// value, including "NOT USED", gives "USE ITEM". The incoming value is logged first.
	/// </summary>
	public virtual string UpdateUseItemOption(object tmpType)
	{
		Debug.Log("USE Item Update : " + RuntimeServices.Coerce(tmpType, typeof(string)));
		if (RuntimeServices.EqualityOperator(tmpType, "USE ITEM") || RuntimeServices.EqualityOperator(tmpType, string.Empty))
		{
			tmpType = "NOT USED";
		}
		else
		{
			tmpType = "USE ITEM";
		}
		object obj = tmpType;
		object obj2 = obj;
		if (!(tmpType is string))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(string));
		}
		return (string)obj2;
	}

	/// <summary>
	/// Sets maxMenuItemIndex from showKeyboardOptions: 7 rows without the keyboard section, 12 with
	/// it.
	/// </summary>
	public virtual void SetPauseMenuTextColors()
	{
		maxMenuItemIndex = 7;
		if (showKeyboardOptions)
		{
			maxMenuItemIndex = 12;
		}
	}

	/// <summary>
	/// Moves the left cursor beside the row whose chrOrder equals tmpIndex, offset left and down
	/// from that row's ChrPosX and ChrPosY. If no row matches, the cursor stays where it is.
	/// </summary>
	public virtual void selectNameChrByIndex(int tmpIndex)
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("NameEntryChr");
		int i = 0;
		int num = array.Length;
		for (; i < num; i++)
		{
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == tmpIndex)
			{
				// Outside the title scene the offset is 0.3 left and 0.3 down; in the title scene
				// it is 0.1 left and 0.15 down.
				if (SceneIDScript._thisSceneFileName != "sopTitleScene")
				{
					Vector3 vector = nameSelectorCursorLeftObj.transform.position;
					vector.x = array[i].GetComponent<NameEntryChrScript>().ChrPosX + -0.3f;
					nameSelectorCursorLeftObj.transform.position = vector;
					Vector3 vector2 = nameSelectorCursorLeftObj.transform.position;
					vector2.y = array[i].GetComponent<NameEntryChrScript>().ChrPosY - 0.3f;
					nameSelectorCursorLeftObj.transform.position = vector2;
				}
				else
				{
					Vector3 vector3 = nameSelectorCursorLeftObj.transform.position;
					vector3.x = array[i].GetComponent<NameEntryChrScript>().ChrPosX + -0.1f;
					nameSelectorCursorLeftObj.transform.position = vector3;
					Vector3 vector4 = nameSelectorCursorLeftObj.transform.position;
					vector4.y = array[i].GetComponent<NameEntryChrScript>().ChrPosY - 0.15f;
					nameSelectorCursorLeftObj.transform.position = vector4;
				}
			}
			// Index 28 is checked after the general case and replaces it with a deeper offset of
			// 0.45 down, in every scene.
			if (array[i].GetComponent<NameEntryChrScript>().chrOrder == tmpIndex && tmpIndex == 28)
			{
				Vector3 vector5 = nameSelectorCursorLeftObj.transform.position;
				vector5.x = array[i].GetComponent<NameEntryChrScript>().ChrPosX + -0.3f;
				nameSelectorCursorLeftObj.transform.position = vector5;
				Vector3 vector6 = nameSelectorCursorLeftObj.transform.position;
				vector6.y = array[i].GetComponent<NameEntryChrScript>().ChrPosY - 0.45f;
				nameSelectorCursorLeftObj.transform.position = vector6;
			}
		}
	}

	/// <summary>
	/// Closes the menu visually. It moves mode away from "Main" so ScanForInput stops, sets
	/// timeScale back to 1, and resumes the music that Start paused.
	/// </summary>
	public virtual System.Collections.IEnumerator ShrinkWindow()
	{
		mode = "Shink";
		Time.timeScale = 1f;
		if (!isSOPArcade)
		{
			BGMManagerScript.UnpauseSong();
		}
		else if (SceneIDScript._thisSceneFileName == "sopTitleScene")
		{
			((sopTitleScreenScript)GameObject.FindGameObjectWithTag("sopMainGameLoopObj").GetComponent(typeof(sopTitleScreenScript))).PauseSong(false);
		}
		else
		{
			((sopMainGameScript)GameObject.FindGameObjectWithTag("sopMainGameLoopObj").GetComponent(typeof(sopMainGameScript))).PauseSong(false);
		}
		// Three steps, for i from 0 to 2, each shrink the width by 0.5 and the depth by 0.2, so
		// 1.5 and 0.6 in total, with a short wait between steps.
		for (int i = 0; i <= 2; i++)
		{
			Vector3 vector = transform.localScale;
			vector.x = transform.localScale.x - 0.5f;
			transform.localScale = vector;
			Vector3 vector2 = transform.localScale;
			vector2.z = transform.localScale.z - 0.2f;
			transform.localScale = vector2;
			yield return new WaitForSeconds(0.001f);
		}
		// Then pushes the window to z 9999, out of view, until DestroyWindow removes it.
		Vector3 vector3 = transform.position;
		vector3.z = 9999f;
		transform.position = vector3;
	}

	/// <summary>
	/// Clears the static pause flag on the player script that matches the scene type chosen in
	/// Start.
	/// </summary>
	public virtual void DisableGamePausedFlag()
	{
		if (!isSOPArcade)
		{
			PlayerScript.gamePaused = false;
		}
		else
		{
			sopPlayerScript.gamePaused = false;
		}
	}

	/// <summary>
	/// Clears the pause flag first, then waits 0.01 seconds of scaled time before destroying the
	/// menu object.
	/// </summary>
	public virtual System.Collections.IEnumerator DestroyWindow()
	{
		DisableGamePausedFlag();
		yield return new WaitForSeconds(0.01f);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
