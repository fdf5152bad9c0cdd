// Stand-in for the Unity engine (UnityEngine): the screen size (a fixed 1920x1080 here).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }
}
