/*
 * Shows which input equips or throws each weapon. It looks up the sprites for both actions in the
 * InputManager's actionButtons and passes each one to the matching child button's image.
 */
using UnityEngine;

public class EquipPopup : MonoBehaviour
{

    public GameObject leftButton;
    public GameObject rightButton;
    // Start is called before the first frame update
    void Start()
    {
        InputManager inputManager = FindObjectOfType<InputManager>();

        leftButton = GetComponentInChildren<EquipButtonLeft>().gameObject;
        leftButton.GetComponent<EquipButtonLeft>().SetImage(inputManager.actionButtons[ActionsEnum.Equip_Throw_Left_Weapon]);

        rightButton = GetComponentInChildren<EquipButtonRight>().gameObject;
        rightButton.GetComponent<EquipButtonRight>().SetImage(inputManager.actionButtons[ActionsEnum.Equip_Throw_Right_Weapon]);
    }
}
