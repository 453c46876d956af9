// Stand-in for the Unity engine, written for this project: UnityEngine.Object, with Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string mName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        /// <summary>Unity's "is alive" test: false for null and for a destroyed object.</summary>
        public static implicit operator bool(Object o) => Alive(o);

        public static bool operator ==(Object a, Object b) => Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => o == null ? !Alive(this) : o is Object x && this == x;

        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        public override string ToString() => name + " (" + GetType().Name + ")";

        internal virtual void Kill()
        {
            destroyed = true;
        }

        /// <summary>Destroys at once (Unity waits for the frame's end): a GameObject with its children, or one component.</summary>
        public static void Destroy(Object obj)
        {
            if (Alive(obj))
            {
                obj.Kill();
            }
        }

        public static void DestroyImmediate(Object obj) => Destroy(obj);

        public static void DestroyObject(Object obj) => Destroy(obj);

        /// <summary>Deep copy of a GameObject hierarchy (or of a component's GameObject), placed at the scene root.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
            if (!Alive(src))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(src, null, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
            {
                if (pair.Key is Behaviour b)
                {
                    ((Behaviour)pair.Value).enabledField = b.enabledField;
                }
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, pair.Value, c.GetType(), map);
                }
            }
            copy.Place();
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, false);
            go.activeSelfField = src.activeSelf;
            go.tag = src.tag;
            Transform st = src.transform, t = go.transform;
            // The root copy takes the source's local position, rotation and scale even when the
            // source has a parent, whereas Unity's Instantiate keeps the original's world position
            // and rotation at the scene root.
            t.localPosition = st.localPosition;
            t.localScale = st.localScale;
            t.localRotation = st.localRotation;
            map[src] = go;
            map[st] = t;
            t.Attach(parent);
            foreach (Component c in src.components)
            {
                if (!(c is Transform))
                {
                    map[c] = go.AddRaw(c.GetType());
                }
            }
            foreach (Transform child in st.children)
            {
                CloneTree(child.gameObject, t, map);
            }
            return go;
        }

        // Copies every instance field declared from type t up to (not including) the stand-in base classes.
        static void CopyFields(object src, object dst, Type t, Dictionary<object, object> map)
        {
            for (; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                // Every instance field is copied, private and non-serialized ones included,
                // whereas Unity carries over only serialized fields (public or marked
                // [SerializeField]) and leaves the rest at their initial values.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(dst, MapValue(f.GetValue(src), map));
                }
            }
        }

        // Remaps references into the copied hierarchy; arrays, lists and the game's own plain classes (its data) are copied anew.
        static object MapValue(object v, Dictionary<object, object> map)
        {
            object m;
            Type vt = v == null ? null : v.GetType();
            // A struct of the game's own (a serialized group of references) is copied with its references remapped.
            if (vt != null && vt.IsValueType && !vt.IsPrimitive && !vt.IsEnum && vt.Assembly == typeof(Object).Assembly && vt.Namespace != "UnityEngine")
            {
                object s = RuntimeHelpers.GetUninitializedObject(vt);
                CopyFields(v, s, vt, map);
                return s;
            }
            if (v == null || v is string || v is Delegate || vt.IsValueType)
            {
                return v;
            }
            if (map.TryGetValue(v, out m) || v is Object)
            {
                return m ?? v;
            }
            Type t = v.GetType();
            if (v is Array a)
            {
                if (a.Rank > 1)
                {
                    return a.Clone();
                }
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++)
                {
                    na.SetValue(MapValue(a.GetValue(i), map), i);
                }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (object e in (IList)v)
                {
                    nl.Add(MapValue(e, map));
                }
                return nl;
            }
            // An object of another assembly, such as a Dictionary, is shared by reference between
            // the original and the copy, while Unity, which does not serialize it, leaves the
            // clone's field at its initial value.
            if (t.Assembly != typeof(Object).Assembly || t.Namespace == "UnityEngine" || t.IsDefined(typeof(CompilerGeneratedAttribute)))
            {
                return v;
            }
            object n = RuntimeHelpers.GetUninitializedObject(t);
            map[v] = n;
            CopyFields(v, n, t, map);
            return n;
        }
    }
}
