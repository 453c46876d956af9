// Stand-in for the Unity engine, written for this project: UnityEngine.Transform (the hierarchy, local values only).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentField; }
            set { SetParent(value); }
        }

        /// <summary>Moves this object under p as its last child, or to the scene root (null), keeping its local values.</summary>
        public void SetParent(Transform p)
        {
            if (ReferenceEquals(p, parentField))
            {
                return;
            }
            GameObject g = gameObject;
            bool was = g.activeInHierarchy;
            Host.roots.Remove(g);
            Attach(p);
            if (p == null && !g.template)
            {
                Host.roots.Add(g);
            }
            g.ActiveChanged(was);
        }

        internal void Attach(Transform p)
        {
            parentField?.children.Remove(this);
            parentField = p;
            p?.children.Add(this);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>The direct child with that name, or null.</summary>
        public Transform FindChild(string name) => children.Find(c => c.name == name);

        /// <summary>A descendant by path, "A/B" = child A's child B; null when missing.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t?.FindChild(part);
            }
            return t;
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
