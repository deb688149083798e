using UnityEngine;

/*************************************************************************************

	Doesn't really do anything at the moment... just acts as a pass off for the gameobject destroy... 

 *************************************************************************************/
[System.Serializable]
public class SmallItemParentScript : MonoBehaviour
{
	/// <summary>
	/// temp exists only so SendMessage can pass a value.
	/// </summary>
	public virtual void DestroyParentObj (int temp )
	{
		Destroy(gameObject); 
	}

	public virtual void Main () {}
}
