// Stand-in for the Unity Input System (UnityEngine.InputSystem): the keyboard, always present.
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public class Keyboard
    {
        /// <summary>
        /// A fixed instance in this stub, so it is never null, unlike the Input System, where
        /// current is null while no keyboard is present.
        /// </summary>
        public static Keyboard current { get; } = new Keyboard();

        // Each key is read from the host under its Input System name ("upArrow").
        public KeyControl spaceKey { get; } = new KeyControl("space");
        public KeyControl enterKey { get; } = new KeyControl("enter");
        public KeyControl tabKey { get; } = new KeyControl("tab");
        public KeyControl backspaceKey { get; } = new KeyControl("backspace");
        public KeyControl escapeKey { get; } = new KeyControl("escape");
        public KeyControl upArrowKey { get; } = new KeyControl("upArrow");
        public KeyControl downArrowKey { get; } = new KeyControl("downArrow");
        public KeyControl leftArrowKey { get; } = new KeyControl("leftArrow");
        public KeyControl rightArrowKey { get; } = new KeyControl("rightArrow");
        public KeyControl aKey { get; } = new KeyControl("a");
        public KeyControl dKey { get; } = new KeyControl("d");
        public KeyControl eKey { get; } = new KeyControl("e");
        public KeyControl jKey { get; } = new KeyControl("j");
        public KeyControl kKey { get; } = new KeyControl("k");
        public KeyControl qKey { get; } = new KeyControl("q");
        public KeyControl sKey { get; } = new KeyControl("s");
        public KeyControl wKey { get; } = new KeyControl("w");
    }
}
