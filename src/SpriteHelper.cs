/*
 * Static helpers for SpriteRenderers. ChangeGameObjectSpritesColor tints every renderer that
 * GetAllGameobjectSprites finds on an object and its children and returns them, and
 * HSBColorToColor forwards to HSBColor.ToColor.
 */
using UnityEngine;

/*
* Class permettant de centraliser des actions sur des méthodes
*/
public static class SpriteHelper
{
    public static SpriteRenderer[] ChangeGameObjectSpritesColor(GameObject other, Color color)
    {
        SpriteRenderer[] sprites = GetAllGameobjectSprites(other);
        foreach (SpriteRenderer sprite in sprites)
        {
            sprite.color = color;
        }
        return sprites;
    }

    public static SpriteRenderer[] GetAllGameobjectSprites(GameObject other)
    {
        return other.GetComponentsInChildren<SpriteRenderer>();
    }

    public static Color HSBColorToColor(HSBColor hsbColor)
    {
        return hsbColor.ToColor();
    }
}
