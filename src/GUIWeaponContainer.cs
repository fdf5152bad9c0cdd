using UnityEngine;
using UnityEngine.UI;

/*
* Class permettant de gérer les armes dans l'HUD
*/
public class GUIWeaponContainer : AbstractMonobehaviour
{
    public GameObject weapon;
    public GameObject button;
    public ActionsEnum action;

    public Color rarity;
    public Color coolDown;

    /*
    * Méthode permettant de personnaliser la couleur de l'image
    */
    public void SetWeaponImage(Sprite image, Color color)
    {
        // The slot background takes the given color. A null sprite sets the icon's alpha to 0, so
        // an empty slot shows only its background.
        GetComponent<Image>().color = color;
        Image item = weapon.GetComponent<Image>();
        item.sprite = image;

        if (image == null)
        {
            item.color = new Color(0f, 0f, 0f, 0f);
        }
        else
        {
            item.color = new Color(255f, 255f, 255f, 1f);
        }
    }

    /*
    * Méthode permettant de personnaliser l'image de l'action
    */
    public void SetButtonImage(Sprite image)
    {
        Image item = button.GetComponent<Image>();
        item.sprite = image;
    }

}
