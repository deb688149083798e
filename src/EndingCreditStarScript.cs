/*
 * Moves a star sprite vertically during the ending scenes and destroys it when it passes a limit.
 * Start picks a random sprite, x position and speed. Update then starts UpdateLocation every frame
 * while allowMove is true. The scene name picks the direction and limit.
 */
using UnityEngine;
using System;
using System.Collections;


public class EndingCreditStarScript : MonoBehaviour
{
	public int starType;
	public float randXCord;
	public int i;
	public float speed;
	public tk2dSprite starSprite;
	public bool allowMove;
	public int starDeathYMax;
	public int starX;
	public virtual void Start()
	{
		this.allowMove = false;
		// The integer Range leaves out its maximum, so the sprite id is 56 to 59.
		this.starType = UnityEngine.Random.Range(56, 60);
		// Both bounds are ints, so x is a whole number from starX - 13 to starX + 27. SetStarXCord
		// only has an effect if it is called before Start.
		this.randXCord = UnityEngine.Random.Range(-13 + this.starX, 28 + this.starX);
		this.speed = UnityEngine.Random.Range(0.01f, 0.08f);
		float value = this.randXCord;
		Vector3 position = this.transform.position;
		float num = value;
		position.x = num;
		this.transform.position = position;
		this.starSprite = (tk2dSprite)this.GetComponent(typeof(tk2dSprite));
		this.starSprite.SetSprite(this.starType);
		this.allowMove = true;
	}

	public virtual void StopMoving()
	{
		this.allowMove = false;
	}

	public virtual void Update()
	{
		if (this.allowMove)
		{
			// Each coroutine moves the star once after a 0.04 s delay. StopMoving stops new moves,
			// but coroutines already started still apply theirs.
			this.StartCoroutine(this.UpdateLocation());
		}
	}

	public virtual IEnumerator UpdateLocation()
	{
		yield return new UnityEngine.WaitForSeconds(0.04f);
		if (SceneIDScript.GetSceneFileName() == "BadEnding")
		{
			float num1 = this.transform.position.y + this.speed;
			Vector3 position = this.transform.position;
			float num = num1;
			position.y = num;
			this.transform.position = position;
			if (this.transform.position.y > 50)
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
		if (SceneIDScript.GetSceneFileName() == "EndingScene1")
		{
			// A starDeathYMax of 0 means the star falls until y < 136. Any other value makes it
			// rise until y passes that value.
			if (this.starDeathYMax == 0)
			{
				float num2 = this.transform.position.y - this.speed;
				Vector3 item = this.transform.position;
				float num3 = num2;
				item.y = num3;
				this.transform.position = item;
				if (this.transform.position.y < 136)
				{
					UnityEngine.Object.Destroy(this.gameObject);
				}
			}
			else
			{
				float num4 = this.transform.position.y + this.speed;
				Vector3 value = this.transform.position;
				float num5 = num4;
				value.y = num5;
				this.transform.position = value;
				if (this.transform.position.y > this.starDeathYMax)
				{
					UnityEngine.Object.Destroy(this.gameObject);
				}
			}
		}
	}

	public virtual void SetStarDeathYMax(int tmp)
	{
		this.starDeathYMax = tmp;
	}

	public virtual void SetStarXCord(int tmp)
	{
		this.starX = tmp;
	}

	public virtual void Main()
	{
	}
}
