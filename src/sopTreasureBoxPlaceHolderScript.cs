/*
 * Shows sprite 34, clears _ShowTreasure and publishes this box's TBoxId in a static field; with
 * several instances, the last Start to run wins.
 */
using System;

[Serializable]
public class sopTreasureBoxPlaceHolderScript : UnityEngine.MonoBehaviour
{
	public int TBoxId;
	[NonSerialized]
	public static int _TBoxId;
	[NonSerialized]
	public static bool _ShowTreasure;

	public virtual void Start()
	{
		((tk2dBaseSprite)((tk2dSprite)((UnityEngine.Component)this).GetComponent(typeof(tk2dSprite)))).SetSprite(34);
		_ShowTreasure = false;
		_TBoxId = TBoxId;
	}

	public virtual void Main()
	{
	}
}
