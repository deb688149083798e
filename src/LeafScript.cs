/*
 * Moves one leaf: each physics step it drifts by windXOffset and falls 0.035, and when a floor is
 * set it lands there, slides to a stop and fades out. SetWind, SetFloor and SetDestroyTimer set
 * its parameters, and StartLeaf destroys the leaf after destroyTimer seconds unless the fade
 * finishes first.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LeafScript : MonoBehaviour
{
	public virtual IEnumerator StartLeaf(bool tmp)
	{
		decayFloorSpeed = 0;
		fadeOutInProgress = false;
		yield return new WaitForSeconds(destroyTimer);
		Destroy(gameObject);
	}
	
	public virtual void FixedUpdate()
	{
		transform.position = new Vector3((transform.position.x + windXOffset), transform.position.y, transform.position.z);
		// A floorY of exactly 0 means no floor, so the leaf keeps falling until destroyed.
		if (floorY != 0)
		{
			if (!(transform.position.y <= floorY) == true)
			{
				transform.position = new Vector3(transform.position.x, (transform.position.y - 0.035f), transform.position.z);
			}
			else
			{
				// A decayFloorSpeed of 0 marks the first landed step: a random speed in [-0.02,
				// -0.002] replaces the wind and 0.0001 is added back each step, so -0.01 reaches 0
				// after about 100 steps.
				if (decayFloorSpeed == 0)
				{
					decayFloorSpeed = UnityEngine.Random.Range(-0.02f, -0.002f);
					windXOffset = decayFloorSpeed;
				}
				if (!(windXOffset >= 0) == true)
				{
					windXOffset += 0.0001f;
				}
				else
				{
					anim.Stop();
					// Keeps later steps from starting a second fade.
					if (fadeOutInProgress == false)
					{
						fadeOutInProgress = true;
						StartCoroutine(FadeOutLeaf());
					}
				}
			}
		}
		else
		{
			transform.position = new Vector3(transform.position.x, (transform.position.y - 0.035f), transform.position.z);
		}
	}
	
	public virtual void SetWind(float tmp)
	{
		windXOffset = tmp;
	}
	
	public virtual void SetFloor(float tmp)
	{
		floorY = tmp;
	}
	
	public virtual void SetDestroyTimer(float tmp)
	{
		destroyTimer = tmp;
	}
	
	/// <summary>
	/// After 1.5 s, lowers all four colour channels together from 1 by 0.1 every 0.25 s, about ten
	/// steps or 2.5 s, then destroys the leaf.
	/// </summary>
	public virtual IEnumerator FadeOutLeaf()
	{
		var i = default(float);
		yield return new WaitForSeconds(1.5f);
		i = 1f;
		while (i >= 0)
		{
			var _r = i;
			var tmpColor = ((tk2dBaseSprite) GetComponentInChildren(typeof(tk2dSprite))).color;
			tmpColor.r = _r;
			((tk2dBaseSprite) GetComponentInChildren(typeof(tk2dSprite))).color = tmpColor;
			var _g = i;
			tmpColor = ((tk2dBaseSprite) GetComponentInChildren(typeof(tk2dSprite))).color;
			tmpColor.g = _g;
			((tk2dBaseSprite) GetComponentInChildren(typeof(tk2dSprite))).color = tmpColor;
			var _b = i;
			tmpColor = ((tk2dBaseSprite) GetComponentInChildren(typeof(tk2dSprite))).color;
			tmpColor.b = _b;
			((tk2dBaseSprite) GetComponentInChildren(typeof(tk2dSprite))).color = tmpColor;
			var _a = i;
			tmpColor = ((tk2dBaseSprite) GetComponentInChildren(typeof(tk2dSprite))).color;
			tmpColor.a = _a;
			((tk2dBaseSprite) GetComponentInChildren(typeof(tk2dSprite))).color = tmpColor;
			yield return new WaitForSeconds(0.25f);
			i -= 0.1f;
		}
		Destroy(gameObject);
	}

	public virtual void Main()
	{
		anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
	}

	public float windXOffset;

	public float floorY;

	public float destroyTimer;

	public float decayFloorSpeed;

	public tk2dSpriteAnimator anim;

	public bool fadeOutInProgress;
}
