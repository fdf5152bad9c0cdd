// Stand-in for the Unity engine (UnityEngine): audio sources (record what plays, for how long; no sound).
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }

        [NonSerialized] bool m_Playing;
        [NonSerialized] float m_Start; // unscaled time when playback started

        // Audio ignores timeScale; a clip that is not looping stops after its length (divided by pitch).
        public bool isPlaying =>
            m_Playing && clip != null && (loop || (Time.unscaledTime - m_Start) * Math.Abs(pitch) < clip.length);

        public void Play()
        {
            if (clip == null) return;
            m_Playing = true;
            m_Start = Time.unscaledTime;
        }

        public void Stop() { m_Playing = false; }

        // There is no sound here, and nothing reads what was played once.
        public void PlayOneShot(AudioClip clip) { }
    }
}
