/*
 * A two-value choice between item and weapon selection; Item is 0, the default value.
 */
using System;

[Serializable]
public enum subMenuSelectType
{
	Item,
	Weapon
}
