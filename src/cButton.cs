/*
 * Names controller inputs; members take implicit values 0 through 10 in declaration order.
 */
using System;

[Serializable]
public enum cButton
{
	A,
	B,
	X,
	Y,
	Select,
	Start,
	LT,
	LB,
	RT,
	RB,
	UP_Attack
}
