using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Reads the gamepad or the keyboard and mouse (per the options) and gives the player's actions,
/// movement, aim and the button sprite of each action. Lives on the kept __App object.
/// </summary>
public class InputManager : MonoBehaviour
{
    public static InputManager instance;

    /*
    * Lien entre une main (gauche / droite) et son action d'équipement, transmis au HUD
    */
    [Serializable]
    public class InputLinking
    {
        public ActionsEnum action;
        public InputLinking(ActionsEnum action) { this.action = action; }
    }

    [Header("Sprites des boutons, rangés dans l'ordre d'ActionsEnum")]
    public Sprite[] keyboardButtons;
    public Sprite[] gamepadButtons;
    [Header("Zone morte des sticks")]
    public float deadZone = 0.3f;

    public GameControls controls;
    public Keyboard keyboard;
    public bool useGamePad;
    public bool useMouseKeyBoard = true;
    public Dictionary<ActionsEnum, bool> actions = new Dictionary<ActionsEnum, bool>();
    public Dictionary<ActionsEnum, Sprite> actionButtons = new Dictionary<ActionsEnum, Sprite>();
    public Vector2 move;
    public Vector2 mousePosition;
    public Vector2 stickOrientation;
    // Vrai quand le stick / les flèches sont revenus au repos (les menus le remettent à faux)
    public bool analogueIsAvaible = true;

    public InputLinking Equip_Throw_Left_Weapon = new InputLinking(ActionsEnum.Equip_Throw_Left_Weapon);
    public InputLinking Equip_Throw_Right_Weapon = new InputLinking(ActionsEnum.Equip_Throw_Right_Weapon);

    private bool buttonsForGamepad;

    void Awake()
    {
        instance = this;
        controls = new GameControls();
        controls.Enable();
        AssociateActions();
    }

    void Update()
    {
        AssociateActions();
    }

    /// <summary>
    /// Picks the device, then fills actions, move, mousePosition and stickOrientation from it. Safe
    /// to call several times a frame.
    /// </summary>
    public void AssociateActions()
    {
        keyboard = Keyboard.current;
        Mouse mouse = Mouse.current;
        Gamepad pad = Gamepad.current;
        // Sans OptionManager (scène lancée seule) : manette dès qu'elle est branchée
        ControllerChoice choice = OptionManager.instance != null ? OptionManager.instance.controller : ControllerChoice.Gamepad;
        useGamePad = choice == ControllerChoice.Gamepad && pad != null;
        useMouseKeyBoard = !useGamePad;
        if (actionButtons.Count == 0 || buttonsForGamepad != useGamePad)
            FillActionButtons();

        mousePosition = mouse != null ? mouse.position.ReadValue() : Vector2.zero;
        if (useGamePad)
        {
            Vector2 stick = pad.leftStick.ReadValue();
            move = stick.magnitude > deadZone ? stick
                : Digital(pad.dpad.up.isPressed, pad.dpad.down.isPressed, pad.dpad.left.isPressed, pad.dpad.right.isPressed);
            stickOrientation = pad.rightStick.ReadValue();
            actions[ActionsEnum.Aim] = stickOrientation.magnitude > deadZone;
            actions[ActionsEnum.Shoot_Basic] = pad.buttonWest.isPressed;
            actions[ActionsEnum.Shoot_Left_Weapon] = pad.leftTrigger.isPressed;
            actions[ActionsEnum.Shoot_Right_Weapon] = pad.rightTrigger.isPressed;
            actions[ActionsEnum.Equip_Throw_Left_Weapon] = pad.leftShoulder.isPressed;
            actions[ActionsEnum.Equip_Throw_Right_Weapon] = pad.rightShoulder.isPressed;
            actions[ActionsEnum.Other_Action] = pad.buttonEast.isPressed;
            actions[ActionsEnum.Open_Menu] = pad.startButton.isPressed;
            actions[ActionsEnum.Back_Action] = pad.selectButton.isPressed;
        }
        else
        {
            Keyboard k = keyboard;
            move = Digital(k.wKey.isPressed || k.upArrowKey.isPressed, k.sKey.isPressed || k.downArrowKey.isPressed,
                k.aKey.isPressed || k.leftArrowKey.isPressed, k.dKey.isPressed || k.rightArrowKey.isPressed);
            stickOrientation = Vector2.zero;
            actions[ActionsEnum.Aim] = mouse != null;
            actions[ActionsEnum.Shoot_Basic] = k.spaceKey.isPressed;
            actions[ActionsEnum.Shoot_Left_Weapon] = (mouse != null && mouse.leftButton.isPressed) || k.jKey.isPressed;
            actions[ActionsEnum.Shoot_Right_Weapon] = (mouse != null && mouse.rightButton.isPressed) || k.kKey.isPressed;
            actions[ActionsEnum.Equip_Throw_Left_Weapon] = k.qKey.isPressed;
            actions[ActionsEnum.Equip_Throw_Right_Weapon] = k.eKey.isPressed;
            actions[ActionsEnum.Other_Action] = k.escapeKey.isPressed;
            actions[ActionsEnum.Open_Menu] = k.escapeKey.isPressed;
            actions[ActionsEnum.Back_Action] = k.backspaceKey.isPressed;
        }
        actions[ActionsEnum.Analog] = move.magnitude > deadZone;
        actions[ActionsEnum.Move_Up] = move.y > deadZone;
        actions[ActionsEnum.Move_Down] = move.y < -deadZone;
        actions[ActionsEnum.Move_Left] = move.x < -deadZone;
        actions[ActionsEnum.Move_Right] = move.x > deadZone;
        if (!actions[ActionsEnum.Analog])
            analogueIsAvaible = true;
    }

    // Vecteur de 4 directions tout-ou-rien, normalisé en diagonale
    private static Vector2 Digital(bool up, bool down, bool left, bool right)
    {
        Vector2 v = new Vector2((right ? 1f : 0f) - (left ? 1f : 0f), (up ? 1f : 0f) - (down ? 1f : 0f));
        return v.magnitude > 1f ? v.normalized : v;
    }

    // Sprites des boutons du périphérique courant, rangés par (int)ActionsEnum
    private void FillActionButtons()
    {
        buttonsForGamepad = useGamePad;
        Sprite[] sprites = useGamePad ? gamepadButtons : keyboardButtons;
        foreach (ActionsEnum action in Enum.GetValues(typeof(ActionsEnum)))
            actionButtons[action] = sprites != null && (int)action < sprites.Length ? sprites[(int)action] : null;
    }
}
