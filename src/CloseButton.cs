using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Marker component: ClosePopupWindow finds the close Button through this type.
/// </summary>
public class CloseButton : MonoBehaviour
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
