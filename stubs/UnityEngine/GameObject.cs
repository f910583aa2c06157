// Stand-in for the Unity engine: GameObject (components, active state, Find, SendMessage).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform _transform;
        internal bool active = true;
        internal bool asset;        // root of a prefab made by Player.Prefab
        internal bool keepOnLoad;   // DontDestroyOnLoad
        internal bool destroying;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Engine.gameObjects.Add(this);
            _transform = new Transform();
            _transform.go = this;
            components.Add(_transform);
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is kept as the layer in this stub, whereas Unity accepts only layers 0 to 31 and
        /// logs an error otherwise.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is kept as the tag in this stub, whereas Unity throws when a tag is not
        /// defined in its tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (_transform.parentT is null || _transform.parentT.gameObject.activeInHierarchy);

        internal bool IsAsset
        {
            get
            {
                var t = _transform;
                while (t.parentT is not null) t = t.parentT;
                return t.gameObject.asset;
            }
        }

        // in the running game (not an asset), active and not destroyed
        internal bool Live => !destroyed && activeInHierarchy && !IsAsset;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = Live;
            active = value;
            bool now = Live;
            if (!was && now) Engine.Activate(this);
            else if (was && !now) Engine.Deactivate(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t) return t;
            return default;
        }

        // this object's and its children's components; inactive objects only when asked
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (var c in go.components)
                if (c is T t) found.Add(t);
            foreach (var child in go._transform.children) Collect(child.go, includeInactive, found);
        }

        public T AddComponent<T>() where T : Component => (T)Engine.AddComponent(this, typeof(T), true);

        /// <summary>
        /// Only the object's own name is compared in this stub, whereas Unity reads a name that
        /// contains '/' as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var go in Engine.gameObjects)
                if (go.Live && go.name == name) return go;
            return null;
        }

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        // calls the named method (any visibility) on every MonoBehaviour of this object
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (var c in components.ToArray())
            {
                if (c is not MonoBehaviour mb || mb.destroyed) continue;
                var (method, withArgument) = Engine.FindReceiver(mb.GetType(), methodName, value);
                if (method == null) continue;
                received = true;
                Engine.Invoke(mb, method, withArgument ? new[] { value } : null);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
