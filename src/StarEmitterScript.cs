/*
 * Spawns credit stars on a timer once StartEmitter is called. FixedUpdate counts steps and calls
 * UpdateEmitter on every tenth one, which instantiates startObj at xOffset, yOffset and this
 * object's z. The setters change that position and the death limit passed on to each star.
 */
using System;
using UnityEngine;

[Serializable]
public class StarEmitterScript : MonoBehaviour
{
	public GameObject startObj;
	public int i;
	public bool allowUpdate;
	public int allowNextCounter;
	public int yOffset;
	public int xOffset;
	public int starDeathYMax;
	public int starX;

	public virtual void Start()
	{
		allowUpdate = false;
		allowNextCounter = 0;
		starDeathYMax = 0;
		if (SceneIDScript.GetSceneFileName() == "BadEnding")
		{
			// Stars start at y 1 in the BadEnding scene and at y 172 elsewhere, until SetY
			// overrides it.
			yOffset = 1;
		}
		else
		{
			yOffset = 172;
		}
	}

	public virtual void StartEmitter()
	{
		allowUpdate = true;
	}

	public virtual void FixedUpdate()
	{
		if (allowUpdate)
		{
			allowNextCounter++;
			// The counter reaches 10 before firing and then resets to 0, so one star is spawned
			// per ten fixed steps.
			if (allowNextCounter > 9)
			{
				allowNextCounter = 0;
				UpdateEmitter();
			}
		}
	}

	public virtual void SetAllowEmitStatus(bool tmp)
	{
		allowUpdate = tmp;
	}

	public virtual void UpdateEmitter()
	{
		// Calling UpdateEmitter directly also turns timed emission back on.
		allowUpdate = true;
		UnityEngine.GameObject go;
		go = null;
		if (allowUpdate)
		{
			go = (GameObject)UnityEngine.Object.Instantiate(startObj, new Vector3(xOffset, yOffset, ((UnityEngine.Component)this).transform.position.z), Quaternion.identity);
			if (starDeathYMax != 0)
			{
				((EndingCreditStarScript)go.GetComponentInChildren<EndingCreditStarScript>()).SetStarDeathYMax(starDeathYMax);
				((EndingCreditStarScript)go.GetComponentInChildren<EndingCreditStarScript>()).SetStarXCord(starX);
			}
		}
	}

	public virtual void SetX(int tmp)
	{
		xOffset = tmp;
	}

	public virtual void SetY(int tmp)
	{
		yOffset = tmp;
	}

	public virtual void SetStarDeathYMax(int tmp)
	{
		starDeathYMax = tmp;
	}

	public virtual void SetStarXCord(int tmp)
	{
		starX = tmp;
	}

	public virtual void Main()
	{
	}
}
