// Stand-in of the Unity engine: Component, Behaviour and MonoBehaviour (coroutines, Invoke, print).
using System;
using System.Collections;
namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        /// <summary>
        /// The tag setter passes any string through in this stub; Unity throws for a tag that is
        /// not defined in the project.
        /// </summary>
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public bool CompareTag(string t) { return go.CompareTag(t); }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb) Runtime.RefreshComponent(mb);
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, live, started, dying;

        public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartNamed(methodName, null, false); }
        Coroutine StartNamed(string methodName, object value, bool hasArg)
        {
            if (Runtime.Methods(GetType(), methodName).all.Length == 0)
            {
                Runtime.Log.WriteLine("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            Runtime.Call(this, methodName, value, hasArg, out object r);
            return r is IEnumerator e ? Runtime.StartCoroutine(this, e, methodName) : null;
        }
        public void StopCoroutine(string methodName) { Runtime.StopCoroutines(this, c => c.method == methodName); }
        public void StopCoroutine(Coroutine routine) { Runtime.StopCoroutines(this, c => ReferenceEquals(c, routine)); }

        public void Invoke(string methodName, float time) { Runtime.AddInvoke(this, methodName, time, 0f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Runtime.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Runtime.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { Runtime.CancelInvokes(this, methodName); }
        public bool IsInvoking(string methodName) { return Runtime.IsInvoking(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
