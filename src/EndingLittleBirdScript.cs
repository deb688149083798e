/*
 * Flies a bird in a straight diagonal line once StartBird is called. The flight is 501 steps, 0.05
 * s apart, about 25 s in all. Each step adds fixed random x and y offsets chosen by birdType.
 */
using UnityEngine;
using System;
using System.Collections;


public class EndingLittleBirdScript : MonoBehaviour
{
	public int birdType;
	/// <summary>
	/// Set birdType before this call, because FlyingAnim reads it before its first yield.
	/// </summary>
	public virtual void StartBird()
	{
		this.StartCoroutine(this.FlyingAnim());
	}

	public virtual void SetBirdType(int tmp)
	{
		this.birdType = tmp;
	}

	public virtual void SetZCord(float tmp)
	{
		float value = tmp;
		Vector3 position = this.transform.position;
		float num = value;
		position.z = num;
		this.transform.position = position;
	}

	public virtual IEnumerator FlyingAnim()
	{
		int i;
		float xOffset = 0;
		float yOffset = 0;
		// Any birdType other than 0 or 1 leaves both offsets at 0, so the bird stays still.
		if (this.birdType == 0)
		{
			xOffset = UnityEngine.Random.Range(0.2f, 0.6f);
			yOffset = UnityEngine.Random.Range(0.2f, 0.6f);
		}
		if (this.birdType == 1)
		{
			xOffset = UnityEngine.Random.Range(0.08f, 0.16f);
			yOffset = UnityEngine.Random.Range(0.08f, 0.16f);
			// Type 1 is set to a scale of (-5, 6); the negative x mirrors the sprite.
			int value = -5;
			Vector3 localScale = this.transform.localScale;
			int num = value;
			localScale.x = num;
			this.transform.localScale = localScale;
			int value1 = 6;
			Vector3 localScale1 = this.transform.localScale;
			int num1 = value1;
			localScale1.y = num1;
			this.transform.localScale = localScale1;
		}
		for (i = 0; i <= 500; i++)
		{
			float num2 = this.transform.position.x + xOffset;
			Vector3 position = this.transform.position;
			float num3 = num2;
			position.x = num3;
			this.transform.position = position;
			float num4 = this.transform.position.y + yOffset;
			Vector3 value2 = this.transform.position;
			float num5 = num4;
			value2.y = num5;
			this.transform.position = value2;
			yield return new UnityEngine.WaitForSeconds(0.05f);
		}
	}

	public virtual void Main()
	{
	}
}
