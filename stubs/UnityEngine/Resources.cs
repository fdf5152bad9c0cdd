// Stand-in for the Unity engine (UnityEngine): Resources.Load of the assets the host registered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (path == null || !assets.TryGetValue(path, out Object a) || !a) return null;
            if (type.IsInstanceOfType(a)) return a;
            // A component type asked of a prefab: that prefab's component.
            return a is GameObject g && typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : null;
        }
    }
}
