using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// No behaviour: Start and Update are empty.
/// </summary>
public class WeaponDescription_Damages : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
