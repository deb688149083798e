/*
 * Emits falling leaves for the life of the object: a coroutine spawns a leaf above the camera at a
 * random horizontal offset every emitRate seconds and configures it by message with a leftward
 * drift and an 18-second lifetime.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LeafEmitterScript : MonoBehaviour
{
    // Use this for initialization
    public virtual IEnumerator Start()
    {
		int i;
		i = default(int);
		targetPos = new Vector3(GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y - 15, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.z);
		// Zero, negative or unset rates become 0.1 seconds; rates above 2 become 1.
		if (!(emitRate > 0f))
		{
			emitRate = 0.1f;
		}
		if ((emitRate > 2f))
		{
			emitRate = 1f;
		}
		for (i=0; i<999999; i++)
		{
			float x = default(float);
			// The integer overload gives whole-number offsets from -45 to 44.
			x = UnityEngine.Random.Range(-45, 45);
            GameObject go = null;
			targetPos = new Vector3(GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x + x, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 15, -8);
			go = (GameObject)Instantiate(leafObject, targetPos, Quaternion.identity);
			go.SendMessage("SetWind", -0.02f);
			go.SendMessage("SetDestroyTimer", 18f);
			go.SendMessage("StartLeaf", true);
			yield return new WaitForSeconds(emitRate);
		}
    }
    
    public virtual void Main()
    {
    }

	public GameObject leafObject;

	public float emitRate;

	public Vector3 targetPos;
}
