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
        /// <summary>
        /// Any int is kept here, while Unity accepts only layers 0 to 31 and reports an error for
        /// others.
        /// </summary>
        public int layer { get; set; }

        public GameObject(string name) : this(name, SceneManager.DefaultTarget()) { }
        internal GameObject(string name, SceneRec rec)
        {
            this.name = name;
            sceneRec = rec;
            tr = new Transform();
            tr.go = this;
            comps.Add(tr);
            Engine.all.Add(this);
        }

        public Transform transform => tr;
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

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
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
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in comps) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        // Self first, then the active children depth first.
        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default;
        }
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }
        static void Collect<T>(GameObject go, List<T> found)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.comps)
                if (c is T t && !c.destroyed) found.Add(t);
            foreach (Transform child in go.tr.children) Collect(child.gameObject, found);
        }

        // Self first, then the active parents.
        public T GetComponentInParent<T>()
        {
            for (Transform t = tr; t != null; t = t.parentT)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        // Static searches cover active objects of the loaded scenes and the kept set.
        public static GameObject Find(string name)
        {
            // Names are compared whole, so a path such as "Parent/Child" finds nothing here,
            // whereas Unity walks down the hierarchy when the name contains a slash.
            foreach (GameObject go in Engine.all)
                if (go.name == name && Engine.Desired(go)) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, whereas Unity throws an exception
            // for it.
            foreach (GameObject go in Engine.all)
                if (go.tag == tag && Engine.Desired(go)) return go;
            return null;
        }
    }
}
