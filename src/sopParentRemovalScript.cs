using UnityEngine;

[System.Serializable]
public class sopParentRemovalScript : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start()
	{
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void RemoveObject()
	{
		// This destroys the whole GameObject this script is attached to, not just the component.
		Object.Destroy(this.gameObject);
	}
}
