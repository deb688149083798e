using System;
using UnityEngine;

/// <summary>
/// The game's mapping from the logical pad buttons ("A", "B", "X", "Y", "LB", "RB", "Select",
/// "Start", "Up", "Down", "Left", "Right") to the input devices. A button counts when any of its
/// keys does: its pad button (Unity joystick buttons, Xbox layout) or its keyboard key.
///
/// On the keyboard the directions are the arrow keys, Select is Escape and Start is Return. The
/// face buttons follow the control setup (ControlSetupMenuScript): each pad button has a role
/// saved in PPCMap_A/B/X/Y ("A" jump, "B" attack, "Y" use item) and each role has a key saved in
/// PPCMap_KB_Jump/Attack/Item, so the key of a face button is the key of its role. With nothing
/// saved that is A = SPACE, B = X = Z and Y = Y. The mappings are read from PlayerPrefs on every
/// call, so a save in the control setup counts at once.
///
/// Every member is static; the scripts that keep an instance only hold it. Init is safe to call
/// any number of times, and the getters call it themselves, because several menus never do.
/// </summary>
[Serializable]
public class InControlMapper
{
	[NonSerialized]
	public static bool isInitialised;

	[NonSerialized]
	public static string[] buttonNames;

	[NonSerialized]
	public static KeyCode[] padButtons;

	[NonSerialized]
	public static KeyCode[] fixedKeys;

	public InControlMapper()
	{
		Init();
	}

	public static void Init()
	{
		if (isInitialised)
		{
			return;
		}
		buttonNames = new string[] { "A", "B", "X", "Y", "LB", "RB", "Select", "Start", "Up", "Down", "Left", "Right" };
		padButtons = new KeyCode[] { KeyCode.JoystickButton0, KeyCode.JoystickButton1, KeyCode.JoystickButton2, KeyCode.JoystickButton3, KeyCode.JoystickButton4, KeyCode.JoystickButton5, KeyCode.JoystickButton6, KeyCode.JoystickButton7, KeyCode.None, KeyCode.None, KeyCode.None, KeyCode.None };
		// KeyCode.None marks the face buttons, whose keys come from the saved roles.
		fixedKeys = new KeyCode[] { KeyCode.None, KeyCode.None, KeyCode.None, KeyCode.None, KeyCode.None, KeyCode.None, KeyCode.Escape, KeyCode.Return, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow };
		isInitialised = true;
	}

	public static bool GetButton(string buttonName)
	{
		KeyCode padKey = default(KeyCode);
		KeyCode key = default(KeyCode);
		if (!FindKeys(buttonName, ref padKey, ref key))
		{
			return false;
		}
		return (padKey != KeyCode.None && Input.GetKey(padKey)) || (key != KeyCode.None && Input.GetKey(key));
	}

	public static bool GetButtonDown(string buttonName)
	{
		KeyCode padKey = default(KeyCode);
		KeyCode key = default(KeyCode);
		if (!FindKeys(buttonName, ref padKey, ref key))
		{
			return false;
		}
		return (padKey != KeyCode.None && Input.GetKeyDown(padKey)) || (key != KeyCode.None && Input.GetKeyDown(key));
	}

	public static bool GetButtonUp(string buttonName)
	{
		KeyCode padKey = default(KeyCode);
		KeyCode key = default(KeyCode);
		if (!FindKeys(buttonName, ref padKey, ref key))
		{
			return false;
		}
		return (padKey != KeyCode.None && Input.GetKeyUp(padKey)) || (key != KeyCode.None && Input.GetKeyUp(key));
	}

	/// <summary>
	/// The pad button and keyboard key of a logical button; false for a name that is no button.
	/// </summary>
	private static bool FindKeys(string buttonName, ref KeyCode padKey, ref KeyCode key)
	{
		Init();
		int index = Array.IndexOf(buttonNames, buttonName);
		if (index < 0)
		{
			return false;
		}
		padKey = padButtons[index];
		key = fixedKeys[index];
		if (index <= 3)
		{
			key = GetRoleKey(GetButtonRole(buttonName));
		}
		return true;
	}

	/// <summary>
	/// The role saved for a face button ("A" jump, "B" attack, "Y" use item). Nothing saved, or a
	/// value that is no role, gives the control setup's default: A jumps, B and X attack, Y uses
	/// the item.
	/// </summary>
	private static string GetButtonRole(string buttonName)
	{
		string role = PlayerPrefs.GetString("PPCMap_" + buttonName);
		if (role == "A" || role == "B" || role == "Y")
		{
			return role;
		}
		if (buttonName == "A")
		{
			return "A";
		}
		if (buttonName == "Y")
		{
			return "Y";
		}
		return "B";
	}

	/// <summary>
	/// The keyboard key saved for a role. As in ControlSetupMenuScript.Start, the five saved keys
	/// are used only when none of them is empty; otherwise all take the defaults Z, SPACE, Y, W, A.
	/// </summary>
	private static KeyCode GetRoleKey(string role)
	{
		string attackKey = PlayerPrefs.GetString("PPCMap_KB_Attack");
		string jumpKey = PlayerPrefs.GetString("PPCMap_KB_Jump");
		string itemKey = PlayerPrefs.GetString("PPCMap_KB_Item");
		if (attackKey == string.Empty || jumpKey == string.Empty || itemKey == string.Empty || PlayerPrefs.GetString("PPCMap_KB_WPNSelect") == string.Empty || PlayerPrefs.GetString("PPCMap_KB_ItemSelect") == string.Empty)
		{
			attackKey = "Z";
			jumpKey = "SPACE";
			itemKey = "Y";
		}
		if (role == "A")
		{
			return GetKeyCode(jumpKey);
		}
		if (role == "Y")
		{
			return GetKeyCode(itemKey);
		}
		return GetKeyCode(attackKey);
	}

	/// <summary>
	/// The control setup stores keys as "SPACE" or a capital letter; anything else is no key.
	/// </summary>
	public static KeyCode GetKeyCode(string keyText)
	{
		if (keyText == "SPACE")
		{
			return KeyCode.Space;
		}
		if (keyText != null && keyText.Length == 1 && keyText[0] >= 'A' && keyText[0] <= 'Z')
		{
			return (KeyCode)Enum.Parse(typeof(KeyCode), keyText);
		}
		return KeyCode.None;
	}
}
