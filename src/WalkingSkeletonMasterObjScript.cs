/*
 * Walks an object back and forth between PositionA and PositionB, but only while the
 * WalkingSkeletonScript on the same object is in "walking" mode. CurrentState names the current
 * side ("A" heads toward B, "B" toward A). CheckForTargetReached flips it on arrival, and
 * CheckTimerOffset is a short frame cooldown so a flip can't repeat at once. RotateObject sets the
 * facing and the direction value after every move.
 */
using UnityEngine;

[System.Serializable]
public class WalkingSkeletonMasterObjScript : MonoBehaviour
{
	public Vector3 PositionA;
	public Vector3 PositionB;
	public bool PingPongLoop;
	public float Speed;
	public int CheckTimerOffset;
	public string CurrentState;
	public bool RotateOnDirChange;
	public int direction;
	public bool inFocus;
	
	public virtual void Start()
	{
		this.CurrentState = (string)"A";
		this.CheckTimerOffset = (int)0;
		
		Quaternion rot = this.transform.rotation;
		rot.y = (float)0;
		this.transform.rotation = rot;
		this.direction = (int)1;
	
		/* forcing the corrent y POS for slopes */
		Vector3 pos = this.transform.position;
		// The object and both targets are lowered by the same 0.3, so the arrival checks still
		// compare like with like.
		pos.y = this.transform.position.y - (float).3;
		this.transform.position = pos;
		this.PositionA.y = this.PositionA.y - (float).3;
		this.PositionB.y = this.PositionB.y - (float).3;
	}

	public virtual void Update()
	{
		if(((WalkingSkeletonScript) gameObject.GetComponent(typeof(WalkingSkeletonScript))).mode == "walking")
		{
			/* Move our target along */
			
			if(this.CurrentState == "A")
			{
				transform.LookAt(this.PositionB);
			}else{
				transform.LookAt(this.PositionA);
			}
			
			// Moves Speed units per second along the facing set by LookAt. RotateObject then
			// overwrites that rotation.
			transform.Translate(Vector3.forward * this.Speed * Time.deltaTime);
			RotateObject();
			
			
			CheckForTargetReached();
			
			// After a flip, the counter climbs each frame from 1, and once it passes 10 it resets
			// to 0. That gives about ten frames in which a second flip is ignored.
			if(this.CheckTimerOffset > 0)
			{
				this.CheckTimerOffset++;
			}
			
			if(this.CheckTimerOffset > 10)
			{
				this.CheckTimerOffset = 0;
			}
			
			
			// locking z position
			Vector3 pos = this.transform.position;
			// Z is pinned to PositionA.z, so LookAt toward a target at another depth can't pull
			// the object off its plane.
			pos.z = this.PositionA.z;
			this.transform.position = pos;
		}
	}


	public virtual void RotateObject()
	{
		if(this.RotateOnDirChange)
		{
			// rotate 
			if(this.CurrentState == "A")
			{
				Quaternion rot = this.transform.rotation;
				// These assign the quaternion's raw y component, not an Euler angle. Heading to B
				// gives direction 2, and heading to A gives direction 1.
				rot.y = (float)0;
				this.transform.rotation = rot;
				this.direction = 2;
			}else{
				Quaternion rot = this.transform.rotation;
				rot.y = (float)180;
				this.transform.rotation = rot;
				this.direction = 1;
			}
		}else{
			// lock it
			Quaternion rot = this.transform.rotation;
			// Each component is zeroed through a fresh read-back of transform.rotation.
			rot.x = (float)0;
			this.transform.rotation = rot;
			rot = this.transform.rotation;
			rot.y = (float)0;
			this.transform.rotation = rot;
			rot = this.transform.rotation;
			rot.z = (float)0;
			this.transform.rotation = rot;
		}
	}
	
	public virtual void CheckForTargetReached()
	{
		// move back and forth along axis
		if(this.CurrentState == "A")
		{
			// Comparing signed positions means only the target itself, not a position mirrored
			// across zero, counts as arrived.
			if(Mathf.Abs(this.PositionB.x - this.transform.position.x) > 0.1f)return;
			if(Mathf.Abs(this.PositionB.y - this.transform.position.y) > 0.1f)return;
					
		}else if(this.CurrentState == "B"){
			if(Mathf.Abs(this.PositionA.x - this.transform.position.x) > 0.1f)return;
			if(Mathf.Abs(this.PositionA.y - this.transform.position.y) > 0.1f)return;
		}else{
			return;
		}
		
		
		// Only acts when the cooldown is idle. Arriving at B with PositionB.x 10 moves the object
		// to x 8.6 and sets the state to "B". The 1.4 nudge is applied the other way at A.
		if(this.CheckTimerOffset == 0)
		{
			if(this.CurrentState == "A")
			{
				this.CurrentState = "B";	
				
				Vector3 pos = this.transform.position;
				pos.x = this.transform.position.x - (float)1.4;
				this.transform.position = pos;
				RotateObject();
			}else{
				this.CurrentState = "A";	
				
				Vector3 pos = this.transform.position;
				pos.x = this.transform.position.x + (float)1.4;
				this.transform.position = pos;
				RotateObject();
			}
			this.CheckTimerOffset++;
		}
	}
	
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.tag == "FocusPlane")
		{
			this.inFocus = true;
		}
	}
	
	public virtual void OnTriggerExit(Collider other)
    {
		if(other.tag == "FocusPlane")
		{
			this.inFocus = false;
		}
    }
	
	public virtual void Main(){}
}
