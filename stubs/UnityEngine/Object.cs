// Stand-in of the Unity engine: Object, the base of engine objects, with Instantiate (a deep clone) and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        string m_Name;
        public string name
        {
            get { return this is Component c && !(c.gameObject is null) ? c.gameObject.name : m_Name; }
            set { if (this is Component c && !(c.gameObject is null)) c.gameObject.name = value; else m_Name = value; }
        }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public override bool Equals(object o) { return o is Object x ? this == x : o is null && destroyed; }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, false, default, default); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, false, true, position, rotation); }

        // Removed at the end of the frame (after t seconds of game time).
        public static void Destroy(Object obj) { Runtime.QueueDestroy(obj, 0f); }

        static Object Clone(Object original, Transform parent, bool withParent, bool posed, Vector3 pos, Quaternion rot)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null)
            {
                var copy = (Object)New(original.GetType());
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Runtime.defer++;
            GameObject root;
            try
            {
                root = CloneTree(src, map);
                foreach (var kv in map)
                    if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map);
                root.name = src.name + "(Clone)";
                var t = root.transform;
                if (withParent) t.SetParent(parent, false);
                if (posed) { t.position = pos; t.rotation = rot; }
                else if (!withParent) { t.position = src.transform.position; t.rotation = src.transform.rotation; t.localScale = src.transform.lossyScale; }
            }
            finally { Runtime.defer--; }
            Runtime.Refresh(root);
            return original is GameObject ? root : map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag };
            go.m_Active = src.m_Active;
            map[src] = go;
            if (src.transform is RectTransform) go.AddComponent<RectTransform>();
            foreach (var c in src.components)
            {
                if (c is Transform) { map[c] = go.transform; continue; }
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(n);
                Runtime.Added(n);
                map[c] = n;
            }
            foreach (var ch in src.transform.children)
                CloneTree(ch.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        // Unity's serialization: engine types keep all their state; scripts their public fields of
        // serializable types. References into the clone are remapped.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
                    // Private fields marked [SerializeField] are skipped here, so a clone keeps
                    // the values its constructor gave them, whereas Unity's Instantiate copies
                    // such fields along with the public ones.
                    if (!engine && (!f.IsPublic || !Serializable(f.FieldType))) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, engine, depth));
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, bool engine, int depth)
        {
            if (v is null || v is string) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || depth > 10) return v;
            if (v is Array a)
            {
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, engine, depth + 1), i);
                return n;
            }
            if (v is IList l && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var x in l) n.Add(CopyValue(x, map, engine, depth + 1));
                return n;
            }
            if (engine && v is IDictionary d && t.IsGenericType)
            {
                var n = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in d) n[e.Key] = CopyValue(e.Value, map, engine, depth + 1);
                return n;
            }
            bool own = t.Assembly == typeof(Object).Assembly || t.Namespace == null || !t.Namespace.StartsWith("System");
            if (!own || t.IsSubclassOf(typeof(Delegate)) || !(engine || t.IsDefined(typeof(SerializableAttribute), false))) return v;
            if (t.IsValueType) { CopyFields(v, v, map, depth + 1); return v; }
            var copy = New(t);
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }

        static object New(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.IsGenericType || t.IsAbstract || t.IsInterface) return false;
            if (t.Assembly == typeof(Object).Assembly) return true;
            return t.IsDefined(typeof(SerializableAttribute), false) && (t.Namespace == null || !t.Namespace.StartsWith("System"));
        }
    }
}
