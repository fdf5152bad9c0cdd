using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WeaponDescription_Title : MonoBehaviour
{
    public TMP_Text title;
    public Image image;
    // Start is called before the first frame update
    void Start()
    {
        // Takes the first text and image on this object or its children.
        title = GetComponentInChildren<TMP_Text>();
        image = GetComponentInChildren<Image>();
    }
}
