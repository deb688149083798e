/*
 * A text label that moves with the helper bird and briefly shows how many elixirs remain. Every
 * frame the bird sends UpdateLocationX and UpdateLocationY, which put the label at the bird's x
 * and 3 units below it. ShowPotionRemain sets the text and clears it after 4 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class HelperBirdPotionRemainInfoScript : MonoBehaviour
{
	public Transform parentBirdObj;
	public bool okToUpdate;

	// Start() is called once at the start
	public virtual IEnumerator Start()
	{
		okToUpdate = false;
		yield return new WaitForSeconds(5);
		okToUpdate = true;
	}

	// Update() is called every frame
	public virtual void Update()
	{
	}

	public virtual void GetParentBirdLocation()
	{
	}

	public virtual IEnumerator ShowPotionRemain(int potionCount)
	{
		Debug.Log($"----- RemainInfoScript : ShowPotionRemain() {potionCount}");
		// Zero or negative counts show "No elixirs left", 1 uses the singular form, and anything
		// higher uses the plural.
		if (potionCount <= 0) ((TextMesh) GetComponent(typeof(TextMesh))).text = "No elixirs left";
		if (potionCount == 1) ((TextMesh) GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(potionCount.ToString(),"  elixir left");
		if (potionCount > 1) ((TextMesh) GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(potionCount.ToString(),"  elixirs left");
		// The wait uses scaled time; the bird sends this message only after restoring timeScale to
		// 1.
		yield return new WaitForSeconds(4);
		((TextMesh) GetComponent(typeof(TextMesh))).text = "";
	}

	public virtual void UpdateLocationX(float tmp)
	{
		float tmpX;
		tmpX = tmp;
		Vector3 TargetPos;
		TargetPos = transform.position;
		TargetPos.x = tmpX;
		transform.position = TargetPos;
	}

	public virtual void UpdateLocationY(float tmp)
	{
		float tmpY;
		// Subtracting 3 keeps the label below the bird.
		tmpY = tmp - 3;
		Vector3 TargetPos;
		TargetPos = transform.position;
		TargetPos.y = tmpY;
		transform.position = TargetPos;
	}

	public virtual void Main()
	{
	}
}
