/*
 * Gives a GameObject a public RemoveObject method that destroys it; the other methods are empty.
 */
using System;
[System.Serializable]
public class ParentRemovalScript : UnityEngine.MonoBehaviour
{
	public ParentRemovalScript() {}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void RemoveObject()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void Main()
	{
	}
}
