// Stand-in for the Unity engine (UnityEngine): inspector and serialisation attributes (markers only).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    public class TextAreaAttribute : Attribute { }

    public class ColorUsageAttribute : Attribute { public ColorUsageAttribute(bool showAlpha, bool hdr) { } }

    public class HideInInspector : Attribute { }

    public class SerializeField : Attribute { }

    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}

namespace UnityEngine.Serialization
{
    // A placeholder: the game imports this namespace but uses nothing from it.
    public class FormerlySerializedAsAttribute : Attribute { }
}
