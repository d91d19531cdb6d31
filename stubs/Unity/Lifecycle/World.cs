// Stand-in for Unity's engine core (UnityEngine): the live objects, the lifecycle calls by reflection
// (Awake, OnEnable, OnDisable, OnDestroy), Instantiate, Destroy, DontDestroyOnLoad and the object searches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static partial class World
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Object> PendingDestroy = new List<Object>();
        static readonly HashSet<GameObject> _kept = new HashSet<GameObject>();
        internal static bool InFrame;
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Clear()
        {
            foreach (var g in Objects) { g._destroyed = true; foreach (var c in g._components) c._destroyed = true; }
            Objects.Clear(); PendingDestroy.Clear(); _kept.Clear();
            InFrame = false;
        }

        internal static MethodInfo Method(Type t, string name)
        {
            if (_methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; k != null && m == null; k = k.BaseType) m = k.GetMethod(name, All, null, Type.EmptyTypes, null);
            return _methods[(t, name)] = m;
        }

        /// <summary>Calls a parameterless method by name (private too); an exception is logged, as Unity does.</summary>
        internal static object Call(object target, string name)
        {
            var m = Method(target.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static List<GameObject> Subtree(GameObject g)
        {
            var r = new List<GameObject>();
            void Walk(Transform t) { r.Add(t._go); foreach (var c in t._children.ToArray()) Walk(c); }
            Walk(g._transform);
            return r;
        }

        internal static Component AddComponent(GameObject go, Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t))
            {
                var old = go._transform;
                if (t.IsInstanceOfType(old)) return old;
                var nt = (Transform)Activator.CreateInstance(t, true);
                nt.CopyFrom(old);
                if (nt._parent is not null) nt._parent._children[nt._parent._children.IndexOf(old)] = nt;
                foreach (var c in nt._children) c._parent = nt;
                go._components[go._components.IndexOf(old)] = nt;
                go._transform = nt;
                old._destroyed = true;
                return nt;
            }
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(rc.m_Type0) == null) AddComponent(go, rc.m_Type0);
            var comp = (Component)Activator.CreateInstance(t, true);
            comp._go = go;
            go._components.Add(comp);
            if (comp is MonoBehaviour m) SyncOne(m);
            return comp;
        }

        /// <summary>Brings every behaviour under <paramref name="g"/> in line with its object's active state.</summary>
        internal static void Sync(GameObject g)
        {
            foreach (var o in Subtree(g))
                foreach (var c in o._components.ToArray())
                    if (c is MonoBehaviour m) SyncOne(m);
            Coroutines.Prune();
        }

        internal static void SyncOne(MonoBehaviour m)
        {
            if (m._destroyed) return;
            if (!m._awoken && m._go.activeInHierarchy) { m._awoken = true; Call(m, "Awake"); }
            if (m._destroyed) return;
            bool on = m._enabled && m._go.activeInHierarchy;
            if (on && !m._onEnabled) { m._onEnabled = true; Call(m, "OnEnable"); }
            else if (!on && m._onEnabled) { m._onEnabled = false; Call(m, "OnDisable"); }
        }

        internal static T[] FindAll<T>() where T : Object =>
            Objects.Where(g => g.activeInHierarchy).SelectMany(g => g._components).Where(c => Object.Alive(c)).OfType<T>().ToArray();

        internal static void Keep(Object o)
        {
            var g = o as GameObject ?? (o as Component)?._go;
            if (g != null) _kept.Add(g._transform.root._go);
        }

        internal static void Destroy(Object o)
        {
            if (Object.Alive(o)) PendingDestroy.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (!Object.Alive(o)) return;
            if (o is GameObject go)
            {
                var all = Subtree(go);
                go._dying = true;
                Sync(go);
                foreach (var g in all)
                    foreach (var c in g._components.ToArray())
                        if (c is MonoBehaviour m && m._awoken && !m._destroyed) Call(m, "OnDestroy");
                go._transform._parent?._children.Remove(go._transform);
                go._transform._parent = null;
                foreach (var g in all) { g._destroyed = true; foreach (var c in g._components) c._destroyed = true; Objects.Remove(g); }
                _kept.Remove(go);
            }
            else if (o is Transform tr) DestroyNow(tr._go);
            else if (o is Component c)
            {
                if (c is MonoBehaviour m)
                {
                    if (m._onEnabled) { m._onEnabled = false; Call(m, "OnDisable"); }
                    if (m._awoken) Call(m, "OnDestroy");
                }
                c._destroyed = true;
                c._go._components.Remove(c);
            }
            else o._destroyed = true;
            Coroutines.Prune();
        }

        /// <summary>Destroys the objects destroyed during the frame.</summary>
        internal static void DestroyPending()
        {
            while (PendingDestroy.Count > 0)
            {
                var o = PendingDestroy[0];
                PendingDestroy.RemoveAt(0);
                DestroyNow(o);
            }
        }

        internal static void DestroyScene()
        {
            foreach (var g in Objects.ToArray())
                if (g._transform._parent is null && g.InScene && !_kept.Contains(g)) DestroyNow(g);
        }

        // Instantiate: a copy of the object tree and of its components' fields (lists, arrays, dictionaries and
        // serializable objects copied too); references into the tree point at the copies. Delegates and a stand-in's
        // non-serialized caches are not copied, UnityEvents come fresh (no runtime listeners), as in Unity.
        static readonly MethodInfo _memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Instantiate(Object original, Transform parent)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var rootGo = original as GameObject ?? (original as Component)?._go;
            if (rootGo == null)
            {
                var copy = original.CloneRaw();
                Remap(copy, map, 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject) { Call(copy, "Awake"); Call(copy, "OnEnable"); }
                return copy;
            }
            var tree = Subtree(rootGo);
            foreach (var g in tree)
            {
                map[g] = g.CloneRaw();
                foreach (var c in g._components) map[c] = c.CloneRaw();
            }
            foreach (var v in map.Values.ToList())
            {
                Remap(v, map, 0);
                if (v is MonoBehaviour m) m._awoken = m._onEnabled = m._started = false;
            }
            var root = (GameObject)map[rootGo];
            root._asset = false;
            root._dying = false;
            root.name = rootGo.name + "(Clone)";
            foreach (var g in tree) Objects.Add((GameObject)map[g]);
            root._transform._parent = parent;
            parent?._children.Add(root._transform);
            Sync(root);
            return (Object)map[original];
        }

        static void Remap(object obj, Dictionary<object, object> map, int depth)
        {
            for (var k = obj.GetType(); k != null && k != typeof(object); k = k.BaseType)
                foreach (var f in k.GetFields(All))
                {
                    if (f.IsInitOnly && f.FieldType.IsValueType) continue;
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) && k.Assembly == typeof(World).Assembly) { f.SetValue(obj, null); continue; }
                    var v = f.GetValue(obj);
                    var nv = Copy(v, map, depth);
                    if (!ReferenceEquals(v, nv)) f.SetValue(obj, nv);
                }
        }

        static object Copy(object v, Dictionary<object, object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Delegate _: return null;
                case Events.UnityEventBase e: return Activator.CreateInstance(e.GetType(), true);
                case string _: return v;
                case YieldInstruction _: return null;
            }
            if (depth > 10) return v;
            if (map.TryGetValue(v, out var done)) return done;
            var t = v.GetType();
            if (v is Array a && a.Rank == 1)
            {
                var na = (Array)a.Clone();
                map[v] = na;
                if (!t.GetElementType().IsValueType)
                    for (int i = 0; i < na.Length; i++) na.SetValue(Copy(na.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (var e in (IList)v) nl.Add(Copy(e, map, depth + 1));
                return nl;
            }
            if (v is IDictionary d && t.IsGenericType)
            {
                var nd = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in d) nd[e.Key] = Copy(e.Value, map, depth + 1);
                return nd;
            }
            if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
            {
                var c = _memberwise.Invoke(v, null);
                map[v] = c;
                Remap(c, map, depth + 1);
                return c;
            }
            return v;
        }
    }
}
