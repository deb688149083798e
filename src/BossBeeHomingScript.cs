/*
 * Drives a homing bee through the appearing, moving and dead phases held in its serializable
 * BeeHomingState. Update starts the appearing coroutine once. That coroutine plays a poof,
 * switches to moving after half a second and removes the bee twenty seconds later. While moving,
 * the bee flies toward the sprite tagged PlayerSprite at a fixed speed, with a periodic vertical
 * jitter. Hits reduce its health, UpdateBeeHealth marks it dead at zero, and Update then spawns a
 * poof and sends RemoveObject upward.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BeeHomingState
{
	public bool isAppearing;

	public bool isMoving;

	public bool isDead;

	public int stunnedCounter;

	public int direction;

	public int health;

	public int scoreAward;

	public string targetTag;

	public Transform target;

	public float speed;

	/// <summary>
	/// With these defaults a fresh bee has two health, so two hits of either kind mark it dead.
	/// </summary>
	public BeeHomingState()
	{
		isAppearing = true;
		health = 2;
		scoreAward = 150;
	}
}

[Serializable]
public class BossBeeHomingScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim;

	public Transform bee;

	public Transform HitCubeParticle;

	public int i;

	/// <summary>
	/// Must be assigned before Start runs, since Start writes target, speed and the phase flags
	/// into it.
	/// </summary>
	public BeeHomingState beeObj;

	public int awardPoints;

	public int maxhealth;

	public GameObject whitePoofPrefab;

	private int beeTwichCounter;

	private int beeTwichMax;

	private bool appearingSeqStarted;

	public BossBeeHomingScript()
	{
	}

	public virtual void Start()
	{
		GameObject gameObject = null;
		gameObject = GameObject.FindGameObjectWithTag("PlayerSprite");
		if ((bool)gameObject)
		{
			// The target stays unset if no PlayerSprite object exists when the bee starts.
			beeObj.target = gameObject.transform;
		}
		beeObj.speed = 8;
		beeObj.isAppearing = true;
		beeObj.isMoving = false;
		((BoxCollider)bee.GetComponent(typeof(BoxCollider))).size = new Vector3(0.15f, 0.15f, 6);
		beeTwichCounter = 0;
		beeTwichMax = 10;
	}

	public virtual void Update()
	{
		// A time scale of zero or less skips every phase, so the bee freezes while the game is
		// paused.
		bool flag = Time.timeScale <= 0;
		if (!flag)
		{
			// BeeAppearingSeq clears isAppearing only after half a second, so the coroutine is
			// started once and later frames wait for it.
			if (beeObj.isAppearing && !appearingSeqStarted)
			{
				appearingSeqStarted = true;
				StartCoroutine(BeeAppearingSeq());
			}
			if (beeObj.isMoving)
			{
				BeeMoving();
			}
			if (beeObj.isDead)
			{
				BeeDied();
			}
			// Pins the bee to z = -2 on every unpaused frame.
			float num = -2;
			Vector3 position = transform.position;
			float z;
			position.z = (z = num);
			transform.position = position;
		}
	}

	public virtual void BeeMoving()
	{
		bool flag = !anim.IsPlaying("BeeAnim");
		if (flag)
		{
			anim.Play("BeeAnim");
		}
		// With beeTwichMax at 10, the counter reaches it on every tenth moving frame, nudging the
		// bee up or down by up to 0.3 units.
		beeTwichCounter++;
		bool flag2 = beeTwichCounter >= beeTwichMax;
		if (flag2)
		{
			beeTwichCounter = 0;
			float num = bee.transform.position.y + UnityEngine.Random.Range(-0.3f, 0.3f);
			Vector3 position = bee.transform.position;
			float y;
			position.y = (y = num);
			bee.transform.position = position;
		}
		bee.transform.LookAt(beeObj.target);
		// LookAt has just pointed forward at the target, so at speed 8 the bee closes about 8
		// units per second whatever the frame rate.
		bee.transform.Translate(Vector3.forward * beeObj.speed * Time.deltaTime);
		int num2 = 0;
		Quaternion rotation = bee.transform.rotation;
		float x;
		rotation.x = (x = num2);
		bee.transform.rotation = rotation;
		int num3 = 0;
		Quaternion rotation2 = bee.transform.rotation;
		float y2;
		rotation2.y = (y2 = num3);
		bee.transform.rotation = rotation2;
		int num4 = 0;
		Quaternion rotation3 = bee.transform.rotation;
		float z;
		rotation3.z = (z = num4);
		bee.transform.rotation = rotation3;
		bool flag3 = bee.transform.position.x >= GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x;
		if (flag3)
		{
			int num5 = 180;
			Quaternion rotation4 = bee.transform.rotation;
			float y3;
			rotation4.y = (y3 = num5);
			bee.transform.rotation = rotation4;
		}
		else
		{
			int num6 = 0;
			Quaternion rotation5 = bee.transform.rotation;
			float y4;
			rotation5.y = (y4 = num6);
			bee.transform.rotation = rotation5;
		}
	}

	public virtual IEnumerator BeeAppearingSeq()
	{
		bool flag = bee.transform.position.x >= GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x;
		if (flag)
		{
			int num = 180;
			Quaternion rotation;
			Quaternion rotation2 = (rotation = bee.transform.rotation);
			float y;
			rotation2.y = (y = num);
			bee.transform.rotation = rotation2;
		}
		else
		{
			int num2 = 0;
			Quaternion rotation3;
			Quaternion rotation4 = (rotation3 = bee.transform.rotation);
			float y2;
			rotation4.y = (y2 = num2);
			bee.transform.rotation = rotation4;
		}
		anim.Play("BeePoof");
		yield return new WaitForSeconds(0.5f);
		beeObj.isMoving = true;
		beeObj.isAppearing = false;
		// The bee lives twenty seconds after it starts moving, then vanishes with a poof unless it
		// dies first.
		yield return new WaitForSeconds(20);
		UnityEngine.Object.Instantiate(whitePoofPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		SendMessageUpwards("RemoveObject");
	}

	public virtual void BeeDied()
	{
		MainGameScript.QueSound("enemydeath");
		UnityEngine.Object.Instantiate(whitePoofPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		SendMessageUpwards("RemoveObject");
	}

	public virtual void UpdateBeeHealth()
	{
		// Fires once health is used up.
		bool flag = beeObj.health <= 0;
		if (flag)
		{
			// The loop counter is the public field i; it runs 0 to 5, so six particles are spawned
			// 0.05 units apart in x.
			for (i = 0; i <= 5; i++)
			{
				UnityEngine.Object.Instantiate(HitCubeParticle, new Vector3(transform.position.x + i * 0.05f, transform.position.y, transform.position.z), Quaternion.identity);
			}
			// Disabling the collider stops further trigger hits on a bee that is already dying.
			bee.GetComponent<Collider>().enabled = false;
			beeObj.isDead = true;
			beeObj.isMoving = false;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Boomerang" || other.tag == "WhipHitBox")
		{
			// A weapon hit spawns three particles, where death spawns six.
			for (i = 0; i <= 2; i++)
			{
				UnityEngine.Object.Instantiate(HitCubeParticle, new Vector3(transform.position.x + i * 0.05f, transform.position.y, transform.position.z), Quaternion.identity);
			}
			beeObj.stunnedCounter = 14;
			beeObj.health--;
			MainGameScript.QueSound("EnemyHit");
			UpdateBeeHealth();
		}
		if (other.tag == "PlayerSprite")
		{
			// Contact with the player also costs the bee one health; with the default of two, a
			// second contact kills it.
			PlayerScript.ChangePlayerHealth(1);
			beeObj.health--;
			UpdateBeeHealth();
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			Debug.Log("BEE - On Trigger Exit");
			// Leaving the FocusPlane trigger destroys the bee at once, without the poof or
			// RemoveObject.
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
		anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}
}
