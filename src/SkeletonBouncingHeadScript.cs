/*
 * After TimeTillDestroy seconds, spawns six poof effects around a point 2.65 units below the
 * object, one every 0.03 seconds, then destroys the object; red skeletons use flame poofs placed
 * half a unit higher.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SkeletonBouncingHeadScript : MonoBehaviour
{
	public float TimeTillDestroy = 0;
	public GameObject whitePoofObj; 
	public GameObject FlamePoofObj;
	public bool isRedSkeleton = false; 
	
	// Use this for initialization
	public virtual IEnumerator Start () 
	{
		yield return new WaitForSeconds(TimeTillDestroy); 
		
		// Create poofs...
		int i = 0; 
		float offsetX = 0;
		float offsetY = 0; 
		for(i = 0; i <= 5; i++)
		{
			// Random.Range with int arguments returns an int in [min, max), so each offset is only
			// -1 or 0.
			offsetX = Random.Range(-1,1);
			offsetY = Random.Range(-1,1); 
			if(!isRedSkeleton) 
				Instantiate (whitePoofObj, new Vector3(transform.position.x + offsetX,transform.position.y - 2.65f + offsetY,transform.position.z), Quaternion.Euler(0,0,0));
			else 
				Instantiate (FlamePoofObj, new Vector3(transform.position.x + offsetX,transform.position.y - 2.65f + offsetY + 0.5f,transform.position.z), Quaternion.Euler(0,0,0));
			yield return new WaitForSeconds(0.03f);
		} 

		Destroy(gameObject); 
	}
	
	public virtual void Main () {}
}
