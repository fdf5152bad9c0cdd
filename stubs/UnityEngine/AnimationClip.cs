// Stand-in for the Unity engine (UnityEngine): animation clips (only their length; nothing is animated).
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; internal set; } = 1f;
        public float frameRate { get; set; } = 60f;
    }
}
