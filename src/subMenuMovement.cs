/*
 * Names submenu navigation inputs: four directions, then triggers and bumpers, numbered 0 to 7.
 */
using System;

[Serializable]
public enum subMenuMovement
{
	Up,
	Down,
	Left,
	Right,
	RTRIGGER,
	LTRIGGER,
	RBUMPER,
	LBUMPER
}
