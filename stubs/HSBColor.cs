// Stand-in for the colour helper script HSBColor: hue/saturation/brightness colours (all 0..1) and their blend.
using System;
using UnityEngine;

[Serializable]
public struct HSBColor
{
    public float h, s, b, a;

    public HSBColor(float h, float s, float b, float a) { this.h = h; this.s = s; this.b = b; this.a = a; }

    public static HSBColor FromColor(Color c)
    {
        var ret = new HSBColor(0f, 0f, 0f, c.a);
        float max = Math.Max(c.r, Math.Max(c.g, c.b));
        if (max <= 0f) return ret;
        float min = Math.Min(c.r, Math.Min(c.g, c.b)), dif = max - min;
        if (dif > 0f)
        {
            float deg = c.g == max ? (c.b - c.r) / dif * 60f + 120f
                      : c.b == max ? (c.r - c.g) / dif * 60f + 240f
                      : (c.g - c.b) / dif * 60f;
            if (deg < 0f) deg += 360f;
            ret.h = deg / 360f;
        }
        ret.s = dif / max;
        ret.b = max;
        return ret;
    }

    public Color ToColor()
    {
        float r = b, g = b, bl = b;
        if (s != 0f)
        {
            float max = b, dif = b * s, min = max - dif, hue = h * 360f;
            if (hue < 60f) { r = max; g = hue * dif / 60f + min; bl = min; }
            else if (hue < 120f) { r = -(hue - 120f) * dif / 60f + min; g = max; bl = min; }
            else if (hue < 180f) { r = min; g = max; bl = (hue - 120f) * dif / 60f + min; }
            else if (hue < 240f) { r = min; g = -(hue - 240f) * dif / 60f + min; bl = max; }
            else if (hue < 300f) { r = (hue - 240f) * dif / 60f + min; g = min; bl = max; }
            else { r = max; g = min; bl = -(hue - 360f) * dif / 60f + min; }
        }
        return new Color(Mathf.Clamp01(r), Mathf.Clamp01(g), Mathf.Clamp01(bl), a);
    }

    // Hue turns the shorter way round; a black colour takes the other's hue and saturation,
    // a grey one the other's hue.
    public static HSBColor Lerp(HSBColor a, HSBColor b, float t)
    {
        float h, s;
        if (a.b == 0f) { h = b.h; s = b.s; }
        else if (b.b == 0f) { h = a.h; s = a.s; }
        else
        {
            if (a.s == 0f) h = b.h;
            else if (b.s == 0f) h = a.h;
            else h = Mathf.Repeat(Mathf.LerpAngle(a.h * 360f, b.h * 360f, t), 360f) / 360f;
            s = Mathf.Lerp(a.s, b.s, t);
        }
        return new HSBColor(h, s, Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
    }
}
