// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes built by host-registered builders.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    internal sealed class SceneRec
    {
        internal string name;
        internal int buildIndex = -1, handle;
        internal bool loaded, live; // live: builder finished (or the kept set)
    }

    public struct Scene
    {
        internal readonly int h;
        internal Scene(SceneRec rec) { h = rec != null && SceneManager.handles.ContainsKey(rec.handle) ? rec.handle : 0; }
        SceneRec Rec => h != 0 && SceneManager.handles.TryGetValue(h, out SceneRec r) ? r : null;

        public string name => Rec?.name;
        public int buildIndex => Rec?.buildIndex ?? -1;
        public bool isLoaded => Rec?.loaded ?? false;
        public bool IsValid() => Rec != null;
        public GameObject[] GetRootGameObjects()
        {
            var list = new List<GameObject>();
            SceneRec rec = Rec;
            if (rec != null)
                foreach (GameObject go in Engine.all)
                    if (!go.destroyed && go.transform.parentT == null && go.sceneRec == rec) list.Add(go);
            return list.ToArray();
        }

        public static bool operator ==(Scene a, Scene b) => a.h == b.h;
        public static bool operator !=(Scene a, Scene b) => a.h != b.h;
        public override bool Equals(object o) => o is Scene s && s.h == h;
        public override int GetHashCode() => h;
    }

    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> registered = new List<(string, Action)>();
        internal static readonly Dictionary<int, SceneRec> handles = new Dictionary<int, SceneRec>();
        static readonly List<SceneRec> loaded = new List<SceneRec>();
        static readonly List<(int index, LoadSceneMode mode)> requests = new List<(int, LoadSceneMode)>();
        static readonly List<(AsyncOperation op, int index, LoadSceneMode mode, int frame)> asyncLoads = new List<(AsyncOperation, int, LoadSceneMode, int)>();
        static SceneRec active, building;
        static int lastHandle;
        internal static SceneRec kept = NewKept();
        internal static readonly SceneRec prefabs = new SceneRec { name = "", handle = -1 };

        static SceneRec NewKept()
        {
            var r = new SceneRec { name = "DontDestroyOnLoad", handle = ++lastHandle, loaded = true, live = true };
            handles[r.handle] = r;
            return r;
        }

        // Where a new root object goes: the scene being built, else the active one.
        internal static SceneRec DefaultTarget() => building ?? active;

        public static int sceneCount => loaded.Count;
        public static int sceneCountInBuildSettings => registered.Count;
        public static Scene GetActiveScene() => new Scene(active);
        public static Scene GetSceneByName(string name) => new Scene(loaded.Find(r => r.name == name));
        public static Scene GetSceneByBuildIndex(int buildIndex) => new Scene(loaded.Find(r => r.buildIndex == buildIndex));

        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Request(IndexOf(sceneName), mode, sceneName);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Request(sceneBuildIndex, mode, "#" + sceneBuildIndex);

        // Progress 0.3, 0.6, 0.9 at the ends of the next three frames; the load at the end of the one after.
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(IndexOf(sceneName), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => LoadSceneAsync(IndexOf(sceneName), mode);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            if (!Known(sceneBuildIndex, "#" + sceneBuildIndex)) return null;
            var op = new AsyncOperation();
            asyncLoads.Add((op, sceneBuildIndex, mode, Time.frames));
            return op;
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (!scene.IsValid()) throw new ArgumentException("SceneManager.MoveGameObjectToScene: Scene is not valid.");
            if (go == null) throw new ArgumentException("SceneManager.MoveGameObjectToScene: GameObject is null.");
            if (go.transform.parentT != null) throw new ArgumentException("Gameobject is not a root in a scene");
            bool was = Engine.Desired(go);
            go.sceneRec = handles[scene.h];
            if (was != Engine.Desired(go)) Engine.SyncTree(go);
        }

        // Destroys the scene's objects, unless it is the active scene (then nothing happens).
        [Obsolete("Use SceneManager.UnloadSceneAsync.")]
        public static bool UnloadScene(Scene scene)
        {
            SceneRec rec = scene.IsValid() ? handles[scene.h] : null;
            if (rec == null || !rec.loaded || rec == active || rec == kept) return false;
            Unload(rec);
            return true;
        }

        static int IndexOf(string name) => registered.FindIndex(r => r.name == name);
        static bool Known(int index, string what)
        {
            if (index >= 0 && index < registered.Count) return true;
            Debug.LogError("Scene '" + what + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return false;
        }
        static void Request(int index, LoadSceneMode mode, string what)
        {
            if (Known(index, what)) requests.Add((index, mode));
        }
        internal static void Request(int index) => requests.Add((index, LoadSceneMode.Single));

        internal static void TickAsync()
        {
            foreach (var a in asyncLoads.ToArray())
            {
                int k = Time.frames - a.frame;
                if (k <= 0) continue;
                if (k <= 4) { a.op.progress = 0.3f * Math.Min(k, 3); continue; }
                asyncLoads.Remove(a);
                requests.Add((a.index, a.mode));
                Engine.Settle();
                a.op.progress = 1f;
                a.op.isDone = true;
            }
        }

        // Carries out the oldest pending load; false when none is pending.
        internal static bool LoadNext()
        {
            if (requests.Count == 0) return false;
            var (index, mode) = requests[0];
            requests.RemoveAt(0);
            if (mode == LoadSceneMode.Single)
            {
                active = null;
                foreach (SceneRec r in loaded.ToArray()) Unload(r);
            }
            var rec = new SceneRec { name = registered[index].name, buildIndex = index, handle = ++lastHandle, loaded = true };
            handles[rec.handle] = rec;
            loaded.Add(rec);
            if (mode == LoadSceneMode.Single || active == null) active = rec;
            SceneRec before = building;
            building = rec;
            try { registered[index].build?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building = before; }
            // Awake/OnEnable once the whole scene exists, object by object in creation order.
            rec.live = true;
            List<GameObject> all = Engine.all;
            for (int i = 0, n = all.Count; i < n; i++)
                if (!all[i].destroyed && all[i].RootRec == rec) Engine.SyncObject(all[i]);
            return true;
        }

        static void Unload(SceneRec rec)
        {
            rec.loaded = rec.live = false;
            loaded.Remove(rec);
            foreach (GameObject go in Engine.all.ToArray())
                if (!go.destroyed && go.transform.parentT == null && go.sceneRec == rec) Engine.DestroyNow(go);
        }

        internal static IEnumerable<GameObject> LiveRoots()
        {
            foreach (GameObject go in Engine.all.ToArray())
                if (!go.destroyed && go.transform.parentT == null && go.sceneRec != null && go.sceneRec.loaded) yield return go;
        }

        internal static void Reset()
        {
            registered.Clear();
            handles.Clear();
            loaded.Clear();
            requests.Clear();
            asyncLoads.Clear();
            active = building = null;
            kept = NewKept();
        }
    }
}
