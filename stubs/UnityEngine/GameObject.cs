// Stand-in of the Unity engine: GameObject (components, activity, tags, messages, scene queries).
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool m_Active = true;
        /// <summary>
        /// Accepts any string, whereas Unity throws when the tag is not defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Runtime.Register(this);
            Runtime.Added(transform);
        }

        public bool activeSelf { get { return m_Active; } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public bool activeInHierarchy
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (!t.gameObject.m_Active) return false;
                return !destroyed;
            }
        }
        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            m_Active = value;
            Runtime.Refresh(this);
        }
        public bool CompareTag(string t) { return tag == t; }

        internal void Attach(Component c) { c.go = this; components.Add(c); }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in components) if (c is T t) l.Add(t);
            return l.ToArray();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var r in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (r != null && GetComponent(r) == null) AddComponent(r);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform))
                {
                    var rt = new RectTransform();
                    transform.MoveTo(rt);
                    components[components.IndexOf(transform)] = rt;
                    rt.go = this;
                    transform.destroyed = true;
                    transform = rt;
                    Runtime.Added(rt);
                }
                return transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Runtime.Added(c);
            return c;
        }

        public void SendMessage(string methodName) { Send(methodName, null, false, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Send(methodName, value, true, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, false, options); }
        void Send(string methodName, object value, bool hasArg, SendMessageOptions options)
        {
            // Messages are not sent to inactive objects.
            bool any = activeInHierarchy && Runtime.Send(this, methodName, value, hasArg);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Runtime.Log.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            foreach (var go in Runtime.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives null here, whereas Unity throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (var go in Runtime.objects)
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Runtime.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }
}
