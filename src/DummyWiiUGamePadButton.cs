using System;

/// <summary>
/// Left over from the Wii U port, like DummyWiiUGameController: only held in unused fields.
/// </summary>
[Serializable]
public class DummyWiiUGamePadButton
{
}
