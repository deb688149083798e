using System;

/// <summary>
/// Left over from the Wii U port: the player and arcade scripts still carry a field of this type,
/// but nothing reads or writes it on this platform.
/// </summary>
[Serializable]
public class DummyWiiUGameController
{
}
