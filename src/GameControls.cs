/*
 * Builds in code a single input action map named Xbox with seven button actions, each bound to one
 * gamepad control and one keyboard key, and exposes them through the XboxActions struct. The
 * actions report nothing until Enable has been called on the map. The escape key is bound to both
 * B and Start, so one press triggers both actions.
 */
using UnityEngine.InputSystem;

/// <summary>
/// The game's input actions, as the Input System generates them from GameControls.inputactions:
/// one map "Xbox" whose actions are bound to the gamepad and to the keyboard.
/// </summary>
public class GameControls
{
    private readonly InputActionMap m_Xbox;
    private readonly InputAction m_Xbox_A, m_Xbox_B, m_Xbox_UP, m_Xbox_DOWN, m_Xbox_LEFT, m_Xbox_RIGHT, m_Xbox_Start;

    public GameControls()
    {
        m_Xbox = new InputActionMap("Xbox");
        // m_Xbox must be assigned first, because AddButton adds every action to that map.
        m_Xbox_A = AddButton("A", "<Gamepad>/buttonSouth", "<Keyboard>/enter");
        m_Xbox_B = AddButton("B", "<Gamepad>/buttonEast", "<Keyboard>/escape");
        m_Xbox_UP = AddButton("UP", "<Gamepad>/dpad/up", "<Keyboard>/upArrow");
        m_Xbox_DOWN = AddButton("DOWN", "<Gamepad>/dpad/down", "<Keyboard>/downArrow");
        m_Xbox_LEFT = AddButton("LEFT", "<Gamepad>/dpad/left", "<Keyboard>/leftArrow");
        m_Xbox_RIGHT = AddButton("RIGHT", "<Gamepad>/dpad/right", "<Keyboard>/rightArrow");
        m_Xbox_Start = AddButton("Start", "<Gamepad>/start", "<Keyboard>/escape");
    }

    private InputAction AddButton(string name, params string[] bindings)
    {
        InputAction action = m_Xbox.AddAction(name, InputActionType.Button);
        foreach (string binding in bindings)
            action.AddBinding(binding);
        return action;
    }

    public void Enable() { m_Xbox.Enable(); }

    // Xbox
    public XboxActions Xbox => new XboxActions(this);

    public struct XboxActions
    {
        private GameControls m_Wrapper;
        /// <summary>
        /// Each read of Xbox creates a new struct, but every copy returns the same InputAction
        /// objects held by the wrapper.
        /// </summary>
        public XboxActions(GameControls wrapper) { m_Wrapper = wrapper; }
        public InputAction A => m_Wrapper.m_Xbox_A;
        public InputAction B => m_Wrapper.m_Xbox_B;
        public InputAction UP => m_Wrapper.m_Xbox_UP;
        public InputAction DOWN => m_Wrapper.m_Xbox_DOWN;
        public InputAction LEFT => m_Wrapper.m_Xbox_LEFT;
        public InputAction RIGHT => m_Wrapper.m_Xbox_RIGHT;
        public InputAction Start => m_Wrapper.m_Xbox_Start;
    }
}
