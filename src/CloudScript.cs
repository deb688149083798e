using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A small yellow background cloud (tag BKGYellowSmallCloudsPrefab). When the sun god turns the
/// land to stone in the bad ending (LargeKScript), every cloud still in the sky is turned to stone
/// too: its colour fades to grey stone over one second.
/// </summary>
[Serializable]
public class CloudScript : MonoBehaviour
{
	public Color stoneColor = new Color(0.55f, 0.55f, 0.55f, 1f);

	public bool isStone;

	public virtual IEnumerator TurnToStone()
	{
		if (isStone)
		{
			yield break;
		}
		isStone = true;
		tk2dBaseSprite sprite = (tk2dBaseSprite)GetComponent(typeof(tk2dBaseSprite));
		Renderer cloudRenderer = GetComponent<Renderer>();
		Color startColor = Color.white;
		if (sprite != null)
		{
			startColor = sprite.color;
		}
		else if (cloudRenderer != null)
		{
			startColor = cloudRenderer.material.color;
		}
		// The cloud keeps its own transparency while it greys.
		Color endColor = stoneColor;
		endColor.a = startColor.a;
		for (int i = 1; i <= 20; i++)
		{
			Color color = Color.Lerp(startColor, endColor, i / 20f);
			if (sprite != null)
			{
				sprite.color = color;
			}
			else if (cloudRenderer != null)
			{
				cloudRenderer.material.color = color;
			}
			yield return new WaitForSeconds(0.05f);
		}
	}

	public virtual void Main()
	{
	}
}
