// Stand-in for the camera-shake asset (EZCameraShake): shakes the object it sits on, then lets it settle back exactly.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        // How far each axis moves for a shake of magnitude 1 (the asset's default).
        static readonly Vector3 PosInfluence = new Vector3(0.15f, 0.15f, 0.15f);

        [System.NonSerialized] readonly List<CameraShakeInstance> shakes = new List<CameraShakeInstance>();
        [System.NonSerialized] Vector3 appliedOffset, restPosition, shakenPosition;

        void Awake() { Instance = this; }

        void OnDestroy() { if (Instance == this) Instance = null; }

        public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            var shake = new CameraShakeInstance(magnitude, roughness, fadeInTime, fadeOutTime);
            shakes.Add(shake);
            return shake;
        }

        // Takes back last frame's offset, sums the running shakes (unscaled time), applies the new offset.
        // If nothing else moved the object since, the rest position is restored bit for bit.
        void LateUpdate()
        {
            Vector3 now = transform.localPosition;
            Vector3 rest = now.Equals(shakenPosition) ? restPosition : now - appliedOffset;
            if (shakes.Count == 0 && appliedOffset.Equals(Vector3.zero)) { restPosition = shakenPosition = now; return; }
            Vector3 sum = Vector3.zero;
            for (int i = shakes.Count - 1; i >= 0; i--)
            {
                CameraShakeInstance s = shakes[i];
                if (s.IsFinished) { shakes.RemoveAt(i); continue; }
                sum += Vector3.Scale(s.UpdateShake(Time.unscaledDeltaTime), PosInfluence);
                if (s.IsFinished) shakes.RemoveAt(i);
            }
            appliedOffset = shakes.Count > 0 ? sum : Vector3.zero;
            restPosition = rest;
            shakenPosition = rest + appliedOffset;
            transform.localPosition = shakenPosition;
        }
    }

    // One shake: magnitude x a fade-in/fade-out envelope x smooth noise whose speed is the roughness.
    public class CameraShakeInstance
    {
        readonly float magnitude, roughness, fadeIn, fadeOut;
        float elapsed, tick;

        internal CameraShakeInstance(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            this.magnitude = magnitude;
            this.roughness = roughness;
            fadeIn = fadeInTime;
            fadeOut = fadeOutTime;
            tick = Random.Range(-100f, 100f);
        }

        internal bool IsFinished => elapsed >= fadeIn + fadeOut && elapsed > 0f;

        float Fade => fadeIn > 0f && elapsed < fadeIn ? elapsed / fadeIn
            : fadeOut > 0f ? Mathf.Clamp01(1f - (elapsed - fadeIn) / fadeOut) : 0f;

        // Advances by dt and returns this frame's offset (each axis within +-magnitude/2).
        internal Vector3 UpdateShake(float dt)
        {
            elapsed += dt;
            tick += dt * roughness;
            Vector3 noise = new Vector3(Mathf.PerlinNoise(tick, 0f) - 0.5f, Mathf.PerlinNoise(0f, tick) - 0.5f, Mathf.PerlinNoise(tick, tick) - 0.5f);
            return noise * magnitude * Fade;
        }
    }
}
