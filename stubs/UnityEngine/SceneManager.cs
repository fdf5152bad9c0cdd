// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes built by host-registered builders, one loaded at a time.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    internal sealed class SceneRec
    {
        internal string name;
        internal int buildIndex = -1;
        internal bool loaded, live; // live: builder finished (or the kept set)
    }

    public struct Scene
    {
        internal readonly SceneRec rec;
        internal Scene(SceneRec rec) { this.rec = rec; }

        public string name => rec?.name;
        public int buildIndex => rec?.buildIndex ?? -1;
        public bool IsValid() => rec != null;
    }

    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> registered = new List<(string, Action)>();
        static readonly List<int> requests = new List<int>();
        static readonly List<(AsyncOperation op, int index, int frame)> asyncLoads = new List<(AsyncOperation, int, int)>();
        static SceneRec active, building;
        internal static SceneRec kept = NewKept();
        internal static readonly SceneRec prefabs = new SceneRec();

        static SceneRec NewKept() => new SceneRec { name = "DontDestroyOnLoad", loaded = true, live = true };

        // Where a new root object goes: the scene being built, else the active one.
        internal static SceneRec DefaultTarget() => building ?? active;

        public static Scene GetActiveScene() => new Scene(active);
        public static Scene GetSceneByName(string name) => new Scene(active != null && active.name == name ? active : null);

        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => requests.Add(IndexOf(sceneName));

        // Progress 0.3, 0.6, 0.9 at the ends of the next three frames; the load at the end of the one after.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation();
            asyncLoads.Add((op, sceneBuildIndex, Time.frames));
            return op;
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (!scene.IsValid()) throw new ArgumentException("SceneManager.MoveGameObjectToScene: Scene is not valid.");
            bool was = Engine.Desired(go);
            go.sceneRec = scene.rec;
            if (was != Engine.Desired(go)) Engine.SyncTree(go);
        }

        // Unity leaves the active scene alone, and here no other scene is ever loaded.
        public static bool UnloadScene(Scene scene) => false;

        internal static int IndexOf(string name) => registered.FindIndex(r => r.name == name);
        internal static void Request(int index) => requests.Add(index);

        internal static void TickAsync()
        {
            foreach (var a in asyncLoads.ToArray())
            {
                int k = Time.frames - a.frame;
                if (k <= 0) continue;
                if (k <= 4) { a.op.progress = 0.3f * Math.Min(k, 3); continue; }
                asyncLoads.Remove(a);
                requests.Add(a.index);
                Engine.Settle();
                a.op.progress = 1f;
                a.op.isDone = true;
            }
        }

        // Carries out the oldest pending load: the loaded scene goes, then the new one is built; false when none is pending.
        internal static bool LoadNext()
        {
            if (requests.Count == 0) return false;
            int index = requests[0];
            requests.RemoveAt(0);
            if (active != null)
            {
                SceneRec old = active;
                active = null;
                old.loaded = old.live = false;
                foreach (GameObject go in Engine.all.ToArray())
                    if (!go.destroyed && go.transform.parentT == null && go.sceneRec == old) Engine.DestroyNow(go);
            }
            active = building = new SceneRec { name = registered[index].name, buildIndex = index, loaded = true };
            registered[index].build();
            building = null;
            // Awake/OnEnable once the whole scene exists, object by object in creation order.
            active.live = true;
            List<GameObject> all = Engine.all;
            for (int i = 0, n = all.Count; i < n; i++)
                if (!all[i].destroyed && all[i].RootRec == active) Engine.SyncObject(all[i]);
            return true;
        }

        internal static IEnumerable<GameObject> LiveRoots()
        {
            foreach (GameObject go in Engine.all.ToArray())
                if (!go.destroyed && go.transform.parentT == null && go.sceneRec != null && go.sceneRec.loaded) yield return go;
        }

        internal static void Reset()
        {
            registered.Clear();
            requests.Clear();
            asyncLoads.Clear();
            active = building = null;
            kept = NewKept();
        }
    }
}
