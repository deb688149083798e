/*
 * Runs a timed intro: after three seconds it creates and initializes the InControlMapper, then
 * loads the StatueRoom level either 41 seconds later or as soon as A or B is pressed.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class AnimationGameStartScript : MonoBehaviour
{
	public InControlMapper inControlMapper;

	public bool didControllerMapperStartComplete;

	public virtual IEnumerator Start()
	{
		didControllerMapperStartComplete = false;
		yield return new WaitForSeconds(3f);
		inControlMapper = new InControlMapper();
		InControlMapper.Init();
		// Update reads buttons only once this is set, so no input is polled before Init has run.
		didControllerMapperStartComplete = true;
		yield return new WaitForSeconds(41f);
		Application.LoadLevel("StatueRoom");
	}

	public virtual void Update()
	{
		if (didControllerMapperStartComplete)
		{
			ScanForUserInput();
		}
	}

	public virtual void ScanForUserInput()
	{
		if (InControlMapper.GetButtonDown("A") || InControlMapper.GetButtonDown("B"))
		{
			Application.LoadLevel("StatueRoom");
		}
	}

	public virtual void Main()
	{
	}
}
