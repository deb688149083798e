/*
 * A flying enemy that patrols a box, bouncing left and right and bobbing up and down until it
 * touches the player. Update moves it only while HitPlayer is false and its x is above -10. The
 * trigger that sets HitPlayer also marks the player dead, freezing the enemy where it struck.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class sopEnemyBatScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim;

	public Transform flyingEnemy;

	public string flyingEnemyType;

	public int i;

	public int XcurrDirection;

	public int YcurrDirection;

	public bool HitPlayer;

	public virtual void Start()
	{
		// Any start x of -50 or more is replaced by the patrol's right edge at height 11. Objects
		// placed further left keep their position and, being left of -10, are not moved by Update.
		if (transform.position.x >= -50f)
			transform.position = new Vector3(19.8f, 11f, -1f);
		HitPlayer = false;
		if (flyingEnemyType == "BAT" && !anim.IsPlaying("Bat")) anim.Play("Bat");
		if (flyingEnemyType == "BIRD" && !anim.IsPlaying("Bird")) anim.Play("Bird");
		XcurrDirection = 1;
		YcurrDirection = 2;
	}

	public virtual void Update()
	{
		if (!HitPlayer)
			if (!(transform.position.x <= -10f))
				UpdateFlyingEnemyMovement();
	}

	public virtual void UpdateFlyingEnemyMovement()
	{
		// Direction 1 is left; horizontal speed is 6 units per second in world space.
		if (XcurrDirection == 1)
			transform.Translate(Vector3.left * (float)6 * Time.deltaTime, Space.World);
		else
			transform.Translate(Vector3.right * (float)6 * Time.deltaTime, Space.World);
		// Passing the edge at -7.1 or 19.8 snaps x just inside, to -6.9 or 19.6, reverses
		// direction and turns the animator's transform to match.
		if (!(transform.position.x >= -7.1f))
		{
			XcurrDirection = 2;
			var
				a = -6.9f;
			float num = a;
			Vector3 vector;
			Vector3 position = vector = transform.position;
			float b;
			position.x = b = num;
			Vector3 a2;
			transform.position = a2 = position;
			var
				a3 = 180;
			Quaternion rotation = ((Component)anim).transform.rotation;
			float num3 = rotation.y = (float)a3;
			Quaternion quaternion3 = ((Component)anim).transform.rotation = rotation;
		}
		if (!(transform.position.x <= 19.8f))
		{
			XcurrDirection = 1;
			var
				a4 = 19.6f;
			float num4 = a4;
			Vector3 vector2;
			Vector3 position2 = vector2 = transform.position;
			float b2;
			position2.x = b2 = num4;
			Vector3 a5;
			transform.position = a5 = position2;
			var
				a6 = 0;
			Quaternion rotation2 = ((Component)anim).transform.rotation;
			float num6 = rotation2.y = (float)a6;
			Quaternion quaternion6 = ((Component)anim).transform.rotation = rotation2;
		}
		// Vertical motion runs at 3 units per second along the object's own axes and bounces
		// between 7.8 and 11, snapping to 8 or 10.8. Starting at 11 and heading up, it turns down
		// on the first frame.
		if (YcurrDirection == 1)
			transform.Translate(Vector3.down * (float)3 * Time.deltaTime);
		else
			transform.Translate(Vector3.up * (float)3 * Time.deltaTime);
		if (!(transform.position.y <= 11f))
		{
			YcurrDirection = 1;
			var
				a = 10.8f;
			float num = a;
			Vector3 vector;
			Vector3 position = vector = transform.position;
			float b;
			position.y = b = num;
			Vector3 a2;
			transform.position = a2 = position;
		}
		if (!(transform.position.y >= 7.8f))
		{
			YcurrDirection = 2;
			var
				a = 8f;
			float num = a;
			Vector3 vector;
			Vector3 position = vector = transform.position;
			float b;
			position.y = b = num;
			Vector3 a2;
			transform.position = a2 = position;
		}
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "sopPlayerSprite")
		{
			Debug.Log("TRIGGER : Flying Enemy hit Player : ENTER");
			sopPlayerScript.SetPlayerDeadStatus(true);
			HitPlayer = true;
		}
	}

	public virtual void Main()
	{
		anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
	}
}
