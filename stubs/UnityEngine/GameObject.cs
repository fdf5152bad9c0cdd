// Stand-in for the Unity engine (UnityEngine): game objects (components, tags, activation, Find).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal SceneRec sceneRec; // meaningful on roots: an object belongs to its root's scene
        readonly Transform tr;
        bool active = true;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, SceneManager.DefaultTarget()) { }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, SceneRec rec)
        {
            this.name = name;
            sceneRec = rec;
            tr = new Transform();
            tr.go = this;
            comps.Add(tr);
            Engine.all.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => tr;
        public Scene scene => new Scene(tr.root.gameObject.sceneRec);
        internal SceneRec RootRec => tr.root.gameObject.sceneRec;

        public bool activeSelf => active;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = tr; t != null; t = t.parentT) if (!t.gameObject.active) return false;
                return true;
            }
        }
        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = Engine.Desired(this);
            active = value;
            if (was != Engine.Desired(this)) Engine.SyncTree(this);
        }
        internal void SetActiveRaw(bool value) => active = value;

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return tr;
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is Behaviour b) Engine.SyncBehaviour(b);
            return c;
        }
        internal void Attach(Component c)
        {
            c.go = this;
            comps.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in comps) if (c is T t && !c.destroyed) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in comps) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        // Self first, then the children depth first; inactive objects only when asked.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found, true);
            return found.Count > 0 ? found[0] : default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found, false);
            return found.ToArray();
        }
        static bool Collect<T>(GameObject go, bool inactive, List<T> found, bool first)
        {
            if (!inactive && !go.activeInHierarchy) return false;
            foreach (Component c in go.comps)
                if (c is T t && !c.destroyed) { found.Add(t); if (first) return true; }
            foreach (Transform child in go.tr.children.ToArray())
                if (Collect(child.gameObject, inactive, found, first) && first) return true;
            return false;
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (Transform t = tr; t != null; t = t.parentT)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        // Static searches cover active objects of the loaded scenes and the kept set.
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.all)
                if (go.name == name && Engine.Desired(go)) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.all)
                if (go.tag == tag && Engine.Desired(go)) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in Engine.all)
                if (go.tag == tag && Engine.Desired(go)) list.Add(go);
            return list.ToArray();
        }
    }
}
