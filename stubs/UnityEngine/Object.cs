// Stand-in for the Unity engine: UnityEngine.Object (null rule, Destroy, Find, Instantiate) and ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public Object() { Engine.objects.Add(this); }

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => _name;
        internal virtual void SetName(string value) => _name = value;

        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        // Unity's null rule: a destroyed object compares equal to null
        internal static bool IsNull(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other)
        {
            if (other is null) return destroyed;
            return other is Object o && this == o;
        }
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        public static void Destroy(Object obj) => Engine.DestroyLater(obj);
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target) => Engine.KeepOnLoad(target);

        /// <summary>
        /// Only components of live objects are searched, so with T as GameObject this gives null
        /// and FindObjectsOfType an empty array, whereas Unity returns the active GameObjects.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.gameObjects)
            {
                if (!go.Live) continue;
                foreach (var c in go.components)
                    if (c is T t) return t;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var go in Engine.gameObjects)
            {
                if (!go.Live) continue;
                foreach (var c in go.components)
                    if (c is T t) found.Add(t);
            }
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object =>
            (T)Cloner.Clone(original, null, false, null, Quaternion.identity);
        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            (T)Cloner.Clone(original, parent, false, null, Quaternion.identity);
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object =>
            (T)Cloner.Clone(original, parent, instantiateInWorldSpace, null, Quaternion.identity);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Cloner.Clone(original, null, false, position, rotation);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var so = (T)Activator.CreateInstance(typeof(T), true);
            Engine.Send(so, "Awake");
            Engine.Send(so, "OnEnable");
            return so;
        }
    }

    // Instantiate: copies a GameObject hierarchy (or an asset) the way Unity's serializer would.
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);

            if (original is not GameObject && original is not Component)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject) { Engine.Send(copy, "Awake"); Engine.Send(copy, "OnEnable"); }
                return copy;
            }

            var source = original as GameObject ?? ((Component)original).gameObject;
            var pairs = new List<(Component from, Component to)>();
            var root = CopyHierarchy(source, null, map, pairs);
            foreach (var (from, to) in pairs)
            {
                CopyFields(from, to, map, 0);
                if (from is Behaviour b) ((Behaviour)to)._enabled = b._enabled;
            }
            root.name = source.name + "(Clone)";

            var t = root.transform;
            var st = source.transform;
            if (position.HasValue) { t.lp = position.Value; t.lr = rotation; }
            else if (parent is null || worldSpace) { t.lp = st.position; t.lr = st.rotation; }
            if (parent is not null)
            {
                if (worldSpace) t.ls = st.lossyScale;
                t.SetParent(parent, worldSpace);
            }

            if (root.Live) Engine.Activate(root);
            return original is GameObject ? root : (Object)map[original];
        }

        static GameObject CopyHierarchy(GameObject src, GameObject parentCopy, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name) { layer = src.layer, tag = src.tag };
            go.active = src.active;
            map[src] = go;
            if (src.transform is RectTransform) Engine.AddComponent(go, typeof(RectTransform), false);
            foreach (var c in src.components)
            {
                var copy = c is Transform ? go.transform : Engine.AddComponent(go, c.GetType(), false);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            if (parentCopy is not null)
            {
                go.transform.parentT = parentCopy.transform;
                parentCopy.transform.children.Add(go.transform);
            }
            foreach (var child in src.transform.children)
                CopyHierarchy(child.gameObject, go, map, pairs);
            return go;
        }

        static bool IsEngineBase(Type t) =>
            t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
            || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);

        // Engine types copy all their state; game types copy public and [SerializeField] fields of serializable types.
        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            for (var t = src.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
            {
                bool engine = t.Assembly == Engine.Assembly;
                foreach (var f in t.GetFields(Fields))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!engine && (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !IsSerializable(f.FieldType))) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
                }
            }
        }

        // A script added to an object has its serialized fields filled as the serializer leaves them: an empty
        // string, list, array or event, a new [Serializable] class value; object references stay null.
        internal static void FillSerialized(object target, int depth = 0)
        {
            for (var t = target.GetType(); t != null && t.Assembly != Engine.Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || f.GetValue(target) != null) continue;
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !IsSerializable(f.FieldType)) continue;
                    var ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(target, "");
                    else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && depth < 7 && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        var value = Activator.CreateInstance(ft);
                        f.SetValue(target, value);
                        FillSerialized(value, depth + 1);
                    }
                }
        }

        // Types Unity's serializer keeps; fields of other types (Dictionary, delegates, interfaces...) keep the copy's own value.
        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            if (t.Assembly == Engine.Assembly) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return t.IsSerializable;
        }

        static object CopyValue(object value, Dictionary<object, object> map, int depth)
        {
            if (value is null) return null;
            if (value is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
            if (value is Delegate d) return Remap(d, map);
            var t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string) return value;
            if (depth > 10) return null;
            if (value is Array array && t.GetArrayRank() == 1)
            {
                var result = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) result.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return result;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var result = (IList)Activator.CreateInstance(t);
                foreach (var item in (IList)value) result.Add(CopyValue(item, map, depth + 1));
                return result;
            }
            if (t.IsValueType)
            {
                // a boxed copy already; a game's [Serializable] struct gets its fields copied too
                if (t.Assembly != Engine.Assembly && IsSerializable(t)) CopyFields(value, value, map, depth + 1);
                return value;
            }
            if (IsSerializable(t))
            {
                object result = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                    ? Activator.CreateInstance(t, true)
                    : RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(value, result, map, depth + 1);
                return result;
            }
            return value;
        }

        // listeners on objects inside the copied hierarchy are moved to the copies
        static Delegate Remap(Delegate d, Dictionary<object, object> map)
        {
            Delegate result = null;
            foreach (var call in d.GetInvocationList())
            {
                var part = call.Target is Object target && map.TryGetValue(target, out var copy)
                    ? Delegate.CreateDelegate(d.GetType(), copy, call.Method)
                    : call;
                result = Delegate.Combine(result, part);
            }
            return result;
        }
    }
}
