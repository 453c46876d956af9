// Stand-in for the Unity engine, written for this project: builds a prefab template from its JSON file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// {"name":"X","active":true,"components":{"Type":{"field":value}},"children":[...]}.
    /// A field of GameObject, Transform or component type takes a path in the prefab ("" the root, "A/B" a grandchild).
    /// </summary>
    static class PrefabLoader
    {
        static Dictionary<string, Type> types;

        internal static GameObject Load(string file, string path)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                var fields = new List<(object, JsonElement)>();
                GameObject root = Build(doc.RootElement, null, path, fields);
                // Fields are set once the whole tree exists, so that paths resolve.
                foreach (var (c, e) in fields)
                {
                    SetFields(c, e, root, path);
                }
                return root;
            }
        }

        static GameObject Build(JsonElement e, Transform parent, string path, List<(object, JsonElement)> fields)
        {
            JsonElement v;
            var go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : Path.GetFileName(path), false);
            go.template = parent == null;
            go.transform.Attach(parent);
            go.activeSelfField = !e.TryGetProperty("active", out v) || v.GetBoolean();
            foreach (JsonProperty p in e.TryGetProperty("components", out v) ? v.EnumerateObject() : default)
            {
                fields.Add((go.AddRaw(FindType(p.Name, path)), p.Value));
            }
            foreach (JsonElement c in e.TryGetProperty("children", out v) ? v.EnumerateArray() : default)
            {
                Build(c, go.transform, path, fields);
            }
            return go;
        }

        static Type FindType(string name, string path)
        {
            if (types == null)
            {
                types = new Dictionary<string, Type>();
                foreach (Type t in typeof(Object).Assembly.GetTypes())
                {
                    if (typeof(Component).IsAssignableFrom(t))
                    {
                        types.TryAdd(t.Name, t);
                        types.TryAdd(t.FullName, t);
                    }
                }
            }
            Type found;
            return types.TryGetValue(name, out found) ? found : throw new Exception("Prefab " + path + ": unknown component type " + name);
        }

        // Sets public instance fields, inherited ones too.
        static void SetFields(object o, JsonElement e, GameObject root, string path)
        {
            foreach (JsonProperty p in e.EnumerateObject())
            {
                // Only public fields are found here, whereas Unity also fills non-public fields
                // marked [SerializeField].
                FieldInfo f = o.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public);
                if (f == null)
                {
                    throw new Exception("Prefab " + path + ": " + o.GetType().Name + " has no field " + p.Name);
                }
                else
                {
                    f.SetValue(o, Value(p.Value, f.FieldType, root, path));
                }
            }
        }

        static object Value(JsonElement j, Type t, GameObject root, string path)
        {
            if (typeof(Object).IsAssignableFrom(t))
            {
                Transform tr = j.GetString() == "" ? root.transform : root.transform.Find(j.GetString());
                Object o = tr == null ? null : t == typeof(GameObject) ? tr.gameObject : tr.gameObject.GetComponent(t);
                return o ?? throw new Exception("Prefab " + path + ": no " + t.Name + " at \"" + j.GetString() + "\"");
            }
            if (t.IsEnum)
            {
                return j.ValueKind == JsonValueKind.String ? Enum.Parse(t, j.GetString()) : Enum.ToObject(t, j.GetInt32());
            }
            if (t == typeof(string) || t == typeof(bool))
            {
                return t == typeof(bool) ? j.GetBoolean() : j.GetString();
            }
            if (t.IsPrimitive)
            {
                return Convert.ChangeType(j.GetDouble(), t);
            }
            bool isList = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
            if (t.IsArray || isList)
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                foreach (JsonElement x in j.EnumerateArray())
                {
                    list.Add(Value(x, et, root, path));
                }
                Array a = Array.CreateInstance(et, list.Count);
                list.CopyTo(a, 0);
                return isList ? list : a;
            }
            // A struct or a plain class: a JSON object of its fields.
            object s = t.IsValueType || t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : RuntimeHelpers.GetUninitializedObject(t);
            SetFields(s, j, root, path);
            return s;
        }
    }
}
