/*
 * A snake or worm enemy that turns toward the player each frame, lunges by resizing its trigger
 * box when the player touches it, and hurts the player only while isAttacking is set. Update keeps
 * currDirection current, and StartAttack reads it to choose which way a worm (SnakeType 3) spits.
 * anim must be assigned before StartAttack plays animations.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class SnakeScript : MonoBehaviour
{
	public int SnakeType;

	public bool inFocus;

	public GameObject smallItem;

	public int currDirection;

	public GameObject HitCubeParticle;

	public int health;

	public float prevXPos;

	/// <summary>
	/// Box collider sizes used in an attack: idle is 1 wide (3 for SnakeType 3), narrowing to 0.3
	/// and then to 0.15 during a lunge.
	/// </summary>
	public Vector3 snakeColliderAttackSizeStart;

	public Vector3 snakeColliderAttackSizeEnd;

	public Vector3 snakeColliderIdleSize;

	public bool isIdle;

	public bool isAttacking;

	public tk2dSpriteAnimator anim;

	public GameObject wormSpitLeftObj;

	public GameObject wormSpitRightObj;

	public virtual void Start()
	{
		snakeColliderAttackSizeStart = new Vector3(0.3f, 0.12f, 3f);
		snakeColliderAttackSizeEnd = new Vector3(0.15f, 0.12f, 3f);
		snakeColliderIdleSize = new Vector3(1f, 0.2f, 3f);
		if (SnakeType == 3)
			snakeColliderIdleSize = new Vector3(3f, 0.2f, 3f);
		inFocus = false;
		currDirection = 2;
		((BoxCollider)GetComponent(typeof(BoxCollider))).size = snakeColliderIdleSize;
		isIdle = true;
		isAttacking = false;
	}

	public virtual void Update()
	{
		prevXPos = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x;
		// If the player is strictly to the right, currDirection becomes 2, otherwise 1. For
		// example, player x 5 and snake x 3 gives 2, so a worm spits right.
		if (!(prevXPos <= transform.position.x))
		{
			int num = 0;
			Quaternion rotation = transform.rotation;
			float num3 = rotation.y = (float)num;
			Quaternion quaternion3 = transform.rotation = rotation;
			currDirection = 2;
		}
		else
		{
			int num = 180;
			Quaternion rotation = transform.rotation;
			float num3 = rotation.y = (float)num;
			Quaternion quaternion3 = transform.rotation = rotation;
			currDirection = 1;
		}
	}

	public virtual void DropLoot()
	{
		int num = new int();
		num = UnityEngine.Random.Range(0, 5);
		// Range(0, 5) yields 0 to 4, so only 3 or 4 drop the item, a 2 in 5 chance.
		if (num > 2)
			UnityEngine.Object.Instantiate(smallItem, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
	}

	/// <summary>
	/// Runs one lunge as timed steps. The collider is off for 0.075 s, then set to the end width,
	/// then a species-specific animation plays. After 0.15 s it takes the start width, after
	/// another 0.075 s a 0.9 s window with isAttacking true opens, and then it returns to idle
	/// size. That is about 1.2 s in total, plus 1.4 s for a worm.
	/// </summary>
	public virtual IEnumerator StartAttack()
	{
		if (!isAttacking)
		{
			((Collider)(BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
			yield return new WaitForSeconds(0.075f);
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = snakeColliderAttackSizeEnd;
			((Collider)(BoxCollider)GetComponent(typeof(BoxCollider))).enabled = true;
			if (SnakeType == 1)
			{
				MainGameScript.QueSound("SndSnakeBite");
				if (!anim.IsPlaying("GreenSnakeAttack")) anim.Play("GreenSnakeAttack");
			}
			if (SnakeType == 3 && !anim.IsPlaying("WormAttack"))
			{
				anim.Play("WormAttack");
				yield return new WaitForSeconds(1.4f);
				MainGameScript.QueSound("SndSnakeBite");
				GameObject go = null;
				float xOffset = new float();
				xOffset = 2f;
				// The spit appears 2 units away on the side the worm faces, using the direction
				// Update last set.
				if (currDirection == 1)
					go = UnityEngine.Object.Instantiate(wormSpitLeftObj, new Vector3(transform.position.x - xOffset, transform.position.y, transform.position.z), Quaternion.identity);
				else
					go = UnityEngine.Object.Instantiate(wormSpitRightObj, new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z), Quaternion.identity);
			}
			yield return new WaitForSeconds(0.15f);
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = snakeColliderAttackSizeStart;
			yield return new WaitForSeconds(0.075f);
			isAttacking = true;
			yield return new WaitForSeconds(0.4f);
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = snakeColliderAttackSizeEnd;
			yield return new WaitForSeconds(0.5f);
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = snakeColliderIdleSize;
			isAttacking = false;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "FocusPlane")
			inFocus = true;
		if (other.tag == "PlayerSprite" && isIdle)
			StartCoroutine(StartAttack());
		// Contact counts as a hit only during the 0.9 s window in StartAttack when isAttacking is
		// true.
		if (other.tag == "PlayerSprite" && isAttacking)
			PlayerScript.ChangePlayerHealth(1);
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
			inFocus = false;
	}

	public virtual void Main()
	{
		anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
	}
}
