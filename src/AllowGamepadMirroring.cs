/*
 * A MonoBehaviour with no behavior; its Main method has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class AllowGamepadMirroring : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
