/*
 * Serializable level name and completion flag, defaulting to empty and false.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class LevelCompleteFlag
{
	public string levelName;

	public bool completedFlag;

	public LevelCompleteFlag()
	{
		levelName = string.Empty;
		completedFlag = false;
	}
}
