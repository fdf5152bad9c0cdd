using UnityEngine;

/*
* Class permettant de centraliser certains calculs mathématiques au besoin
*/
public class MathHelper : MonoBehaviour
{
    /// <summary>
    /// Maps min to 0 and max to 1 without clamping; for example, 15 in the range 10 to 20 gives
    /// 0.5.
    /// </summary>
    public static float Normalize(float value, float min, float max)
    {
        return (value - min) / (max - min);
    }
}
