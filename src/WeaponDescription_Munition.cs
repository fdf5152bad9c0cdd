using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WeaponDescription_Munition : MonoBehaviour
{
    public TMP_Text description;
    public Image image;
    // Start is called before the first frame update
    void Start()
    {
        // Takes the first text and image on this object or its children.
        description = GetComponentInChildren<TMP_Text>();
        image = GetComponentInChildren<Image>();
    }
}
