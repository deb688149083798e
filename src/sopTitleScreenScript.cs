using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The arcade cabinet game's title, on the object tagged sopMainGameLoopObj in sopTitleScene. It
/// plays the title song, blinks its "PUSH START" text, opens the pause menu on Select, and on
/// A, B or Start begins a new game: score and lives reset, then sopNewRound1 loads.
/// </summary>
[Serializable]
public class sopTitleScreenScript : MonoBehaviour
{
	public AudioClip titleSong;

	public AudioClip SndGameStart;

	public GameObject pushStartTxt;

	public GameObject PauseMenuObj;

	public bool gameStarting;

	public virtual void Start()
	{
		InControlMapper.Init();
		Time.timeScale = 1f;
		gameStarting = false;
		sopPlayerScript.gamePaused = false;
		sopPlayerScript._isDead = false;
		if (PauseMenuObj == null)
		{
			PauseMenuObj = (GameObject)Resources.Load("PauseMenu", typeof(GameObject));
		}
		if (GetComponent<AudioSource>() != null && titleSong != null)
		{
			GetComponent<AudioSource>().clip = titleSong;
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
		}
		if (pushStartTxt != null)
		{
			StartCoroutine(BlinkPushStart());
		}
	}

	public virtual void Update()
	{
		if (gameStarting || sopPlayerScript.gamePaused)
		{
			return;
		}
		if (InControlMapper.GetButtonDown("Select") || Input.GetKeyDown(KeyCode.Escape))
		{
			OpenPauseMenu();
		}
		else if (InControlMapper.GetButtonDown("A") || InControlMapper.GetButtonDown("B") || InControlMapper.GetButtonDown("Start"))
		{
			StartCoroutine(StartNewGame());
		}
	}

	public virtual IEnumerator StartNewGame()
	{
		gameStarting = true;
		Debug.Log("sop Title : New Game.");
		sopMainGameScript.score = 0;
		sopMainGameScript.lives = 0;
		if (GetComponent<AudioSource>() != null)
		{
			GetComponent<AudioSource>().Stop();
			if (SndGameStart != null)
			{
				GetComponent<AudioSource>().PlayOneShot(SndGameStart);
			}
		}
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("sopNewRound1");
	}

	public virtual IEnumerator BlinkPushStart()
	{
		while (!gameStarting)
		{
			pushStartTxt.GetComponent<Renderer>().enabled = !pushStartTxt.GetComponent<Renderer>().enabled;
			yield return new WaitForSeconds(0.5f);
		}
		pushStartTxt.GetComponent<Renderer>().enabled = true;
	}

	public virtual void OpenPauseMenu()
	{
		if (PauseMenuObj == null || GameObject.FindGameObjectWithTag("MainCamera") == null)
		{
			return;
		}
		sopPlayerScript.gamePaused = true;
		UnityEngine.Object.Instantiate(PauseMenuObj, new Vector3(GameObject.FindGameObjectWithTag("MainCamera").transform.position.x, GameObject.FindGameObjectWithTag("MainCamera").transform.position.y + 1.25f, -24.5f), Quaternion.Euler(270f, 0f, 0f));
	}

	/// <summary>
	/// true pauses the title song, false resumes it (the pause and control setup menus).
	/// </summary>
	public virtual void PauseSong(bool pause)
	{
		if (GetComponent<AudioSource>() == null)
		{
			return;
		}
		if (pause)
		{
			GetComponent<AudioSource>().Pause();
		}
		else
		{
			GetComponent<AudioSource>().UnPause();
		}
	}

	public virtual void Main()
	{
	}
}
