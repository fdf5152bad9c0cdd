// Stand-in for the Unity engine (UnityEngine): particle systems (module settings, play state, set particles; nothing is simulated).
using System;

namespace UnityEngine
{
    public enum ParticleSystemNoiseQuality { Low, Medium, High }

    public class ParticleSystem : Component
    {
        // Module settings (copied with the object).
        MinMaxCurve m_NoiseStrength = 1f, m_NoisePosition = 1f, m_NoiseRotation = 0f, m_NoiseSize = 0f;
        ParticleSystemNoiseQuality m_NoiseQuality = ParticleSystemNoiseQuality.High;
        Vector3 m_ShapeRotation;

        // Live state (a clone starts empty and stopped).
        [NonSerialized] Particle[] m_Particles = new Particle[0];
        [NonSerialized] bool m_Playing;

        public MainModule main => default;
        public NoiseModule noise => new NoiseModule(this);
        public ShapeModule shape => new ShapeModule(this);

        // Playing (looping) from Play on; the child systems play too.
        public bool isPlaying => m_Playing;
        public int particleCount => m_Particles.Length;

        public void Play() { foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>()) ps.m_Playing = true; }

        public void SetParticles(Particle[] particles, int size) { m_Particles = particles.AsSpan(0, size).ToArray(); }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float startSize { get; set; }
            public Color32 startColor { get; set; }
        }

        public struct MinMaxCurve
        {
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve { constantMax = constant };
        }

        // Nothing sets the duration here, so it keeps its default.
        public struct MainModule { public float duration => 1f; }

        // Module views write through to their particle system, as in Unity.
        public struct ShapeModule
        {
            readonly ParticleSystem ps;
            internal ShapeModule(ParticleSystem ps) { this.ps = ps; }
            public Vector3 rotation { get => ps.m_ShapeRotation; set => ps.m_ShapeRotation = value; }
        }

        public struct NoiseModule
        {
            readonly ParticleSystem ps;
            internal NoiseModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve strength { get => ps.m_NoiseStrength; set => ps.m_NoiseStrength = value; }
            public ParticleSystemNoiseQuality quality { get => ps.m_NoiseQuality; set => ps.m_NoiseQuality = value; }
            public MinMaxCurve positionAmount { get => ps.m_NoisePosition; set => ps.m_NoisePosition = value; }
            public MinMaxCurve rotationAmount { get => ps.m_NoiseRotation; set => ps.m_NoiseRotation = value; }
            public MinMaxCurve sizeAmount { get => ps.m_NoiseSize; set => ps.m_NoiseSize = value; }
        }
    }
}
