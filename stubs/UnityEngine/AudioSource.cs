// Stand-in for the Unity engine (UnityEngine): audio sources (record what plays, for how long; no sound).
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }

        [NonSerialized] bool m_Playing;
        [NonSerialized] float m_Start;  // unscaled time when playback (re)started
        [NonSerialized] float m_PausedAt = -1f;

        // For the host: the last clip given to PlayOneShot and how many one-shots were played.
        public AudioClip lastOneShot { get; private set; }
        public int oneShotCount { get; private set; }

        // Audio ignores timeScale; a clip that is not looping stops after its length (divided by pitch).
        public float time => m_Playing ? (Time.unscaledTime - m_Start) * Math.Abs(pitch) : m_PausedAt >= 0f ? m_PausedAt : 0f;

        public bool isPlaying =>
            m_Playing && clip != null && (loop || (Time.unscaledTime - m_Start) * Math.Abs(pitch) < clip.length);

        public void Play()
        {
            if (clip == null) return;
            m_Playing = true;
            m_PausedAt = -1f;
            m_Start = Time.unscaledTime;
        }

        public void Stop() { m_Playing = false; m_PausedAt = -1f; }

        public void Pause()
        {
            if (!isPlaying) return;
            m_PausedAt = time;
            m_Playing = false;
        }

        public void UnPause()
        {
            if (m_PausedAt < 0f) return;
            m_Start = Time.unscaledTime - m_PausedAt / Math.Max(Math.Abs(pitch), 1e-6f);
            m_Playing = true;
            m_PausedAt = -1f;
        }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lastOneShot = clip;
            oneShotCount++;
        }
    }
}
