// Stand-in for the Unity engine (UnityEngine): colour gradients (colour and alpha keys, linear blend).
using System;

namespace UnityEngine
{
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        GradientColorKey[] m_Color; // in time order
        GradientAlphaKey[] m_Alpha;

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { m_Color = colorKeys; m_Alpha = alphaKeys; }

        public Color Evaluate(float t)
        {
            int i = Segment(m_Color.Length, k => m_Color[k].time, t, out float f);
            Color c = Color.LerpUnclamped(m_Color[i].color, m_Color[Math.Min(i + 1, m_Color.Length - 1)].color, f);
            i = Segment(m_Alpha.Length, k => m_Alpha[k].time, t, out f);
            c.a = Mathf.LerpUnclamped(m_Alpha[i].alpha, m_Alpha[Math.Min(i + 1, m_Alpha.Length - 1)].alpha, f);
            return c;
        }

        // Index of the key at or before t and the blend towards the next one (clamped at both ends).
        static int Segment(int n, Func<int, float> time, float t, out float f)
        {
            f = 0f;
            if (t <= time(0)) return 0;
            for (int i = 0; i < n - 1; i++)
                if (t < time(i + 1))
                {
                    float span = time(i + 1) - time(i);
                    f = span > 0f ? (t - time(i)) / span : 0f;
                    return i;
                }
            return n - 1;
        }
    }
}
