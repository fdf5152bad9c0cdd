// Stand-in for the Unity UI package (UnityEngine.UI): how a Selectable finds its neighbours.
namespace UnityEngine.UI
{
    public struct Navigation
    {
        public enum Mode { Automatic, Explicit } // Automatic (the nearest in that direction) by default

        public Mode mode { get; set; }
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
    }
}
