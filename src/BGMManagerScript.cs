/*
 * Plays one background track at a time on this object's AudioSource, chosen by a song name string.
 * Any code can queue a name through the static QueSong, or Start can derive one from
 * SceneIDScript. The next Update copies the queued name into CurrentSongName, and StartNewSong
 * maps it to an inspector clip, a fade-out or a stop. The queue and the audio handle are static,
 * so all instances share them, and whichever instance's Update runs first consumes a queued name.
 * PauseSong and UnpauseSong use the source that Start captured, so Start must have run before they
 * are called.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class BGMManagerScript : MonoBehaviour
{
	/// <summary>
	/// Set by Start so that the next Update stops the source and plays CurrentSongName; Update
	/// clears it after one use.
	/// </summary>
	public bool startNewSong = false;
	public AudioClip myClip = null;
	public AudioClip BGM1 = null;
	public AudioClip BGM2 = null;
	public AudioClip BGM3 = null;
	public AudioClip BGM4 = null;
	public AudioClip BGM5 = null;
	public AudioClip BGM6 = null;
	public AudioClip BGM7 = null;
	public AudioClip BGM8 = null;
	public AudioClip BGM9 = null;
	public AudioClip BGM10 = null;
	public AudioClip BGM11 = null;
	public AudioClip BGM12 = null;
	public AudioClip BGM13 = null;
	public AudioClip BGM14 = null;
	public AudioClip BGM15 = null;
	public AudioClip BGM16 = null;
	public AudioClip BGM17 = null;
	public AudioClip BGM18 = null;
	public AudioClip BGM19 = null;
	public AudioClip BGM20 = null;
	public AudioClip BGM21 = null;
	public AudioClip GoodEndingSong = null;
	public AudioClip DialogueSong = null;
	public AudioClip Boss1 = null;
	public AudioClip Boss2 = null;
	public AudioClip Boss3 = null;
	public AudioClip Title1 = null;
	public AudioClip Title2 = null;
	/// <summary>
	/// Holds one queued song name at a time: a second QueSong call before the next Update
	/// overwrites the first, and Update resets it to the empty string once the name is applied.
	/// </summary>
	public static string _songToPlay = null;
	/// <summary>
	/// StartNewSong switches on this value, so it must exactly match one of its case labels, such
	/// as "BGM7" or "Boss2"; any other name has no effect.
	/// </summary>
	public static string CurrentSongName = null;
	public static AudioSource myAudioComponent = null;

	public virtual IEnumerator Start()
	{
		myAudioComponent = GetComponent<AudioSource>();
		// The scene's track is read only after this 0.4 second wait, not on the first frame.
		yield return new WaitForSeconds(0.4f);
		// Example: _BGMNbrToPlay 3 gives "BGM3". A value of 0 or less, or the StatueRoom scene,
		// only records "BGM1" as the current song and starts nothing.
		if( SceneIDScript._BGMNbrToPlay > 0 && SceneIDScript._thisSceneFileName != "StatueRoom" )
		{
			CurrentSongName = RuntimeServices.op_Addition("BGM", SceneIDScript._BGMNbrToPlay.ToString());
			startNewSong = true;
			_songToPlay = CurrentSongName;
		}
		else
		{
			CurrentSongName = "BGM1";
		}
	}

	public virtual void Update()
	{
		// The song requested by Start is handled before any queued name, so a name queued in the
		// same frame replaces it within that frame.
		if( startNewSong )
		{
			GetComponent<AudioSource>().Stop();
			StartNewSong();
			startNewSong = false;
		}
		// A queued name, including control words such as "FadeOut" and "StopSong", becomes the
		// current song and is applied once.
		if( _songToPlay != string.Empty )
		{
			CurrentSongName = _songToPlay;
			StartNewSong();
			_songToPlay = string.Empty;
		}
	}

	public static void PlaySigNificantItemSound()
	{
		// The music stops on the next Update rather than immediately, because this only queues the
		// name.
		QueSong("StopSong");
		MainGameScript.QueSound("SndSignificantItemFound");
	}

	public static void QueSong(string songToPlay)
	{
		// Only records the name; playback changes when an instance's Update next runs.
		_songToPlay = songToPlay;
	}

	public static void PauseSong()
	{
		myAudioComponent.Pause();
	}
	public static void UnpauseSong()
	{
		myAudioComponent.UnPause();
	}

	/// <summary>
	/// Each clip case stops the source, assigns the matching inspector clip and starts it again.
	/// </summary>
	public virtual void StartNewSong()
	{
		Debug.Log(RuntimeServices.op_Addition("BGM : StartNewSong : ", CurrentSongName));
		switch( CurrentSongName )
		{
			// Fades out the clip that is already playing instead of switching clips;
			// CurrentSongName stays "FadeOut" afterwards.
			case "FadeOut":
				StartCoroutine(FadeOutMusic());
				break;
			case "BGM1":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM1;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM2":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM2;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM3":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM3;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM4":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM4;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM5":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM5;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM6":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM6;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM7":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM7;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM8":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM8;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM9":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM9;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM10":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM10;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM11":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM11;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM12":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM12;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM13":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM13;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM14":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM14;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM15":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM15;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM16":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM16;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM17":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM17;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM18":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM18;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM19":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM19;
					GetComponent<AudioSource>().Play();
				break;
			case "BGM20":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM20;
					GetComponent<AudioSource>().Play();
				break;
			// BGM21 and GoodEndingSong are assigned as the clip but are started with PlayOneShot
			// instead of Play.
			case "BGM21":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = BGM21;
				GetComponent<AudioSource>().PlayOneShot(BGM21);
				break;
			case "GoodEndingSong":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = GoodEndingSong;
				GetComponent<AudioSource>().PlayOneShot(GoodEndingSong);
				break;
			case "DialogueSong":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = DialogueSong;
				GetComponent<AudioSource>().Play();
				break;
			case "Boss1":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = Boss1;
					GetComponent<AudioSource>().Play();
				break;
			case "Boss2":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = Boss2;
					GetComponent<AudioSource>().Play();
				break;
			case "Boss3":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = Boss3;
					GetComponent<AudioSource>().Play();
				break;
			case "Title1":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = Title1;
					GetComponent<AudioSource>().Play();
				break;
			case "Title2":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = Title2;
					GetComponent<AudioSource>().Play();
				break;
			// The statue room reuses the Boss1 clip under its own name.
			case "StatueRoomSong":
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = Boss1;
					GetComponent<AudioSource>().Play();
				break;
			// Stops without assigning a clip, so the previous clip stays set on the source.
			case "StopSong":
				GetComponent<AudioSource>().Stop();
				break;
		}
	}

	/// <summary>
	/// Lowers the volume by 0.05 every 0.05 seconds, which from full volume 1 is about 20 steps or
	/// roughly one second, then stops the source. Nothing in this class raises the volume again, so
	/// later songs start at the volume this leaves.
	/// </summary>
	public virtual IEnumerator FadeOutMusic()
	{
		while( GetComponent<AudioSource>().volume > 0f )
		{
			GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume - 0.05f;
			yield return new WaitForSeconds(0.05f);
		}
		GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// True turns on the low-pass filter with a 1250 Hz cutoff to muffle the music; false turns it
	/// off and sets the cutoff back to 5000. An AudioLowPassFilter must be on the same object.
	/// </summary>
	public virtual void SetLowPassFilter(bool tmp)
	{
		if( tmp )
		{
			((AudioLowPassFilter)GetComponent(typeof(AudioLowPassFilter))).enabled = true;
			((AudioLowPassFilter)GetComponent(typeof(AudioLowPassFilter))).cutoffFrequency = (float)1250;
		}
		else
		{
			((AudioLowPassFilter)GetComponent(typeof(AudioLowPassFilter))).enabled = false;
			((AudioLowPassFilter)GetComponent(typeof(AudioLowPassFilter))).cutoffFrequency = (float)5000;
		}
	}
}
