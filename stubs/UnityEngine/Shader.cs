// Stand-in for the Unity engine (UnityEngine): shaders, known only by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> byName = new Dictionary<string, Shader>();

        Shader() { }

        // Every name resolves (there are no shader files here); the same name gives the same shader.
        public static Shader Find(string name)
        {
            name ??= "";
            lock (byName)
            {
                if (!byName.TryGetValue(name, out Shader s)) byName[name] = s = new Shader { name = name };
                return s;
            }
        }
    }
}
