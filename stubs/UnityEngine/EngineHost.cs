// Stand-in for the Unity engine (UnityEngine): the host's side of the engine (scenes, prefabs, resources, frames).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static bool QuitRequested { get; internal set; }
        public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "engine-persistent-data");

        // Build index = registration order.
        public static void RegisterScene(string name, Action build) => SceneManager.registered.Add((name, build));
        public static void RegisterResource(string path, Object asset) => Resources.assets[path] = asset;

        // A prefab root: outside every scene (no lifecycle, not found); children parented under it are prefab too.
        public static GameObject NewPrefab(string name) => new GameObject(name, SceneManager.prefabs);

        // Loads the named scene (build index 0 when null) at once, with the loads it asks for.
        public static void Start(string sceneNameOrNull)
        {
            SceneManager.Request(sceneNameOrNull == null ? 0 : SceneManager.IndexOf(sceneNameOrNull));
            Engine.Settle();
        }

        public static void Frame() => Engine.Frame();

        // Drops every object, scene, prefab and resource; resets Time and Random; clears the quit flag.
        public static void Reset()
        {
            Engine.Reset();
            Random.InitState(0);
            QuitRequested = false;
        }

        // Root objects of the loaded scenes and of the kept set, in creation order, inactive ones included.
        public static IEnumerable<GameObject> LiveRootObjects() => SceneManager.LiveRoots();
    }
}
