// Stand-in for the Unity engine (UnityEngine): JSON of serialisable fields, with Unity's rules.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
#pragma warning disable SYSLIB0050 // field/type Serializable flags are what Unity's serialiser looks at

namespace UnityEngine
{
    public static class JsonUtility
    {
        const int MaxDepth = 10; // Unity's limit for nested serialisable classes
        static readonly ConcurrentDictionary<Type, FieldInfo[]> fieldCache = new ConcurrentDictionary<Type, FieldInfo[]>();

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            Type t = obj.GetType();
            if (t.IsPrimitive || t == typeof(string) || t.IsEnum || ElementType(t) != null) return "{}";
            var ms = new MemoryStream();
            var opts = new JsonWriterOptions { Indented = prettyPrint, IndentSize = 4, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            using (var w = new Utf8JsonWriter(ms, opts)) WriteObject(w, t, obj, 0);
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            if (string.IsNullOrWhiteSpace(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            object obj = New(type);
            Populate(Parse(json), obj, type, 0);
            return obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            if (string.IsNullOrWhiteSpace(json)) return;
            Populate(Parse(json), objectToOverwrite, objectToOverwrite.GetType(), 0);
        }

        static JsonElement Parse(string json)
        {
            try
            {
                using var doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                return doc.RootElement.Clone();
            }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message); }
        }

        // Serialised fields: public or [SerializeField], not static/readonly/[NonSerialized], base class first,
        // of a supported type; the engine's own base classes contribute nothing.
        static FieldInfo[] Fields(Type type) => fieldCache.GetOrAdd(type, t =>
        {
            var chain = new List<Type>();
            for (Type c = t; c != null && c != typeof(object) && c != typeof(ValueType); c = c.BaseType)
            {
                if (typeof(Object).IsAssignableFrom(c) && c.Assembly == typeof(Object).Assembly) break;
                chain.Insert(0, c);
            }
            var list = new List<FieldInfo>();
            foreach (Type c in chain)
                foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Supported(f.FieldType, true))
                        list.Add(f);
            return list.ToArray();
        });

        static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 ? t.GetElementType() : null;
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        }

        static bool IsComposite(Type t) =>
            (t.Attributes & TypeAttributes.Serializable) != 0 && !t.IsAbstract && !t.IsInterface && !t.IsPrimitive && !t.IsEnum
            && !t.ContainsGenericParameters && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && t != typeof(string);

        static bool Supported(Type t, bool allowList)
        {
            if (t.IsPrimitive && t != typeof(IntPtr) && t != typeof(UIntPtr)) return true;
            if (t == typeof(string) || t.IsEnum) return true;
            Type e = ElementType(t);
            if (e != null) return allowList && Supported(e, false);
            return IsComposite(t);
        }

        static object New(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
        }

        static void WriteObject(Utf8JsonWriter w, Type t, object obj, int depth)
        {
            w.WriteStartObject();
            foreach (FieldInfo f in Fields(t))
            {
                if (depth >= MaxDepth && IsComposite(ElementType(f.FieldType) ?? f.FieldType)) continue;
                w.WritePropertyName(f.Name);
                WriteValue(w, f.FieldType, f.GetValue(obj), depth);
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, Type t, object v, int depth)
        {
            if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
            else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
            else if (t == typeof(float) || t == typeof(double))
            {
                double d = Convert.ToDouble(v);
                if (double.IsFinite(d)) { if (t == typeof(float)) w.WriteNumberValue((float)v); else w.WriteNumberValue(d); }
                else w.WriteRawValue(double.IsNaN(d) ? "NaN" : d > 0 ? "Infinity" : "-Infinity", true);
            }
            else if (t == typeof(ulong)) w.WriteNumberValue((ulong)v);
            else if (t.IsEnum || t.IsPrimitive) w.WriteNumberValue(Convert.ToInt64(v));
            else if (ElementType(t) is Type e)
            {
                w.WriteStartArray();
                if (v != null) foreach (object item in (IEnumerable)v) WriteValue(w, e, item, depth);
                w.WriteEndArray();
            }
            else WriteObject(w, t, v ?? New(t), depth + 1); // a null nested object is written with its defaults
        }

        static void Populate(JsonElement e, object obj, Type t, int depth)
        {
            foreach (FieldInfo f in Fields(t))
                if (e.TryGetProperty(f.Name, out JsonElement p) && TryRead(p, f.FieldType, f.GetValue(obj), depth, out object v))
                    f.SetValue(obj, v);
        }

        // Reads one value; false leaves the field as it was (wrong kind of value, or null for a plain value).
        static bool TryRead(JsonElement p, Type t, object existing, int depth, out object v)
        {
            v = null;
            JsonValueKind k = p.ValueKind;
            try
            {
                if (t == typeof(string))
                {
                    if (k == JsonValueKind.String) v = p.GetString();
                    else if (k == JsonValueKind.Number || k == JsonValueKind.True || k == JsonValueKind.False) v = p.GetRawText();
                    else return false;
                }
                else if (t == typeof(bool))
                {
                    if (k == JsonValueKind.True || k == JsonValueKind.False) v = k == JsonValueKind.True;
                    else if (k == JsonValueKind.Number) v = p.GetDouble() != 0;
                    else return false;
                }
                else if (t.IsEnum)
                {
                    if (k == JsonValueKind.Number) v = Enum.ToObject(t, p.TryGetInt64(out long l) ? l : (long)p.GetDouble());
                    else if (k == JsonValueKind.String && Enum.TryParse(t, p.GetString(), out object ev)) v = ev;
                    else return false;
                }
                else if (t == typeof(float) || t == typeof(double))
                {
                    if (k != JsonValueKind.Number) return false;
                    v = Convert.ChangeType(p.GetDouble(), t);
                }
                else if (t.IsPrimitive)
                {
                    if (k != JsonValueKind.Number) return false;
                    v = t == typeof(ulong) && p.TryGetUInt64(out ulong u) ? u
                        : Convert.ChangeType(p.TryGetInt64(out long l) ? l : (long)p.GetDouble(), t);
                }
                else if (ElementType(t) is Type et)
                {
                    var items = new List<object>();
                    if (k == JsonValueKind.Array)
                        foreach (JsonElement item in p.EnumerateArray())
                            items.Add(TryRead(item, et, null, depth, out object iv) ? iv : (et == typeof(string) ? "" : et.IsValueType ? Activator.CreateInstance(et) : New(et)));
                    else if (k != JsonValueKind.Null) return false;
                    if (t.IsArray)
                    {
                        Array a = Array.CreateInstance(et, items.Count);
                        for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                        v = a;
                    }
                    else
                    {
                        var list = (IList)Activator.CreateInstance(t);
                        foreach (object item in items) list.Add(item);
                        v = list;
                    }
                }
                else
                {
                    if (k == JsonValueKind.Null) { v = New(t); return true; }
                    if (k != JsonValueKind.Object || depth >= MaxDepth) return false;
                    v = existing ?? New(t);
                    Populate(p, v, t, depth + 1);
                }
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is InvalidCastException) { return false; }
        }
    }
}
