/*
* Manière de communiquer avec PiouPiou (ordre du menu déroulant des options).
* Gamepad : la manette si elle est branchée, sinon le clavier / souris.
*/
public enum ControllerChoice
{
    Gamepad,
    MouseKeyboard,
}
