// Stand-in for the Unity engine (UnityEngine): base of every engine object (identity, Instantiate, Destroy, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        string objName;

        public virtual string name { get => objName; set => objName = value; }
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // Null or destroyed objects compare equal to null and test false, as in Unity.
        internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            return la && lb ? ReferenceEquals(a, b) : la == lb;
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        // Copy of a non-GameObject asset (Material...) made by Instantiate.
        protected internal virtual Object CloneAsset() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Cloner.Clone(original, null, position, rotation);

        // Takes effect at the end of the frame, or at the end of the frame t seconds (scaled) later.
        // The game only destroys game objects.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is GameObject go && Alive(go)) Engine.pendingDestroys.Add((go, t > 0f ? Time.frameTime + t : double.NegativeInfinity));
        }

        // Takes effect at once.
        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject go) Engine.DestroyNow(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject root = ((GameObject)target).transform.root.gameObject;
            bool was = Engine.Desired(root);
            root.sceneRec = SceneManagement.SceneManager.kept;
            if (was != Engine.Desired(root)) Engine.SyncTree(root);
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in Find(type)) return o;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (Object o in Find(typeof(T))) list.Add((T)o);
            return list.ToArray();
        }

        // Components of that type on active objects of the loaded scenes and the kept set, in creation order.
        static IEnumerable<Object> Find(Type type)
        {
            foreach (GameObject go in Engine.all)
                if (Engine.Desired(go))
                    foreach (Component c in go.comps)
                        if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
        }
    }
}
