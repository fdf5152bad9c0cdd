// Stand-in for the Unity engine (UnityEngine): application data folder, version and quit request.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(EngineHost.PersistentDataPath); return EngineHost.PersistentDataPath; }
        }
        public static string version => "1.0";
        public static void Quit() => EngineHost.QuitRequested = true;
    }
}
