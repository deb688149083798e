/*
 * Drives a decorative bird that plays a standing loop after an optional delay, tweets at random
 * during the FirstLevelComplete cutscene, and flies off once inside the focus plane with a
 * positive timer. Update starts each coroutine only once, using the two task flags. Trigger
 * callbacks on FocusPlane-tagged colliders set inFocus, and leaving that plane destroys the bird.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class LittleBirdScript : MonoBehaviour
{
	public float StartFlyingTimer;

	public int FlyDirection;

	public float InitialAnimDelay;

	public GameObject BirdSprite;

	public tk2dSpriteAnimator anim;

	public bool inFocus;

	public bool flyingUpdateTaskSet;

	public bool tweetUpdateTaskSet;

	public bool allowSound;

	public virtual IEnumerator Start()
	{
		inFocus = false;
		flyingUpdateTaskSet = false;
		tweetUpdateTaskSet = false;
		if (InitialAnimDelay > 0)
		{
			// The extra 1.5 s is added on top of InitialAnimDelay, so a delay of 0.5 waits 2 s
			// before the standing animation starts.
			yield return new WaitForSeconds(InitialAnimDelay + 1.5f);
			StartStandingAnimation();
		}
		else
		{
			StartStandingAnimation();
		}
		// Zero or negative values become 1, which StartFlying moves to the left; any other value
		// moves right.
		if (FlyDirection <= 0)
		{
			FlyDirection = 1;
		}
	}

	public virtual void Update()
	{
		if (!tweetUpdateTaskSet)
		{
			tweetUpdateTaskSet = true;
			StartCoroutine(randomTweets());
		}
		if (StartFlyingTimer > 0 && !flyingUpdateTaskSet && inFocus)
		{
			flyingUpdateTaskSet = true;
			StartCoroutine(StartFlying(MainGameScript._CutSceneQue));
		}
	}

	public virtual IEnumerator randomTweets()
	{
		// Outside the FirstLevelComplete cutscene the coroutine ends silently, and because
		// tweetUpdateTaskSet stays true it is never started again.
		if (!(MainGameScript._CutSceneQue != "FirstLevelComplete"))
		{
			float num = UnityEngine.Random.RandomRange(0.1f, 3f);
			yield return new WaitForSeconds(2 + num);
			// The int overload excludes the maximum, giving 0 to 3, so values 0, 1 and 2 pick the
			// first tweet.
			num = UnityEngine.Random.RandomRange(0, 4);
			if (num <= 2)
			{
				MainGameScript.QueSound("SndBirdTweet1");
			}
			else
			{
				MainGameScript.QueSound("SndBirdTweet2");
			}
			num = UnityEngine.Random.RandomRange(0, 4);
			// A one-in-four roll adds a second tweet 1.2 s later.
			if (num == 2)
			{
				yield return new WaitForSeconds(1.2f);
				MainGameScript.QueSound("SndBirdTweet1");
			}
		}
	}

	public virtual void StartStandingAnimation()
	{
		if (!anim.IsPlaying("LittleBirdAnim1"))
		{
			anim.Play("LittleBirdAnim1");
		}
	}

	public virtual IEnumerator StartFlying(string sceneName)
	{
		yield return new WaitForSeconds(StartFlyingTimer);
		if (!anim.IsPlaying("LittleBirdFly"))
		{
			anim.Play("LittleBirdFly");
		}
		if (!inFocus)
		{
			if (!(MainGameScript._CutSceneQue != "FirstLevelComplete"))
			{
				MainGameScript.QueSound("SndBirdFlap");
			}
		}
		else
		{
			MainGameScript.QueSound("SndBirdFlap");
		}
		// 150 steps of at least 0.02 s each move the sprite 67.5 units sideways and 30 up.
		for (int i = 0; i < 150; i = checked(i + 1))
		{
			if (FlyDirection == 1)
			{
				BirdSprite.transform.position = new Vector3(BirdSprite.transform.position.x - 0.45f, BirdSprite.transform.position.y, BirdSprite.transform.position.z);
			}
			else
			{
				BirdSprite.transform.position = new Vector3(BirdSprite.transform.position.x + 0.45f, BirdSprite.transform.position.y, BirdSprite.transform.position.z);
			}
			BirdSprite.transform.position = new Vector3(BirdSprite.transform.position.x, BirdSprite.transform.position.y + 0.2f, BirdSprite.transform.position.z);
			yield return new WaitForSeconds(0.02f);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = false;
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
		anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}
}
