/*
 * Animates an unlock sprite: StartObj records the start, creates an empty target object and runs
 * MoveUp, which lifts the sprite and then starts MoveToTarget. While moveToTarget is set, Update
 * slides the sprite toward the target at speed units per second; MoveToTarget then stretches it
 * sideways, flattens it and destroys it. SetTargetDoorPos must supply targetPos before MoveUp
 * finishes, since the target is read only then; SetColor tints the sprite.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KeyUnlockSpriteScript : MonoBehaviour {
	[HideInInspector]
	public int Direction;
	[HideInInspector]
	public Vector3 origPos;
	[HideInInspector]
	public Vector3 targetPos;
	public float speed;
	[HideInInspector]
	public bool moveToTarget;
	[HideInInspector]
	public GameObject tmpTargetTransform;
	[HideInInspector]
	public bool didReachTarget;
    public KeyUnlockSpriteScript() {
        return;
    }
    public virtual void  StartObj () {
		didReachTarget = false;

		origPos = gameObject.transform.position;
		moveToTarget = false;
		// Empty GameObject whose position is the goal Update moves toward; it is placed only when
		// MoveUp ends.
		tmpTargetTransform = new GameObject();
		// Speed is in world units per second, because Update scales it by Time.deltaTime.
		speed = 32;

		Direction = PlayerScript._PlayerDirection;
		StartCoroutine(MoveUp());
	}
	
    public virtual void  Update () {
		if (moveToTarget) {
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, tmpTargetTransform.transform.position, speed * Time.deltaTime);			
		}
	}
	
    public virtual IEnumerator  MoveUp () {
		int i = 0;
		// Three passes (i = 0, 1, 2) of 0.1 each raise the sprite 0.3 units over about 0.09
		// seconds.
		while (i <= 2) {
			Vector3 raisedPosition = gameObject.transform.position;
			raisedPosition.y = gameObject.transform.position.y + 0.10000000f;
			gameObject.transform.position = raisedPosition;
			yield return new WaitForSeconds(0.03000000f);
			i++;
		}
		// Copies targetPos here, so a door position set after this point has no effect.
		tmpTargetTransform.transform.position = targetPos;
		StartCoroutine(MoveToTarget());
	}
	
    public virtual IEnumerator  MoveToTarget () {
		int i = 0;
		moveToTarget = true;
		MainGameScript.QueSound("enemydeath");
		// The sprite keeps sliding during this 0.4-second wait and the widening below, since
		// Update moves it every frame while moveToTarget is true.
		yield return new WaitForSeconds(0.40000001f);
		i = 0;
		// Seven passes add 0.75 each, so x scale grows by 5.25; from 1 it reaches 6.25.
		while (i <= 6) {
			Vector3 widenedScale = gameObject.transform.localScale;
			widenedScale.x = gameObject.transform.localScale.x + 0.75000000f;
			gameObject.transform.localScale = widenedScale;
			yield return new WaitForSeconds(0.03000000f);
			i++;
		}
		Vector3 flatScale = gameObject.transform.localScale;
		flatScale.x = 0;
		gameObject.transform.localScale = flatScale;
		yield return new WaitForSeconds(.20000000f);
		Destroy(gameObject);
	}
	
    /// <summary>
    /// Sets the RGB of the first tk2dSprite found on this object or its children one channel at a
    /// time, keeping alpha: red (1,0,0), blue (0,0,1), green (0,1,0), purple (1,0,1); any other
    /// string leaves the color unchanged.
    /// </summary>
    public virtual void  SetColor ( string tmpClr  ) {
		Color spriteColor;
		if (tmpClr == "red") {
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.r = 1;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.g = 0;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.b = 0;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
		}
		
		if (tmpClr == "blue") {
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.r = 0;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.g = 0;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.b = 1;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
		}
		
		if (tmpClr == "green") {
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.r = 0;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.g = 1;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.b = 0;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
		}
		
		if (tmpClr == "purple") {
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.r = 1;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.g = 0;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
			spriteColor = gameObject.GetComponentInChildren<tk2dSprite>().color;
			spriteColor.b = 1;
			gameObject.GetComponentInChildren<tk2dSprite>().color = spriteColor;
		}
		
	}
	
    public virtual void  SetTargetDoorPos ( Vector3 tmpPos  ) {
		targetPos = tmpPos;
	}
	
    public virtual void  Main () {}
}
