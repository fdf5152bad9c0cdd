/*
 * Sets this object's Image to the given sprite, fetching the component on each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipButtonRight : MonoBehaviour
{
    private Image button;
    public void SetImage(Sprite equipButton)
    {
        button = GetComponent<Image>();
        button.sprite = equipButton;
    }
}
