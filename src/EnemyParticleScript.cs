/*
 * Moves a spawned effect or projectile along a hand-stepped arc: each frame it rises by Yoffset,
 * which drops by 0.004 per frame, and drifts by Xoffset, which grows in its travel direction.
 * Senders configure it through messages; SetDirection must come after SetXoffset because it
 * negates the stored offset for direction 1 and switches both motions on.
 */
using UnityEngine;
using System.Collections;

public class EnemyParticleScript : MonoBehaviour 
{
	public	 int Xdirection;
	public   float Xoffset;
	public	 float Yoffset;
	public	 bool Gravity;
	public	 bool AllowXoffsetUpdate;
	public	 tk2dSprite objTexture;

	public void SetGravity(bool tmp)
	{
		Gravity = tmp;
	}
	
	public void SetXoffsetUpdate(bool tmp)
	{
		AllowXoffsetUpdate = tmp;
	}
	public void SetTexture(int textureNumber)
	{
		objTexture.SetSprite(textureNumber);
	}
	
	public void SetDirection(int dir)
	{
		Gravity = true;
		AllowXoffsetUpdate = true;
		if (dir==1)
		{
			Xoffset *=-1;
			int newXtmp = 180;
			Quaternion newRtmp =transform.rotation;
        	newRtmp.y = newXtmp;
            transform.rotation = newRtmp;

		}
		else
		{
			int newYtmp = 0;
			Quaternion newRtmp2 =transform.rotation;
        	newRtmp2.y = newYtmp;
            transform.rotation = newRtmp2;
		}
		Xdirection = dir;
	}
	
	
	public IEnumerator SetShotType(int tmpType)
	{
		// Type 44 switches to sprite 45 after one second; other types do nothing.
		if(tmpType==44)
		{
		yield return new WaitForSeconds(1);
		objTexture.SetSprite(45);
		}
	}
	
	public void SetXoffset(float tmpXoffset)
	{
		Xoffset = tmpXoffset;
	}

	public void SetYoffset(float tmpYoffset)
	{
		Yoffset = tmpYoffset;
	}
	
	public void Update () 
	{
		// Motion pauses when the time scale is 0.1 or lower or during a player camera move.
		if ((Time.timeScale>0.1f) && !PlayerScript._PlayerCameraMoveInProgress)
		{
		if (Gravity)
			{
				// Steps are per frame, not scaled by deltaTime: a Yoffset of 0.2 rises for about
				// 50 frames before turning into a fall.
				float newY = transform.position.y + Yoffset;
				Vector3 newPosition = transform.position;
				newPosition.y = newY;
				transform.position = newPosition;
				Yoffset -=0.004f;
			}
			if (AllowXoffsetUpdate)
			{
				if (Xdirection==1)
					Xoffset -= 0.0001f;
				else
					Xoffset += 0.0001f;
				float newX = transform.position.x + Xoffset;
      			Vector3 newPos = transform.position;
      			newPos.x = newX ;
      			transform.position = newPos;
			}
		}
	
	}
}
