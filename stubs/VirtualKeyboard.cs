// Stand-in for the OS touch keyboard (VirtualKeyboard): there is none here, so it only records whether it is shown.
public class VirtualKeyboard
{
    public static bool IsShown { get; private set; }

    public void ShowTouchKeyboard() { IsShown = true; }
    public void HideTouchKeyboard() { IsShown = false; }
}
