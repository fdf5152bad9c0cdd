using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WeaponDescription_Description : MonoBehaviour
{
    public TMP_Text description;
    // Start is called before the first frame update
    void Start()
    {
        // Takes the first TMP_Text on this object or its children.
        description = GetComponentInChildren<TMP_Text>();
    }
    
}
