// Plain stand-in for 2D Toolkit's tk2dSpriteAnimator (a paid Unity asset, not served by any registry).
// No art: a clip is only a name. Play(name) (re)starts it; it runs for ClipLength seconds of scaled
// time (advanced in Update, or by UpdateAnimation) and then stops, unless its name is in LoopingClips.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    // Clip names that loop for every animator (the host may fill this; no art tells which loop).
    public static readonly HashSet<string> LoopingClips = new HashSet<string>();

    // Length of every clip, in seconds.
    public float ClipLength = 1f;

    // Clip Play() starts when no clip has been played yet.
    public string DefaultClip = "";

    string currentClip;
    float clipTime;
    bool playing;

    public bool Playing
    {
        get { return playing; }
    }

    public string CurrentClip
    {
        get { return currentClip; }
    }

    public void Play()
    {
        Play(currentClip ?? DefaultClip);
    }

    public void Play(string name)
    {
        currentClip = name;
        clipTime = 0f;
        playing = true;
    }

    public bool IsPlaying(string name)
    {
        return playing && currentClip == name;
    }

    public void Stop()
    {
        playing = false;
    }

    public void UpdateAnimation(float deltaTime)
    {
        if (!playing) return;
        clipTime += deltaTime;
        if (clipTime >= ClipLength)
        {
            if (currentClip != null && LoopingClips.Contains(currentClip))
            {
                clipTime = ClipLength > 0f ? clipTime % ClipLength : 0f;
            }
            else
            {
                clipTime = ClipLength;
                playing = false;
            }
        }
    }

    void Update()
    {
        UpdateAnimation(Time.deltaTime);
    }
}
