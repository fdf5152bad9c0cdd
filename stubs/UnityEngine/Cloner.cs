// Stand-in for the Unity engine (UnityEngine): Instantiate's copy of a hierarchy (fields copied, inner references remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, bool> deepCache = new Dictionary<Type, bool>();

        // The copy keeps its local pose under parent (when given), or takes the given world pose.
        internal static Object Clone(Object original, Transform parent, Vector3? position = null, Quaternion rotation = default)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object asset = original.CloneAsset();
                asset.name = original.name + "(Clone)";
                return asset;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject root = CopyTree(src, map, pairs);
            root.name = src.name + "(Clone)";
            foreach (var (from, to) in pairs)
            {
                if (from is Transform ft)
                {
                    var tt = (Transform)to;
                    tt.localPosition = ft.localPosition;
                    tt.localRotation = ft.localRotation;
                    tt.localScale = ft.localScale;
                }
                else CopyFields(from, to, map);
            }
            root.sceneRec = SceneManager.DefaultTarget();
            if (parent != null) root.transform.SetParentRaw(parent, false);
            if (position != null) { root.transform.position = position.Value; root.transform.rotation = rotation; }
            Engine.SyncTree(root);
            return original is Component c ? (Object)map[c] : root;
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var dst = new GameObject(src.name, (SceneRec)null) { tag = src.tag, layer = src.layer };
            dst.SetActiveRaw(src.activeSelf);
            map[src] = dst;
            foreach (Component c in src.comps)
            {
                if (c.destroyed) continue;
                Component d = c is Transform ? dst.transform : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) dst.Attach(d);
                if (c is Behaviour b) ((Behaviour)d).enabledFlag = b.enabledFlag;
                map[c] = d;
                pairs.Add((c, d));
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cd = CopyTree(child.gameObject, map, pairs);
                cd.transform.parentT = dst.transform;
                dst.transform.children.Add(cd.transform);
            }
            return dst;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            // Every field FieldsOf returns is copied, including private ones without
            // [SerializeField]. Unity's Instantiate copies only serialized fields and leaves the
            // others at their initial values.
            foreach (FieldInfo f in FieldsOf(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        // Instance fields up the type chain, except [NonSerialized] ones and the engine's own identity/lifecycle state.
        static FieldInfo[] FieldsOf(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] fs)) return fs;
            var list = new List<FieldInfo>();
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type k = type; k != null && k != typeof(Object) && k != typeof(Component) && k != typeof(Behaviour) && k != typeof(MonoBehaviour); k = k.BaseType)
                foreach (FieldInfo f in k.GetFields(flags))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false)) list.Add(f);
            return fieldCache[type] = list.ToArray();
        }

        // Engine objects of the copied hierarchy map to their copies; arrays, lists and [Serializable] values are
        // copied the same way; anything else is shared.
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is Delegate) return v;
            if (!t.IsValueType && map.TryGetValue(v, out object done)) return done;
            if (v is Array a && a.Rank == 1)
            {
                Type et = t.GetElementType();
                if (et.IsPrimitive || et.IsEnum || et == typeof(string) || (et.IsValueType && !Deep(et))) return a.Clone();
                Array na = Array.CreateInstance(et, a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (object x in (IList)v) nl.Add(Remap(x, map));
                return nl;
            }
            // Objects of a type that is not [Serializable], such as a Dictionary, stay shared
            // between the original and the copy. In Unity such a field is not serialized, so the
            // copy gets its own value from the field initializer.
            if (!Deep(t)) return v;
            object n = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null
                ? RuntimeHelpers.GetUninitializedObject(t) : Activator.CreateInstance(t, true);
            if (!t.IsValueType) map[v] = n;
            CopyFields(v, n, map);
            return n;
        }

        // [Serializable] classes of the game or the stand-ins, and structs that hold references, are copied by value.
        static bool Deep(Type t)
        {
            if (deepCache.TryGetValue(t, out bool d)) return d;
            deepCache[t] = false; // guards recursion
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Delegate).IsAssignableFrom(t) || typeof(Object).IsAssignableFrom(t)
                || t.IsArray || t.Assembly == typeof(object).Assembly || (t.Namespace ?? "").StartsWith("System", StringComparison.Ordinal))
                d = false;
            else if (t.IsValueType)
                d = Array.Exists(FieldsOf(t), f => !f.FieldType.IsPrimitive && !f.FieldType.IsEnum && (!f.FieldType.IsValueType || Deep(f.FieldType)) && f.FieldType != typeof(string));
            else d = t.IsDefined(typeof(SerializableAttribute), false);
            return deepCache[t] = d;
        }
    }
}
