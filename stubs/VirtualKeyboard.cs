// Stand-in for the OS touch keyboard (VirtualKeyboard): there is none here, so showing and hiding do nothing.
public class VirtualKeyboard
{
    public void ShowTouchKeyboard() { }
    public void HideTouchKeyboard() { }
}
