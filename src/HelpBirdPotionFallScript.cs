/*
 * Moves this object each frame toward a point 2 units above the player controller, using unscaled
 * time so it keeps going when the time scale is changed. Once SetUpgradeReceivedAnim sets
 * isReceivingUpgradeAnim, homing stops, RiseUpAnim starts a single time, and the object is
 * destroyed 3 s later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HelpBirdPotionFallScript : MonoBehaviour
{

	public Vector3 TargetPos;

	public float speed;

	public float index;

	public bool isReceivingUpgradeAnim;

	public bool risingAnimInProgress;

	public virtual void Start()
	{
		TargetPos = GameObject.FindGameObjectWithTag("PlayerController").transform.localPosition;
		TargetPos.y = TargetPos.y + 2;
		risingAnimInProgress = false;
	}

	public virtual IEnumerator SetUpgradeReceivedAnim(int animType)
	{
		isReceivingUpgradeAnim = true;
		yield return new WaitForSeconds(3f);
		UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual void Update()
	{
		index += Time.unscaledDeltaTime;
		// Reset to 3 every frame, so any value set from outside is replaced.
		speed = 3;
		if (!isReceivingUpgradeAnim)
		{
			// LookAt only aims the forward step; the quaternion's x, y and z parts are then zeroed
			// one by one.
			transform.LookAt(new Vector3(TargetPos.x, TargetPos.y, 0));
			transform.Translate(Vector3.forward * speed * Time.unscaledDeltaTime);
			Quaternion rotationX = transform.localRotation;
			rotationX.x = 0;
			transform.localRotation = rotationX;
			Quaternion rotationY = transform.localRotation;
			rotationY.y = 0;
			transform.localRotation = rotationY;
			Quaternion rotationZ = transform.localRotation;
			rotationZ.z = 0;
			transform.localRotation = rotationZ;
		}
		else if (!risingAnimInProgress)
		{
			risingAnimInProgress = true;
			StartCoroutine(RiseUpAnim());
		}
	}

	public virtual IEnumerator RiseUpAnim()
	{
		int i;
		i = 0;
		// 41 steps of 0.05 units lift about 2 units over roughly 2 s, which is before the 3 s
		// destroy.
		while (i <= 40)
		{
			Vector3 position = transform.position;
			position.y = transform.position.y + 0.05f;
			transform.position = position;
			yield return new WaitForSeconds(0.05f);
			i++;
		}
	}

	public virtual void Main()
	{
	}
}
