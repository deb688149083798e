/*
 * Names four behaviour states; idle is 0 and so the default value of an unset field.
 */
using System;

[Serializable]
public enum sunModes
{
	idle,
	homing,
	attack,
	swoopRevive
}
