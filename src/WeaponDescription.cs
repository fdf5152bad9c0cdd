using UnityEngine;
using UnityEngine.UI;
using TMPro;


/// <summary>
/// Groups the title, description and munition panels, found among its children at Start.
/// </summary>
public class WeaponDescription : MonoBehaviour
{
    public WeaponDescription_Title title;
    public WeaponDescription_Description description;
    public WeaponDescription_Munition munition;
    // Start is called before the first frame update
    void Start()
    {
        //récupère les components de textes
        title = GetComponentInChildren<WeaponDescription_Title>();
        description = GetComponentInChildren<WeaponDescription_Description>();
        munition = GetComponentInChildren<WeaponDescription_Munition>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
