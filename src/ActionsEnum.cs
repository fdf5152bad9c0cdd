/*
* Les actions du joueur, dans l'ordre des textes de Translation (ActionsFr / ActionsEn)
*/
public enum ActionsEnum
{
    Analog,
    Aim,
    Shoot_Basic,
    Equip_Throw_Left_Weapon,
    Equip_Throw_Right_Weapon,
    Shoot_Left_Weapon,
    Shoot_Right_Weapon,
    Open_Menu,
    Back_Action,
    Other_Action,
    Move_Up,
    Move_Down,
    Move_Left,
    Move_Right,
}
