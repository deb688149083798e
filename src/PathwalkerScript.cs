/// <summary>
/// Moves an object a fixed step each frame along one of four directions and turns it when it enters
/// tagged trigger colliders. Update calls updateLocation while the object is inside a focus plane,
/// movement is allowed, time scale is above 0.1 and no camera move is running. It also calls
/// updateLocation unconditionally for the first 71 frames. OnTriggerEnter sets inFocus and, for a
/// direction-changer tag, may wait a delay, sets currDirection and calls CorrectLockPositionOnTurn
/// to snap onto the changer and rotate the first child. TempFreeze pauses movement for 0.3 seconds.
/// </summary>
[System.Serializable]
public class PathwalkerScript : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Direction code: 1 is up (+y), 2 right (+x), 3 down (-y), 4 left (-x); any other value makes
	/// updateLocation do nothing.
	/// </summary>
	public int currDirection;
	public int startingDirection;
	public float speed;
	public bool rotateOnTurn;
	public bool allowMovement;
	public bool allowTurnCorrection;
	public bool allowColliderTimeCorrection;
	/// <summary>
	/// Seconds OnTriggerEnter waits before turning, used only when allowColliderTimeCorrection is
	/// set.
	/// </summary>
	public float ColliderTimerCorrectionDelay;
	public bool inFocus;
	/// <summary>
	/// Frames counted by Update since Start; forced movement steps happen while it is at most 70.
	/// </summary>
	public int preStartCounter;
	public virtual void  Start (  )
	{
		// A zero or negative direction defaults to right, then a startingDirection of 3 overrides
		// it to down; other startingDirection values are ignored.
		if (currDirection <= 0)
			currDirection = 2;
		if (startingDirection == 3)
			currDirection = 3;
		allowMovement = true;
		inFocus = false;
		preStartCounter = 0;
	}

	public virtual void  Update (  )
	{
		if (inFocus && allowMovement && !(UnityEngine.Time.timeScale <= 0.1f) && !PlayerScript._CameraMoveInProgress)		
        {
			updateLocation (  );
		}		
        
		// Independent of the block above, so during the first 71 frames (counter 0 to 70) an
		// object already in focus moves twice per frame.
		if (preStartCounter <= 70) {
			preStartCounter++;
			updateLocation (  );
		}
	}

	public virtual System.Collections.IEnumerator TempFreeze (  )
	{
		allowMovement = false;
		// WaitForSeconds uses scaled time, so the freeze lasts longer when timeScale is below 1.
		yield return new UnityEngine.WaitForSeconds(0.3f);
		allowMovement = true;
	}

	public virtual UnityEngine.Vector3 GetPosition (  )
	{
		return this.transform.position;
	}

	public virtual void  updateLocation (  )
	{
		// Speed is added per frame without deltaTime, so speed 0.1 at 60 frames per second covers
		// 6 units a second, and less at lower frame rates.
		if (currDirection == 1) {
			UnityEngine.Vector3 position = transform.position;
			position.y += speed;
			transform.position = position;
		}
		if (currDirection == 2) {
			UnityEngine.Vector3 position = transform.position;
			position.x += speed;
			transform.position = position;
		}
		if (currDirection == 3) {
			UnityEngine.Vector3 position = transform.position;
			position.y -= speed;
			transform.position = position;
		}
		if (currDirection == 4) {
			UnityEngine.Vector3 position = transform.position;
			position.x -= speed;
			transform.position = position;
		}
	}

	public virtual void  CorrectLockPositionOnTurn ( UnityEngine.Vector3 targetPos )
	{
		// Both axes are snapped to the changer's position so the object sits exactly on the turn
		// point before heading off.
		UnityEngine.Vector3 lockedX = transform.position;
		lockedX.x = targetPos.x;
		transform.position = lockedX;
		
		UnityEngine.Vector3 lockedY = transform.position;
		lockedY.y = targetPos.y;
		transform.position = lockedY;
		
		// Child 0 is turned to z 0 (right), 90 (up), 180 (left) or 270 (down); with
		// allowTurnCorrection the object also jumps 1.25 units forward, so turning up at (5,2)
		// ends at (5,3.25).
		if (rotateOnTurn) {
			if (currDirection == 2) {
				UnityEngine.Vector3 angles = gameObject.transform.GetChild(0).transform.localEulerAngles;
				angles.z = 0;
				gameObject.transform.GetChild(0).transform.localEulerAngles = angles;
				
				if (allowTurnCorrection) {
					UnityEngine.Vector3 position = transform.position;
					position.x += 1.25f;
					transform.position = position;
				}
			}
			if (currDirection == 4) {
				UnityEngine.Vector3 angles = gameObject.transform.GetChild(0).transform.localEulerAngles;
				angles.z = 180;
				gameObject.transform.GetChild(0).transform.localEulerAngles = angles;
				
				if (allowTurnCorrection) {
					UnityEngine.Vector3 position = transform.position;
					position.x -= 1.25f;
					transform.position = position;
				}
			}
			if (currDirection == 1) {
				UnityEngine.Vector3 angles = gameObject.transform.GetChild(0).transform.localEulerAngles;
				angles.z = 90;
				gameObject.transform.GetChild(0).transform.localEulerAngles = angles;
				
				if (allowTurnCorrection) {
					UnityEngine.Vector3 position = transform.position;
					position.y += 1.25f;
					transform.position = position;
				}
			}
			if (currDirection == 3) {
				UnityEngine.Vector3 angles = gameObject.transform.GetChild(0).transform.localEulerAngles;
				angles.z = 270;
				gameObject.transform.GetChild(0).transform.localEulerAngles = angles;
				
				if (allowTurnCorrection) {
					UnityEngine.Vector3 position = transform.position;
					position.y -= 1.25f;
					transform.position = position;
				}
			}
		}
	}

	/// <summary>
	/// Returning IEnumerator lets Unity run this as a coroutine, so the optional delay postpones
	/// the direction change and snap.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter ( UnityEngine.Collider other )
	{
		if (other.tag == "FocusPlane")
			inFocus = true;
		if (other.tag == "EnemyDirectionChangerUpPrefab") {
			if (allowColliderTimeCorrection)
				yield return new UnityEngine.WaitForSeconds(ColliderTimerCorrectionDelay);
			currDirection = 1;
			CorrectLockPositionOnTurn (other.transform.position);
		}
		if (other.tag == "EnemyDirectionChangerRightPrefab") {
			if (allowColliderTimeCorrection)
				yield return new UnityEngine.WaitForSeconds(ColliderTimerCorrectionDelay);
			currDirection = 2;
			CorrectLockPositionOnTurn (other.transform.position);
		}
		if (other.tag == "EnemyDirectionChangerDownPrefab") {
			if (allowColliderTimeCorrection)
				yield return new UnityEngine.WaitForSeconds(ColliderTimerCorrectionDelay);
			currDirection = 3;
			CorrectLockPositionOnTurn (other.transform.position);
		}
		if (other.tag == "EnemyDirectionChangerLeftPrefab") {
			if (allowColliderTimeCorrection)
				yield return new UnityEngine.WaitForSeconds(ColliderTimerCorrectionDelay);
			currDirection = 4;
			CorrectLockPositionOnTurn (other.transform.position);
		}
	}

	public virtual void  OnTriggerExit ( UnityEngine.Collider other )
	{
		// Leaving the focus plane stops normal movement, but the first-71-frame steps still run.
		if (other.tag == "FocusPlane")
			inFocus = false;
	}

	public virtual void  Main (  )
	{
	}

}
