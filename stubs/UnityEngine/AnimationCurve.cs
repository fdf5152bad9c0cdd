// Stand-in for the Unity engine (UnityEngine): animation curves (keys with tangents, Hermite like Unity).
using System;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    public enum WrapMode { Clamp, Loop }

    [Serializable]
    public class AnimationCurve
    {
        readonly Keyframe[] keys; // in time order

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public WrapMode postWrapMode { get; set; }

        // Clamped before the first key; after the last one clamped or repeated (Loop); cubic Hermite between
        // keys (tangents equal to the slope give a straight line, zero tangents an ease).
        public float Evaluate(float t)
        {
            Keyframe first = keys[0], last = keys[keys.Length - 1];
            if (postWrapMode == WrapMode.Loop && t > last.time) t = first.time + Mathf.Repeat(t - first.time, last.time - first.time);
            if (t <= first.time) return first.value;
            if (t >= last.time) return last.value;
            int i = 0;
            while (t >= keys[i + 1].time) i++;
            Keyframe a = keys[i], b = keys[i + 1];
            float dt = b.time - a.time, s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * dt * a.outTangent
                 + (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * dt * b.inTangent;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float k = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, k), new Keyframe(timeEnd, valueEnd, k, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
    }
}
