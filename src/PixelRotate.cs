using UnityEngine;

/*
* Rotation "pixel art" : l'angle avance par crans, et l'arme se retourne quand elle vise à gauche
*/
public class PixelRotate : MonoBehaviour
{
    [Header("Taille d'un cran de rotation, en degrés")]
    public float step = 22.5f;

    public void SetRotate(float angle)
    {
        // Angle ramené dans [-180, 180[ puis arrondi au cran le plus proche
        angle = Mathf.Repeat(angle + 180f, 360f) - 180f;
        float snapped = step > 0 ? Mathf.FloorToInt(angle / step + 0.5f) * step : angle;
        transform.eulerAngles = new Vector3(0, 0, snapped);

        // Vers la gauche, le sprite serait à l'envers : on le retourne verticalement
        Vector3 scale = transform.localScale;
        scale.y = Mathf.Abs(scale.y) * (Mathf.Abs(snapped) > 90f ? -1f : 1f);
        transform.localScale = scale;
    }
}
