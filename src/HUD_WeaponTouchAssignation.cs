/*
 * Keeps the four HUD action slots in step with the controls and the equipped weapons. Start finds
 * the child GUIWeaponContainer objects, files each under a field by its action and gives it its
 * button sprite from the InputManager, with the weapon slots starting empty. Later, each
 * weaponChange event reaches UpdatingAssignation, which puts the new weapon's sprite and outline
 * colour into the left or right slot.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/*
* Class permettant de gérer l'interface du HUD relié aux armes
*/
public class HUD_WeaponTouchAssignation : MonoBehaviour
{
    public GUIWeaponContainer actionShoot; // tirer
    public GUIWeaponContainer actionOther; // laser
    public GUIWeaponContainer leftWeapon; // arme gauche
    public GUIWeaponContainer rightWeapon; // arme droite

    public void Awake()
    {
        // Registering in Awake puts the listener in place before any Start runs.
        SpacePiouPiouEvents.weaponChange.AddListener(UpdatingAssignation);
    }
    // Start is called before the first frame update
    public void Start()
    {
        //on recupere les buttons du Hud
        GUIWeaponContainer[] components = GetComponentsInChildren<GUIWeaponContainer>();

        // A container whose action matches none of the four cases is left alone. If two share an
        // action, the later one ends up in the field.
        foreach (GUIWeaponContainer button in components)
        {
            var input = FindObjectOfType<InputManager>();
            if (button.action == ActionsEnum.Shoot_Basic)
            {
                actionShoot = button;
                actionShoot.SetButtonImage(input.actionButtons[ActionsEnum.Shoot_Basic]);
            }
            else if (button.action == ActionsEnum.Other_Action)
            {
                actionOther = button;
                actionOther.SetButtonImage(input.actionButtons[ActionsEnum.Other_Action]);
                // A null sprite makes the weapon image fully transparent, so the slot shows only
                // its white frame until a weapon is equipped.
                actionOther.SetWeaponImage(null, Color.white);
            }
            else if (button.action == ActionsEnum.Shoot_Right_Weapon)
            {
                rightWeapon = button;
                rightWeapon.SetButtonImage(input.actionButtons[ActionsEnum.Shoot_Right_Weapon]);
                rightWeapon.SetWeaponImage(null, Color.white);
            }
            else if (button.action == ActionsEnum.Shoot_Left_Weapon)
            {
                leftWeapon = button;
                leftWeapon.SetButtonImage(input.actionButtons[ActionsEnum.Shoot_Left_Weapon]);
                leftWeapon.SetWeaponImage(null, Color.white);
            }
        }
    }

    public void UpdatingAssignation(EquipEventData data)
    {
        // Uses the first SpriteRenderer found on the weapon or its children, and that material's
        // outline colour becomes the slot's frame colour. Actions other than the two equip ones
        // change nothing.
        SpriteRenderer sprite = SpriteHelper.GetAllGameobjectSprites(data.weapon)[0];
        if (data.input.action == ActionsEnum.Equip_Throw_Left_Weapon)
        {
            leftWeapon.SetWeaponImage(
                SpriteHelper.GetAllGameobjectSprites(data.weapon)[0].sprite,
                sprite.material.GetColor("_OutlineColor")
           );
        }

        if (data.input.action == ActionsEnum.Equip_Throw_Right_Weapon)
        {
            rightWeapon.SetWeaponImage(
                SpriteHelper.GetAllGameobjectSprites(data.weapon)[0].sprite,
                sprite.material.GetColor("_OutlineColor")
               );
        }
    }
}
