/*
 * Names five behaviour states; values follow declaration order, with homing as 0.
 */
using System;

[Serializable]
public enum modes
{
	homing,
	attack,
	swoopRevive,
	forceland,
	forcelandOnStatue
}
