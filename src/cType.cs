/*
 * Lists controller platform kinds, numbered 0 (PC) to 4 (Xbox360) by declaration order.
 */
using System;

[Serializable]
public enum cType
{
	PC,
	XboxOne,
	PS4,
	Switch,
	Xbox360
}
