/*
 * Drives a block that stays hidden until the player has the Kaak tablet and the appearing-blocks
 * event is on. After that it blinks: hidden for 3.5 seconds, then visible for 3.5 seconds, and so
 * on. Two flags pass control back and forth between a pair of countdown coroutines. Update starts
 * whichever coroutine has its flag set and clears that flag, so only one countdown runs at a time.
 * While the game is paused, a submenu is open or a cutscene plays, the block is only hidden from
 * view; its collider keeps its current state.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class AppearingBlockScript : MonoBehaviour
{
	public float initWait;

	public bool okToUpdate;

	public bool inFocus;

	public bool isVisible;

	public tk2dSprite Tk2dSprite;

	public bool ShowAnimationStarted;

	public GameObject MagicSparkle;

	public bool readyForUpdate;

	public bool NewMasterTimerOKToUpdate;

	public bool NewBetweenCyclesOKToUpdate;

	public virtual IEnumerator Start()
	{
		inFocus = false;
		readyForUpdate = false;
		NewMasterTimerOKToUpdate = false;
		NewBetweenCyclesOKToUpdate = false;
		ShowAnimationStarted = false;
		okToUpdate = false;
		isVisible = false;
		Tk2dSprite = (tk2dSprite)((Component)this).GetComponent(typeof(tk2dSprite));
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider>().enabled = false;
		SetVisible(false);
		// Update does nothing for these first five seconds, because readyForUpdate is still false.
		yield return new WaitForSeconds(5f);
		float depth = -8f;
		Vector3 localPosition = transform.localPosition;
		localPosition.z = depth;
		transform.localPosition = localPosition;
		// A negative or NaN initWait is reset to 0 so that StartAnimation waits for zero seconds
		// instead.
		if (!(initWait > 0))
		{
			initWait = 0;
		}
		readyForUpdate = true;
	}

	public virtual void Update()
	{
		// Any time scale of 0.1 or lower freezes all block logic, including the pause branch
		// below.
		if (readyForUpdate && !(Time.timeScale <= 0.1f))
		{
			if (!okToUpdate && !ShowAnimationStarted)
			{
				// Checked every frame until both flags are true; ShowAnimationStarted then keeps
				// StartAnimation from being launched twice.
				if (PlayerScript.hasKaakTablet && PlayerScript.eventShowAppearingBlocks)
				{
					ShowAnimationStarted = true;
					StartCoroutine(StartAnimation());
				}
			}
			else if (!PlayerScript.gamePaused && !PlayerScript.subMenuVisible && !PlayerScript._cutSceneInProgress)
			{
				if (okToUpdate)
				{
					// Hand-off cycle: StartAnimation sets NewBetweenCyclesOKToUpdate. That
					// countdown shows the block after 3.5 s and sets NewMasterTimerOKToUpdate,
					// whose countdown hides it after 3.5 s and sets the first flag again. One full
					// cycle is 7 s.
					if (NewMasterTimerOKToUpdate)
					{
						StartCoroutine(StartNewMasterCountdown());
						NewMasterTimerOKToUpdate = false;
					}
					else if (NewBetweenCyclesOKToUpdate)
					{
						StartCoroutine(StartNewBetweenCyclesCountdown());
						NewBetweenCyclesOKToUpdate = false;
					}

					// Turns the renderer back on after the pause branch switched it off, but only
					// during a visible phase.
					if (isVisible) GetComponent<Renderer>().enabled = true;
				}

				float depth = -8f;
				Vector3 localPosition = transform.localPosition;
				localPosition.z = depth;
				transform.localPosition = localPosition;

				if (PlayerScript._CameraMoveInProgress)
				{
					inFocus = false;
				}
			}
			else
			{
				// Only the renderer is switched off; the collider and isVisible keep their values.
				GetComponent<Renderer>().enabled = false;
			}
		}
	}

	public virtual IEnumerator StartNewMasterCountdown()
	{
		yield return new WaitForSeconds(3.5f);
		NewBetweenCyclesOKToUpdate = true;
		SetVisible(false);
	}

	public virtual IEnumerator StartNewBetweenCyclesCountdown()
	{
		yield return new WaitForSeconds(3.5f);
		NewMasterTimerOKToUpdate = true;
		SetVisible(true);
	}

	public virtual IEnumerator StartAnimation()
	{
		// The conditions are checked again because the coroutine is started from Update one frame
		// after they were seen true.
		if (PlayerScript.hasKaakTablet && PlayerScript.eventShowAppearingBlocks)
		{
			yield return new WaitForSeconds(initWait);
			Instantiate(MagicSparkle, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			okToUpdate = true;
			NewBetweenCyclesOKToUpdate = true;
		}
	}

	public virtual void SetVisible(bool tmp)
	{
		GetComponent<Renderer>().enabled = tmp;
		GetComponent<Collider>().enabled = tmp;
		isVisible = tmp;
		// Only showing the block plays the colour ramp; hiding it does not.
		if (tmp) StartCoroutine(StartVisibleEffect());
	}

	/// <summary>
	/// Steps the sprite's green channel to 0, 0.5 and then 1 at 0.1 s intervals, leaving red, blue
	/// and alpha as they are.
	/// </summary>
	public virtual IEnumerator StartVisibleEffect()
	{
		yield return new WaitForSeconds(0.1f);

		Color firstColor = Tk2dSprite.color;
		firstColor.g = 0f;
		Tk2dSprite.color = firstColor;
		yield return new WaitForSeconds(0.1f);

		Color secondColor = Tk2dSprite.color;
		secondColor.g = 0.5f;
		Tk2dSprite.color = secondColor;
		yield return new WaitForSeconds(0.1f);

		Color thirdColor = Tk2dSprite.color;
		thirdColor.g = 1f;
		Tk2dSprite.color = thirdColor;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = true;
			// The appear sound is skipped during camera moves and cutscenes and in the SkyPortal
			// scene.
			if (!PlayerScript._CameraMoveInProgress && SceneIDScript.GetSceneFileName() != "SkyPortal" && !PlayerScript._cutSceneInProgress)
				MainGameScript.QueSound("SndBlockAppearing");
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = false;
		}
	}

	public virtual void Main()
	{
	}
}
