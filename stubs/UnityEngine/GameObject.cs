// Stand-in for the Unity engine, written for this project: UnityEngine.GameObject and the activation rules.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        // True for a prefab template (and a copy being built): it is not in the scene and runs no scripts.
        internal bool template;
        readonly Transform mTransform;

        public string tag = "Untagged";

        /// <summary>A new active object at the scene root.</summary>
        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            template = !inScene;
            mTransform = (Transform)AddRaw(typeof(Transform));
            if (inScene)
            {
                Host.roots.Add(this);
            }
        }

        public Transform transform => mTransform;

        public bool activeSelf => activeSelfField;

        public bool activeInHierarchy
        {
            get
            {
                Transform p = mTransform.parentField;
                return activeSelfField && !destroyed && (p != null ? p.gameObject.activeInHierarchy : !template);
            }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelfField = value;
            ActiveChanged(was);
        }

        /// <summary>The first component assignable to T (a class or an interface), or null.</summary>
        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        internal Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        /// <summary>Adds a component; a script gets Awake, then OnEnable, when the object is active.</summary>
        public T AddComponent<T>() where T : Component
        {
            var c = (T)AddRaw(typeof(T));
            if (c is MonoBehaviour mb && activeInHierarchy)
            {
                mb.awoken = true;
                mb.Call("Awake");
                if (mb.enabled && activeInHierarchy)
                {
                    mb.SetEnableState(true);
                }
            }
            return c;
        }

        internal Component AddRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName) => Send(methodName, false, null);

        public void SendMessage(string methodName, object value) => Send(methodName, true, value);

        // Calls the method on every script of this object, public or not; an error when none has it.
        void Send(string methodName, bool hasArg, object value)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
            {
                found |= c is MonoBehaviour mb && Alive(mb) && mb.Call(methodName, hasArg, value);
            }
            if (!found)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>After a change that may have switched activeInHierarchy from 'was': Awake of every script
        /// newly active (depth-first), then OnEnable; or OnDisable, and the coroutines and Invokes stop.</summary>
        internal void ActiveChanged(bool was)
        {
            bool now = activeInHierarchy;
            if (was == now)
            {
                return;
            }
            var objs = new List<GameObject>();
            Collect(objs);
            for (int pass = now ? 0 : 1; pass < 2; pass++)
            {
                foreach (GameObject o in objs)
                {
                    foreach (Component c in o.components.ToArray())
                    {
                        if (!(c is MonoBehaviour mb) || !Alive(mb) || (now && !o.activeInHierarchy))
                        {
                            continue;
                        }
                        if (pass == 0 && !mb.awoken)
                        {
                            mb.awoken = true;
                            mb.Call("Awake");
                        }
                        else if (pass == 1 && mb.awoken && (!now || mb.enabled))
                        {
                            mb.SetEnableState(now);
                            if (!now)
                            {
                                Host.StopRoutines(mb, null, true);
                            }
                        }
                    }
                }
            }
        }

        void Collect(List<GameObject> list)
        {
            list.Add(this);
            foreach (Transform t in mTransform.children)
            {
                if (t.gameObject.activeSelfField)
                {
                    t.gameObject.Collect(list);
                }
            }
        }

        // Puts a finished copy into the scene root and wakes it.
        internal void Place()
        {
            template = false;
            Host.roots.Add(this);
            ActiveChanged(false);
        }

        internal override void Kill()
        {
            SetActive(false);
            mTransform.Attach(null);
            Host.roots.Remove(this);
            DestroyTree();
        }

        void DestroyTree()
        {
            foreach (Transform t in mTransform.children.ToArray())
            {
                t.gameObject.DestroyTree();
            }
            foreach (Component c in components.ToArray())
            {
                c.Remove();
            }
            destroyed = true;
        }

        // Marks this subtree destroyed without any callback (Host.Reset).
        internal void Wipe()
        {
            foreach (Transform t in mTransform.children)
            {
                t.gameObject.Wipe();
            }
            components.ForEach(c => c.destroyed = true);
            destroyed = true;
        }
    }
}
