// Stand-in for the Unity engine (UnityEngine): Resources.Load of the assets the host registered.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // A component type asked of a prefab gives that prefab's component.
        public static T Load<T>(string path) where T : Object =>
            assets.TryGetValue(path, out Object a) ? a as T ?? (a as GameObject)?.GetComponent<T>() : null;
    }
}
