// Stand-in for Unity's scene loader (UnityEngine): the host lays out scene objects as a saved scene would hold them,
// and sets or reads serialized fields by name as the loader does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class SceneObject
    {
        const BindingFlags F = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// An object <paramref name="name"/> holding a <typeparamref name="T"/> with the given fields set; every other serialized
        /// field of a component type gets a child named after the field (laid the same way; a field of an enclosing object's
        /// type points at that object), a GameObject field an empty child, a ScriptableObject field a new instance.
        /// Then the object is activated (Awake, OnEnable).
        /// </summary>
        public static T Lay<T>(string name, Transform parent = null, params (string field, object value)[] fields) where T : Component =>
            (T)Lay(typeof(T), name, parent, fields, new List<Component>(), false);

        static GameObject NewObject(string name, Transform parent)
        {
            var go = new GameObject(name) { _activeSelf = false };
            if (parent is RectTransform) go.AddComponent<RectTransform>();
            if (parent is not null) go._transform.SetParent(parent, false);
            return go;
        }

        static Component Lay(Type t, string name, Transform parent, (string field, object value)[] fields, List<Component> outer, bool asset)
        {
            var go = NewObject(name, parent);
            go._asset = asset;
            var comp = go.AddComponent(t);
            var given = new HashSet<string>();
            foreach (var (field, value) in fields ?? new (string, object)[0]) { Set(comp, field, value); given.Add(field); }
            outer.Add(comp);
            for (var k = t; k != typeof(Component); k = k.BaseType)
                foreach (var f in k.GetFields(F))
                {
                    if (given.Contains(f.Name) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (f.GetValue(comp) != null) continue;
                    var ft = f.FieldType;
                    object v = null;
                    if (ft == typeof(GameObject)) { var g = NewObject(f.Name, go._transform); g._activeSelf = true; v = g; }
                    else if (typeof(Component).IsAssignableFrom(ft))
                        v = outer.LastOrDefault(o => ft.IsInstanceOfType(o)) ?? (ft.IsAbstract || ft == typeof(Component) || ft == typeof(Behaviour) || ft == typeof(MonoBehaviour)
                            ? null : Lay(ft, f.Name, go._transform, null, outer, false));
                    else if (typeof(ScriptableObject).IsAssignableFrom(ft) && !ft.IsAbstract) v = ScriptableObject.CreateInstance(ft);
                    if (v != null) f.SetValue(comp, v);
                }
            outer.Remove(comp);
            go.SetActive(true);
            return comp;
        }

        static FieldInfo Field(Type t, string name)
        {
            for (var k = t; k != null; k = k.BaseType)
            {
                var f = k.GetField(name, F) ?? k.GetField($"<{name}>k__BackingField", F);
                if (f != null) return f;
            }
            return null;
        }

        static PropertyInfo Property(Type t, string name) =>
            t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? (t.BaseType == null ? null : Property(t.BaseType, name));

        /// <summary>Sets any field by name (private ones too, in base classes too); a settable property when no field has the name.</summary>
        public static void Set(object target, string field, object value)
        {
            var f = Field(target.GetType(), field);
            if (f != null) { f.SetValue(target, Fit(value, f.FieldType)); return; }
            var p = Property(target.GetType(), field) ?? throw new MissingFieldException(target.GetType().FullName, field);
            p.SetValue(target, Fit(value, p.PropertyType));
        }

        public static T Get<T>(object target, string field)
        {
            var f = Field(target.GetType(), field);
            if (f != null) return (T)f.GetValue(target);
            var p = Property(target.GetType(), field) ?? throw new MissingFieldException(target.GetType().FullName, field);
            return (T)p.GetValue(target);
        }

        static object Fit(object v, Type t)
        {
            if (v == null || t.IsInstanceOfType(v)) return v;
            if (t.IsEnum) return Enum.ToObject(t, v);
            if (t.IsArray && v is IEnumerable e)
            {
                var items = e.Cast<object>().ToArray();
                var a = Array.CreateInstance(t.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) a.SetValue(Fit(items[i], t.GetElementType()), i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && v is IEnumerable l)
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var x in l) list.Add(Fit(x, t.GetGenericArguments()[0]));
                return list;
            }
            return v is IConvertible ? Convert.ChangeType(v, Nullable.GetUnderlyingType(t) ?? t, CultureInfo.InvariantCulture) : v;
        }
    }
}
