// Stand-in for Unity's object model (UnityEngine): Object with Unity's null semantics, GameObject, Component,
// Behaviour, MonoBehaviour, ScriptableObject. The world's rules live in Lifecycle/World.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A destroyed object compares equal to null.</summary>
    public partial class Object
    {
        internal bool _destroyed;
        string _name = "";

        public virtual string name { get => _name; set => _name = value; }
        internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o._destroyed;
        internal Object CloneRaw() => (Object)MemberwiseClone();

        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            return !la || !lb ? la == lb : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && _destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => Alive(this) ? $"{name} ({GetType().FullName})" : "null";

        public static T Instantiate<T>(T original) where T : Object => (T)World.Instantiate(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)World.Instantiate(original, parent);
        /// <summary>Destroyed at the end of the current frame (outside a frame: of the next one).</summary>
        public static void Destroy(Object obj) => World.Destroy(obj);
        public static void DontDestroyOnLoad(Object target) => World.Keep(target);
        /// <summary>Components on active objects of the scene.</summary>
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => World.FindAll<T>();
    }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal Transform _transform;
        internal bool _activeSelf = true, _asset, _dying;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _transform = new Transform { _go = this };
            _components.Add(_transform);
            World.Objects.Add(this);
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform => _transform;
        public bool activeSelf => _activeSelf;
        /// <summary>False under an inactive parent and for assets (prefabs, loaded resources), which stay out of the scene.</summary>
        public bool activeInHierarchy => !_destroyed && !_dying && _activeSelf && (_transform._parent is null ? !_asset : _transform._parent._go.activeInHierarchy);
        internal bool InScene => !_destroyed && !_transform.root._go._asset;

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            World.Sync(this);
        }

        public T AddComponent<T>() where T : Component => (T)World.AddComponent(this, typeof(T));
        public Component AddComponent(Type type) => World.AddComponent(this, type);
        /// <summary>The first component of the type, interfaces too.</summary>
        public Component GetComponent(Type type) => _components.FirstOrDefault(c => Alive(c) && type.IsInstanceOfType(c));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => _components.Where(c => Alive(c)).OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            World.Subtree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();

        /// <summary>An active object of the scene by name, or by path ("Parent/Child").</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (var g in World.Objects.ToArray())
            {
                if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                var t = g._transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t._parent; ok = t is not null && t.name == parts[i]; }
                if (ok) return g;
            }
            return null;
        }
    }

    public partial class Component : Object
    {
        internal GameObject _go;
        public GameObject gameObject => _go;
        public Transform transform => _go._transform;
        public override string name { get => _go.name; set => _go.name = value; }
        public T GetComponent<T>() => _go.GetComponent<T>();
        public T[] GetComponents<T>() => _go.GetComponents<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => _go.GetComponentsInChildren<T>(includeInactive);
    }

    public partial class Behaviour : Component
    {
        internal bool _enabled = true;
        /// <summary>Enabling or disabling a MonoBehaviour on an active object calls its OnEnable/OnDisable.</summary>
        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; if (this is MonoBehaviour m) World.SyncOne(m); }
        }
    }

    /// <summary>Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy are found by name and called by reflection.</summary>
    public partial class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _onEnabled, _started;
        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine);
        public void StopCoroutine(Coroutine routine) => Coroutines.Stop(this, routine);
        public void StopAllCoroutines() => Coroutines.Stop(this, null);
        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>An asset object: CreateInstance calls its Awake and OnEnable.</summary>
    public partial class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            World.Call(so, "Awake");
            World.Call(so, "OnEnable");
            return so;
        }
    }
}
