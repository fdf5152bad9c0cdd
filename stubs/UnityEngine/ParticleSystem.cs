// Stand-in for the Unity engine (UnityEngine): particle systems (module settings, play state, set particles; nothing is simulated).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemNoiseQuality { Low, Medium, High }
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }

    public class ParticleSystem : Component
    {
        // Module settings (copied with the object).
        float m_Duration = 1f, m_NoiseFrequency = 0.5f, m_ShapeRadius = 1f;
        bool m_Loop = true, m_PlayOnAwake = true, m_NoiseEnabled, m_ShapeEnabled = true;
        int m_MaxParticles = 1000;
        MinMaxGradient m_StartColor = Color.white;
        MinMaxCurve m_StartSize = 1f, m_StartLifetime = 5f, m_StartSpeed = 5f;
        MinMaxCurve m_NoiseStrength = 1f, m_NoisePosition = 1f, m_NoiseRotation = 0f, m_NoiseSize = 0f;
        ParticleSystemNoiseQuality m_NoiseQuality = ParticleSystemNoiseQuality.High;
        Vector3 m_ShapePosition, m_ShapeRotation, m_ShapeScale = Vector3.one;

        // Live state (a clone starts empty and stopped).
        [NonSerialized] List<Particle> m_Particles = new List<Particle>();
        [NonSerialized] bool m_Playing;
        [NonSerialized] float m_PlayStart;

        public MainModule main => new MainModule(this);
        public NoiseModule noise => new NoiseModule(this);
        public ShapeModule shape => new ShapeModule(this);

        // Playing until Stop, or until duration (scaled time) has passed when not looping.
        public bool isPlaying => m_Playing && (m_Loop || Time.time - m_PlayStart < m_Duration);
        public bool isStopped => !isPlaying;
        public int particleCount => m_Particles.Count;

        IEnumerable<ParticleSystem> Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
                if (!ps.isPlaying) { ps.m_Playing = true; ps.m_PlayStart = Time.time; }
        }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { foreach (ParticleSystem ps in Systems(withChildren)) ps.m_Playing = false; }
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { foreach (ParticleSystem ps in Systems(withChildren)) ps.m_Particles.Clear(); }

        public void SetParticles(Particle[] particles) => SetParticles(particles, particles.Length);
        public void SetParticles(Particle[] particles, int size)
        {
            m_Particles.Clear();
            for (int i = 0; i < Math.Min(size, particles.Length) && i < m_MaxParticles; i++) m_Particles.Add(particles[i]);
        }
        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, m_Particles.Count);
            m_Particles.CopyTo(0, particles, 0, n);
            return n;
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float startSize { get; set; }
            public Color32 startColor { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
            public float rotation { get; set; }
        }

        public struct MinMaxCurve
        {
            float m_ConstantMin, m_ConstantMax;
            public ParticleSystemCurveMode mode { get; set; }
            public MinMaxCurve(float constant) : this() { m_ConstantMax = constant; }
            public MinMaxCurve(float min, float max) : this() { mode = ParticleSystemCurveMode.TwoConstants; m_ConstantMin = min; m_ConstantMax = max; }
            public float constant { get => m_ConstantMax; set => m_ConstantMax = value; } // shares storage with constantMax, as in Unity
            public float constantMin { get => m_ConstantMin; set => m_ConstantMin = value; }
            public float constantMax { get => m_ConstantMax; set => m_ConstantMax = value; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public Color color { get; set; }
            public Gradient gradient { get; set; }
            public MinMaxGradient(Color color) : this() { this.color = color; }
            public MinMaxGradient(Gradient gradient) : this() { this.gradient = gradient; color = Color.white; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
            public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient(gradient);
        }

        // Module views write through to their particle system, as in Unity.
        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public float duration { get => ps.m_Duration; set => ps.m_Duration = value; }
            public bool loop { get => ps.m_Loop; set => ps.m_Loop = value; }
            public bool playOnAwake { get => ps.m_PlayOnAwake; set => ps.m_PlayOnAwake = value; }
            public int maxParticles { get => ps.m_MaxParticles; set => ps.m_MaxParticles = value; }
            public MinMaxGradient startColor { get => ps.m_StartColor; set => ps.m_StartColor = value; }
            public MinMaxCurve startSize { get => ps.m_StartSize; set => ps.m_StartSize = value; }
            public MinMaxCurve startLifetime { get => ps.m_StartLifetime; set => ps.m_StartLifetime = value; }
            public MinMaxCurve startSpeed { get => ps.m_StartSpeed; set => ps.m_StartSpeed = value; }
        }

        public struct NoiseModule
        {
            readonly ParticleSystem ps;
            internal NoiseModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get => ps.m_NoiseEnabled; set => ps.m_NoiseEnabled = value; }
            public MinMaxCurve strength { get => ps.m_NoiseStrength; set => ps.m_NoiseStrength = value; }
            public float frequency { get => ps.m_NoiseFrequency; set => ps.m_NoiseFrequency = value; }
            public ParticleSystemNoiseQuality quality { get => ps.m_NoiseQuality; set => ps.m_NoiseQuality = value; }
            public MinMaxCurve positionAmount { get => ps.m_NoisePosition; set => ps.m_NoisePosition = value; }
            public MinMaxCurve rotationAmount { get => ps.m_NoiseRotation; set => ps.m_NoiseRotation = value; }
            public MinMaxCurve sizeAmount { get => ps.m_NoiseSize; set => ps.m_NoiseSize = value; }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem ps;
            internal ShapeModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get => ps.m_ShapeEnabled; set => ps.m_ShapeEnabled = value; }
            public Vector3 position { get => ps.m_ShapePosition; set => ps.m_ShapePosition = value; }
            public Vector3 rotation { get => ps.m_ShapeRotation; set => ps.m_ShapeRotation = value; }
            public Vector3 scale { get => ps.m_ShapeScale; set => ps.m_ShapeScale = value; }
            public float radius { get => ps.m_ShapeRadius; set => ps.m_ShapeRadius = value; }
        }
    }
}
