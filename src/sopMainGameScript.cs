using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

/// <summary>
/// The arcade cabinet game's round loop, on the object tagged sopMainGameLoopObj in sopNewRound1.
/// It keeps the score (AwardPoints, from the gems and the enemy score colliders) and the lives,
/// plays the round's song, and when the player dies starts the round again, or after the last life
/// shows GAME OVER and returns to sopTitleScene. Score and lives are static so they carry over a
/// restarted round; sopTitleScreenScript resets them for a new game.
/// </summary>
[Serializable]
public class sopMainGameScript : MonoBehaviour
{
	[NonSerialized]
	public static int score;

	[NonSerialized]
	public static int lives;

	[NonSerialized]
	public static GameObject _scoreTxt;

	[NonSerialized]
	public static GameObject _awardPointsPrefab;

	public GameObject scoreTxt;

	public GameObject livesTxt;

	public GameObject messageTxt;

	public GameObject awardPointsPrefab;

	public AudioClip roundSong;

	public AudioClip SndPoints;

	public int startingLives = 3;

	public bool roundOver;

	public virtual void Start()
	{
		Time.timeScale = 1f;
		_scoreTxt = scoreTxt;
		_awardPointsPrefab = awardPointsPrefab;
		roundOver = false;
		// A round started without the title (or after a game over) begins a new game.
		if (lives <= 0)
		{
			lives = startingLives;
			score = 0;
		}
		RedrawScore();
		if (livesTxt != null)
		{
			((TextMesh)livesTxt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("LIVES : ", lives.ToString());
		}
		if (messageTxt != null)
		{
			((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).text = "ROUND 1";
		}
		if (GetComponent<AudioSource>() != null && roundSong != null)
		{
			GetComponent<AudioSource>().clip = roundSong;
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("sop Round 1 Start. Score : ", score.ToString()), " Lives : "), lives.ToString()));
	}

	public virtual void Update()
	{
		if (sopPlayerScript._isDead && !roundOver)
		{
			StartCoroutine(PlayerDiedSeq());
		}
	}

	public static void AwardPoints(int points)
	{
		score += points;
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("sop AwardPoints : ", points.ToString()), " Score : "), score.ToString()));
		RedrawScore();
		GameObject playerSprite = GameObject.FindGameObjectWithTag("sopPlayerSprite");
		if (_awardPointsPrefab != null && playerSprite != null)
		{
			GameObject pointsObj = (GameObject)UnityEngine.Object.Instantiate(_awardPointsPrefab, new Vector3(playerSprite.transform.position.x, playerSprite.transform.position.y + 2f, -2f), Quaternion.identity);
			sopAwardPointsPrefabScript pointsScript = (sopAwardPointsPrefabScript)pointsObj.GetComponent(typeof(sopAwardPointsPrefabScript));
			if (pointsScript != null)
			{
				pointsScript.StartCoroutine(pointsScript.AwardPoints(points.ToString()));
			}
			// The rising text takes a little over 0.9 s.
			UnityEngine.Object.Destroy(pointsObj, 1.5f);
		}
		if (GameObject.FindGameObjectWithTag("sopMainGameLoopObj") != null)
		{
			sopMainGameScript loop = (sopMainGameScript)GameObject.FindGameObjectWithTag("sopMainGameLoopObj").GetComponent(typeof(sopMainGameScript));
			if (loop != null && loop.SndPoints != null && loop.GetComponent<AudioSource>() != null)
			{
				loop.GetComponent<AudioSource>().PlayOneShot(loop.SndPoints);
			}
		}
	}

	public static void RedrawScore()
	{
		if (_scoreTxt != null)
		{
			((TextMesh)_scoreTxt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("SCORE : ", score.ToString("D6"));
		}
	}

	/// <summary>
	/// true pauses the round's song, false resumes it (the control setup menu pauses it while open).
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

	public virtual IEnumerator PlayerDiedSeq()
	{
		roundOver = true;
		lives--;
		Debug.Log(RuntimeServices.op_Addition("sop Player Died. Lives left : ", lives.ToString()));
		if (GetComponent<AudioSource>() != null)
		{
			GetComponent<AudioSource>().Stop();
		}
		if (livesTxt != null)
		{
			((TextMesh)livesTxt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("LIVES : ", lives.ToString());
		}
		yield return new WaitForSeconds(3f);
		if (lives > 0)
		{
			Application.LoadLevel("sopNewRound1");
		}
		else
		{
			Debug.Log(RuntimeServices.op_Addition("sop GAME OVER. Score : ", score.ToString()));
			if (messageTxt != null)
			{
				((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).text = "GAME OVER";
			}
			yield return new WaitForSeconds(3f);
			Application.LoadLevel("sopTitleScene");
		}
	}

	public virtual void Main()
	{
	}
}
