// Stand-in for the Unity engine, written for this project: UnityEngine.Component and Behaviour.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;

        public Transform transform => go.transform;

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        public T GetComponent<T>() => go.GetComponent<T>();

        internal override void Kill()
        {
            if (this is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + name + "'. Destroy the game object instead.");
                return;
            }
            Remove();
        }

        // Takes this component off its object: OnDisable and OnDestroy as Unity calls them; its coroutines stop.
        internal void Remove()
        {
            if (this is MonoBehaviour mb)
            {
                mb.SetEnableState(false);
                Host.StopRoutines(mb, null, true);
                if (mb.awoken)
                {
                    mb.Call("OnDestroy");
                }
            }
            go.components.Remove(this);
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        /// <summary>Switching it on or off runs OnEnable/OnDisable on an awake script of an active object.</summary>
        public bool enabled
        {
            get { return enabledField; }
            set
            {
                enabledField = value;
                if (this is MonoBehaviour mb && mb.awoken && go.activeInHierarchy)
                {
                    mb.SetEnableState(value);
                }
            }
        }
    }
}
