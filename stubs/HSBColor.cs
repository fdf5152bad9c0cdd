// Stand-in for the colour helper script HSBColor: hue/saturation/brightness colours (all 0..1) and their blend.
using System;
using UnityEngine;

[Serializable]
public struct HSBColor
{
    public float h, s, b, a;

    public HSBColor(float h, float s, float b, float a) { this.h = h; this.s = s; this.b = b; this.a = a; }
    public HSBColor(float h, float s, float b) : this(h, s, b, 1f) { }
    public HSBColor(Color col) { this = FromColor(col); }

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

    public static Color ToColor(HSBColor hsb)
    {
        float r = hsb.b, g = hsb.b, bl = hsb.b;
        if (hsb.s != 0f)
        {
            float max = hsb.b, dif = hsb.b * hsb.s, min = max - dif, h = hsb.h * 360f;
            if (h < 60f) { r = max; g = h * dif / 60f + min; bl = min; }
            else if (h < 120f) { r = -(h - 120f) * dif / 60f + min; g = max; bl = min; }
            else if (h < 180f) { r = min; g = max; bl = (h - 120f) * dif / 60f + min; }
            else if (h < 240f) { r = min; g = -(h - 240f) * dif / 60f + min; bl = max; }
            else if (h < 300f) { r = (h - 240f) * dif / 60f + min; g = min; bl = max; }
            else if (h <= 360f) { r = max; g = min; bl = -(h - 360f) * dif / 60f + min; }
            else { r = g = bl = 0f; }
        }
        return new Color(Mathf.Clamp01(r), Mathf.Clamp01(g), Mathf.Clamp01(bl), hsb.a);
    }

    public Color ToColor() => ToColor(this);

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

    public override string ToString() => $"H:{h} S:{s} B:{b}";
}
