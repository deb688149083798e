// Plain stand-in for the Unity engine (AudioSource, AudioClip, AudioListener, AudioLowPassFilter), written from the callers in src/.
// No sound device: playing a clip prints "[sound] <clip name>" to EngineHost.Output.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip() { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        [NonSerialized] internal bool m_Playing;
        [NonSerialized] internal bool m_Paused;

        public bool isPlaying => m_Playing && !m_Paused;

        public void Play()
        {
            if (clip == null) return;
            m_Playing = true;
            m_Paused = false;
            EngineHost.Print("[sound] " + clip.name);
        }
        public void PlayOneShot(AudioClip c)
        {
            if (c == null) return;
            EngineHost.Print("[sound] " + c.name);
        }
        public void Stop() { m_Playing = false; m_Paused = false; }
        public void Pause() { if (m_Playing) m_Paused = true; }
        public void UnPause() { m_Paused = false; }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public sealed class AudioLowPassFilter : Behaviour
    {
        public float cutoffFrequency = 5000f;
    }
}
