/*
 * Field-only component holding relicID, mode, pedType and relicSpriteObj.
 */
using System;
using UnityEngine;

[Serializable]
public class LongPedSprite : MonoBehaviour
{
	public int relicID;

	public string mode;

	public int pedType;

	public GameObject relicSpriteObj;

	public virtual void Main()
	{
	}
}
