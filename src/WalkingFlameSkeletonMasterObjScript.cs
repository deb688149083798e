/*
 * Walks an enemy back and forth between PositionA and PositionB. It moves only while it is inside
 * the FocusPlane trigger and the WalkingFlameSkeletonScript on the same object reports mode
 * "walking". In state A it walks toward B and in state B toward A. CheckForTargetReached switches
 * the state within 0.1 units of the target, and CheckTimerOffset blocks another switch for a few
 * frames.
 */
using UnityEngine;
[System.Serializable]
public class WalkingFlameSkeletonMasterObjScript : MonoBehaviour {
	public Vector3 PositionA;
	public Vector3 PositionB;
	public bool PingPongLoop;
	public float Speed;
	public int CheckTimerOffset;
	public string CurrentState;
	public bool RotateOnDirChange;
	public int direction;
	public bool inFocus;
	public virtual void Start () {
		this.inFocus = false;
		this.CurrentState = "A";
		this.CheckTimerOffset = 0;
		Quaternion rot = this.transform.rotation;
		rot.y = 0f;
		this.transform.rotation = rot;
		this.direction = 1;
		Vector3 pos = this.transform.position;
		pos.y = pos.y - 0.3f;
		this.transform.position = pos;
		// The body and both waypoints are lowered by the same 0.3, so the path keeps its place
		// relative to the body.
		this.PositionA.y = this.PositionA.y - 0.3f;
		this.PositionB.y = this.PositionB.y - 0.3f;
	}
	// Update is called once per frame
	public virtual void Update () {
		if(this.inFocus == true)
		{		
			if(((WalkingFlameSkeletonScript) this.gameObject.GetComponent(typeof(WalkingFlameSkeletonScript))).mode == "walking") 
			{		
				if(this.CurrentState == "A") 
				{
					this.transform.LookAt(this.PositionB);
				}
				else 
				{
					this.transform.LookAt(this.PositionA);
				}
				
				// The move comes after LookAt and before RotateObject, so each step follows the
				// direction to the target even though RotateObject then rewrites the rotation.
				this.transform.Translate(Vector3.forward * this.Speed * Time.deltaTime);
				
				RotateObject();
				
				CheckForTargetReached();
				
				// A switch sets the counter to 1. It then rises by one each frame and goes back to
				// 0 once it passes 10, so about ten frames pass before another switch can happen.
				if(CheckTimerOffset > 0) CheckTimerOffset++;
				if(CheckTimerOffset > 10) CheckTimerOffset = 0;
				Vector3 pos = this.transform.position;
				pos.z = this.PositionA.z;
				this.transform.position = pos;
			}
		}
	
	}
	/// <summary>
	/// With RotateOnDirChange set, it writes the raw quaternion y component, not an Euler angle, as
	/// 0 in state A or 180 in state B, and sets direction to 2 or 1. Otherwise it clears the x, y
	/// and z components one write at a time.
	/// </summary>
	public virtual void RotateObject () {
		if(this.RotateOnDirChange)
		{
			if(this.CurrentState == "A"){
				Quaternion rotA = this.transform.rotation;
				rotA.y = 0f;
				this.transform.rotation = rotA;
				this.direction = 2;
			}
			else 
			{
				Quaternion rotB = this.transform.rotation;
				rotB.y = 180f;
				this.transform.rotation = rotB;
				this.direction = 1;
			}
		}
		else 
		{
			Quaternion rot = this.transform.rotation;
			rot.x = 0f;
			this.transform.rotation = rot;
			rot = this.transform.rotation;
			rot.y = 0f;
			this.transform.rotation = rot;
			rot = this.transform.rotation;
			rot.z = 0f;
			this.transform.rotation = rot;
		}
	}
	public virtual void CheckForTargetReached () {
		if(this.CurrentState == "A")
		{
			// Compares signed positions, so only the target itself, not a point mirrored across an
			// axis, counts as reached.
			if(Mathf.Abs(this.PositionB.x - this.transform.position.x) > 0.1f || Mathf.Abs(this.PositionB.y - this.transform.position.y) > 0.1f) 
			{
				return;	
			}
		}
		else if(this.CurrentState == "B")
		{
			if(Mathf.Abs(this.PositionA.x - this.transform.position.x) > 0.1f) 
			{
				return;	
			}
			if(Mathf.Abs(this.PositionA.y - this.transform.position.y) > 0.1f) 
			{
				return;	
			}
		}
		else
		{
			return;
		}
		// The switch also moves the body 1.4 units along x, left on reaching B and right on
		// reaching A, then turns it at once.
		if(CheckTimerOffset == 0)
		{
			if(this.CurrentState == "A") 
			{
				this.CurrentState = "B";
				Vector3 posB = this.transform.position;
				posB.x = posB.x - 1.4f;
				this.transform.position = posB;
				this.RotateObject();
			}
			else 
			{
				this.CurrentState = "A";
				Vector3 posA = this.transform.position;
				posA.x = posA.x + 1.4f;
				this.transform.position = posA;
				this.RotateObject();
			}
			CheckTimerOffset++;
		}		
	}
	public virtual void OnTriggerEnter (Collider other) {
		if(other.tag == "FocusPlane") 
		{
			this.inFocus = true;
		}
	}
	public virtual void OnTriggerExit (Collider other) {
		if(other.tag == "FocusPlane") 
		{
			this.inFocus = false;
		}
	}
	public virtual void Main () {
		
	}
}
