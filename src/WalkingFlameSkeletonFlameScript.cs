/*
 * Makes a fire hazard blink on a timer and hurt the player on contact. On each physics step while
 * the FocusPlane trigger holds it and no camera move runs, FixedUpdate measures time since tt. For
 * FireType 1 it alternates VisibleTime shown with InvisibleTime hidden. Leaving the FocusPlane
 * calls ResetObj, which hides the fire and restarts the timer.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class WalkingFlameSkeletonFlameScript : MonoBehaviour {
	public bool isVisible;
	public float VisibleTime;
	public float InvisibleTime;
	public float TimeOffset;
	public int FireType;
	public bool inFocus;
	public float tt;
	public float elapsed;
	public float roundTimeLeft;
	public tk2dSpriteAnimator anim;
	public virtual void Start () {
		// Subtracting TimeOffset starts the first phase as if TimeOffset seconds had already
		// passed. With VisibleTime 2 and TimeOffset 0.5, the first hide comes 1.5 seconds after
		// Start, if the fire is in focus by then.
		this.tt = Time.time - this.TimeOffset;
		this.isVisible = true;
		this.inFocus = false;
	}
	public virtual void ResetObj () {
		this.anim.Stop();
		this.tt = Time.time - this.TimeOffset;
		this.isVisible = false;
		this.inFocus = false;
		this.GetComponent<Renderer>().enabled = false;
	}
	
	public virtual void FixedUpdate () {
		if(PlayerScript._CameraMoveInProgress) this.inFocus = false;
		if(this.inFocus == true) 
		{
			Vector3 pos = this.transform.position;
			pos.z = -1f;
			this.transform.position = pos;
			this.roundTimeLeft = Time.time - this.tt;
			//VisableFire
			if(this.roundTimeLeft >= this.VisibleTime && this.isVisible == true && this.FireType == 1)
			{
				// roundTimeLeft is reset to zero here, so the show check below passes in the same
				// step only if InvisibleTime is 0 or less.
				this.tt = Time.time;
				this.roundTimeLeft = 0;
				this.isVisible = false;
				this.GetComponent<Renderer>().enabled = false;
				this.anim.Stop();
			}
			//InvisableFire
			if(this.roundTimeLeft >= this.InvisibleTime && this.isVisible == false && this.FireType == 1)
			{
				this.tt = Time.time;
				this.roundTimeLeft = 0;
				this.anim.Play();
				this.isVisible = true;
				this.GetComponent<Renderer>().enabled = true;
				// Showing the fire turns its collider back on, which can end a running
				// BlinkCollider pause early.
				this.GetComponent<Collider>().enabled = true;
				MainGameScript.QueSound("SndFireLong");
			}
		}
	}
	/// <summary>
	/// Turns the collider off for one second after a hit, so the same contact does not deal damage
	/// again at once.
	/// </summary>
	public virtual IEnumerator BlinkCollider () {
		this.GetComponent<Collider>().enabled = false;
		yield return new WaitForSeconds(1f);
		this.GetComponent<Collider>().enabled = true;
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
		if(this.isVisible && (collision.transform.tag == "PlayerController" || collision.transform.tag == "PlayerSprite")) 
		{
			if(PlayerScript.IsPlayerWhipping() == false) 
			{
				PlayerScript.ChangePlayerHealth(1);		
				StartCoroutine(this.BlinkCollider());
			}	
		}
	}
	public virtual void OnTriggerStay (Collider other) {
		if(other.tag == "FocusPlane") 
		{
			this.inFocus = true;
		}
	}
	public virtual void OnTriggerEnter (Collider other) {
		if(this.isVisible && (other.tag == "PlayerController" || other.tag == "PlayerSprite")) 
		{
			PlayerScript.ChangePlayerHealth(1);		
			StartCoroutine(this.BlinkCollider());
		}	
	}
	public virtual void OnTriggerExit (Collider other) {
		if(other.tag == "FocusPlane") 
		{
			this.inFocus = false;
			this.ResetObj();
		}
	}
	public virtual void Main () {
		this.anim = (tk2dSpriteAnimator) this.GetComponent(typeof(tk2dSpriteAnimator));
	}
}
