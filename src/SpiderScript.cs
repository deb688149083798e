/*
 * Drives a hanging spider that waits, drops when its trigger is touched, and turns into a walking
 * spider when it lands. Update polls SpiderFallingTriggerScript and SpiderFallingHitboxScript each
 * frame. Losing focus or reaching zero health destroys the spider, and a tripped trigger switches
 * the state to falling, which turns on gravity and the collider. The first collision while falling
 * calls Landed, which spawns the walking prefab and destroys this object. CycleState holds the
 * state name and a frame counter.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CycleState
{
	public string currState;
	public int frameCounter;
}

[Serializable]
public class SpiderScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim;
	public GameObject drip;
	public CycleState spiderObj;
	public float originX;
	public float originY;
	public float originZ;
	public float splashOriginY;
	public int i;
	public GameObject WalkingSpiderPrefab;
	public GameObject SpiderFallingTrigger;
	public bool allowHit;
	public GameObject SpiderFallingHitBox;

	public virtual void Start()
	{
		spiderObj.currState = "start";
		spiderObj.frameCounter = 0;
		((UnityEngine.Component)this).GetComponent<Rigidbody>().useGravity = false;
		originX = ((UnityEngine.Component)this).transform.position.x;
		originY = ((UnityEngine.Component)this).transform.position.y;
		originZ = ((UnityEngine.Component)this).transform.position.z;
		allowHit = true;
		int zRot = 180;
		Quaternion quaternion2 = ((UnityEngine.Component)this).transform.rotation;
		float z2 = zRot;
		quaternion2.z = z2;
		((UnityEngine.Component)this).transform.rotation = quaternion2;
	}

	public virtual void Update()
	{
		// frameCounter is 0 only on the first Update, so the waiting animation starts once and
		// gravity is forced off again.
		if (spiderObj.frameCounter == 0)
		{
			RunWaitingAnimation();
			spiderObj.frameCounter = (int)(spiderObj.frameCounter + 1);
			((UnityEngine.Component)this).GetComponent<Rigidbody>().useGravity = false;
		}
		if (SpiderFallingTrigger.GetComponent<SpiderFallingTriggerScript>().GetLostFocusState())
		{
			UnityEngine.Object.Destroy(((UnityEngine.Component)this).gameObject);
		}
		if (SpiderFallingHitBox.GetComponent<SpiderFallingHitboxScript>().GetHealth() <= 0)
		{
			UnityEngine.Object.Destroy(((UnityEngine.Component)this).gameObject);
		}
		if (SpiderFallingTrigger.GetComponent<SpiderFallingTriggerScript>().GetTriggerState())
		{
			spiderObj.currState = "falling";
		}
		// These run every frame while falling, since currState never leaves falling.
		if (spiderObj.currState == "falling")
		{
			anim.Stop();
			((UnityEngine.Component)this).GetComponent<Rigidbody>().useGravity = true;
			((Collider)((UnityEngine.Component)this).GetComponent<Collider>()).enabled = true;
		}
	}

	public virtual void RunWaitingAnimation()
	{
		if (!anim.IsPlaying("SpiderWaiting"))
		{
			anim.Play("SpiderWaiting");
		}
	}

	public virtual void Landed()
	{
		Vector3 tmpVector;
		tmpVector = default(Vector3);
		if (allowHit)
		{
			tmpVector = ((UnityEngine.Component)this).transform.position;
			// The walking spider always spawns at z -3, whatever this object's z is.
			UnityEngine.Object.Instantiate(WalkingSpiderPrefab, new Vector3(tmpVector.x, tmpVector.y, -3f), Quaternion.identity);
			UnityEngine.Object.Destroy(((UnityEngine.Component)this).gameObject);
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		Debug.Log(RuntimeServices.op_Addition("Spider Falling Hit By : ", ((UnityEngine.Component)collision.transform).tag));
		if (spiderObj.currState == "falling")
		{
			Landed();
			// Destroy takes effect at the end of the frame, so clearing allowHit stops a second
			// collision in the same step from spawning another walking spider.
			allowHit = false;
		}
	}

	public virtual void Main()
	{
		anim = (tk2dSpriteAnimator)((UnityEngine.Component)this).GetComponent(typeof(tk2dSpriteAnimator));
	}
}
