/*
 * Serializable dialogue data: each DialogueEvent holds 29 Act slots, which start null. Each Act
 * holds a speaker name, image index, text and player-focus flag.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class DialogueEvent
{
	public Act[] acts;

	public DialogueEvent()
	{
		acts = new Act[29];
	}
}
[Serializable]
public class Act
{
	public bool PlayerFocus;

	public string SpeakerName;

	public int SpeakerImage;

	public string ActText;

	public Act()
	{
		PlayerFocus = false;
		SpeakerName = string.Empty;
		SpeakerImage = 0;
		ActText = string.Empty;
	}
}
