/*
 * Moves a small plane that drifts slowly right while bobbing between its starting height and
 * height units above it, trailing smoke. StartSeq must run first: it records the start position,
 * launches the smoke loop and, after about 0.2 seconds, sets speed and height and turns on
 * allowUpdate. From then on, Update calls MovePlane every frame, and MovePlane writes the whole
 * position each call, pinning z to 0.
 */
using System.Collections;
using UnityEngine;

/*************************************************************************************

	Small plane animation script. Resourse saver. 

 *************************************************************************************/
[System.Serializable]
public class SmallPlaneScript : MonoBehaviour
{
	public GameObject whitePoof; 
	public float amplitudeX = 0;
	public float amplitudeY = 0;
	public float omegaX = 1f;
	public float omegaY = 0;
	public float index = 0;
	public float initWait = 0;
	public float x = 0;
	public float y = 0; 
	public float height = 0; 
	public bool okToUpdate = false; 
	public bool inFocus = false;
	public float originalAmplitubeY = 0; 
	public float lowestYFound = 0; 
	public bool okToCheckForBounceReset = false; 
	public int speedType = 0; 
	private float speed = 0;
	private int currDirection = 0;  // 0 = up, 1 = down. 
	private bool resetDirectionToUp = false;
	public bool allowUpdate = false; 
	
	public virtual IEnumerator StartSeq ()
	{
		// 0 = up, 1 = down. 
		currDirection = 0; 
		resetDirectionToUp = false;
		
		amplitudeX = transform.position.x;
		amplitudeY = transform.position.y;
		
		lowestYFound = 999; 
		okToCheckForBounceReset = true; 
		
		originalAmplitubeY = amplitudeY; 
		
		StartCoroutine(SmokeEffect());
		
		initWait = Random.Range(0f,3f);
		inFocus = true; 
		okToUpdate = true;
		yield return new WaitForSeconds(0.1f); 
		okToUpdate = false;
		yield return new WaitForSeconds(0.1f); 
		okToUpdate = true; 
		
		speed = 0.1f; 

		// A height of zero or below defaults to 4, so the bob spans 4 units above the starting y.
		if(height <= 0)
			height = 4;

		allowUpdate = true; 
	}
	
	public virtual IEnumerator SmokeEffect ()
	{
		
		int i = 0;
		
		GameObject go = null;

		// On a first StartSeq, speed is still 0 here, so this call leaves y in place and only
		// shifts x by 0.0025 and sets z to 0.
		MovePlane(); 

		// Spawns up to 901 dark red poofs (r 0.4, g 0, b 0), one every 2.2 seconds, each given a
		// move direction of -0.25.
		for(i = 0; i <= 900; i++)
		{
			go = (GameObject)Instantiate (whitePoof, new Vector3(transform.position.x,transform.position.y,-4), Quaternion.identity);
			go.GetComponent<WhitePoofScript>().SetMoveDir(-0.25f);
			
			// Do RED color..... 
			float newRColor;
			newRColor = 0.4f;
			Color oldColor;
			oldColor = ((tk2dSprite)go.GetComponentInChildren<tk2dSprite>()).color;
			oldColor.r = newRColor;
			((tk2dSprite)go.GetComponentInChildren<tk2dSprite>()).color = oldColor;
			
			// Do GREEN color.....
			float newGColor;
			newGColor = 0;
			Color oldColor2;
			oldColor2 = ((tk2dSprite)go.GetComponentInChildren<tk2dSprite>()).color;
			oldColor2.g = newGColor;
			((tk2dSprite)go.GetComponentInChildren<tk2dSprite>()).color = oldColor2;
			
			// Do BLUE color..... 					
			float newBColor;
			newBColor = 0;
			Color oldColor3;
			oldColor3 = ((tk2dSprite)go.GetComponentInChildren<tk2dSprite>()).color;
			oldColor3.b = newBColor;
			((tk2dSprite)go.GetComponentInChildren<tk2dSprite>()).color = oldColor3;
			
			yield return new WaitForSeconds(2.2f);
		}
	}

	public virtual void Update ()
	{
		if(allowUpdate == true)
			MovePlane(); 
	}

	public virtual void MovePlane ()
	{
		
		// Move in x direction... 
		x = transform.position.x;		
        y = transform.position.y;

		// Move Up .......
		if(currDirection == 0)
		{
			// Worked example: starting at y = 2 with height 4 and speed 0.1, y rises 0.02 a frame
			// until it reaches 6, then falls 0.02 a frame back to 2, about 200 frames each way.
			if(y >= (amplitudeY + height))
				currDirection = 1;
			else
				y += (speed/5f); 
		} 
		
		// This check comes after the up branch, so the frame that flips the direction to down
		// already moves down; a flip back to up waits a frame.
		if(currDirection == 1)
		{
			if(y <= amplitudeY)
			{
				currDirection = 0;  
				resetDirectionToUp = true; 
			}
			else
				y-=(speed/5f); 
		} 
		
		// This runs every frame, so a new coroutine starts each time; while resetDirectionToUp is
		// set, each one waits 2 seconds and then clears it.
		StartCoroutine(CheckForReset()); 
		
		// SUPER SLOW
		x+= 0.0025f; 
		
		// Position is copied, edited and written back because transform.position returns a Vector3
		// copy.
		Vector3 themoves = transform.position; 
		themoves.x = x; 
		transform.position = themoves; 
		
		themoves.y = y; 
		transform.position = themoves; 
		
		themoves.z = 0; 
		transform.position = themoves; 
	}

	public virtual IEnumerator CheckForReset ()
	{
		if(resetDirectionToUp)
		{
			yield return new WaitForSeconds(2); 
			resetDirectionToUp = false; 
		}
	}

	public SmallPlaneScript ()
	{
		omegaX = 1f;
	}

	/// <summary>
	/// The y set here is replaced from the transform on the next MovePlane call; okToUpdate turns
	/// on after 1 second and okToCheckForBounceReset after 0.5 more.
	/// </summary>
	public virtual IEnumerator QuickPause ()
	{
		y = lowestYFound; 
		yield return new WaitForSeconds(1f); 
		
		okToUpdate = true; 
		yield return new WaitForSeconds(0.5f); 
		okToCheckForBounceReset = true; 
	}

	public virtual void Main () {}
}
