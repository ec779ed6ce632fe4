// Stand-in of the Unity engine: AndroidJavaClass/AndroidJavaObject print what was asked.
using System;
namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        /// <summary>
        /// Only writes the method name to the log; Unity calls the Java method.
        /// </summary>
        public void Call(string methodName, params object[] args) { Runtime.Log.WriteLine("AndroidJavaObject.Call " + methodName); }
        public T GetStatic<T>(string fieldName)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default;
        }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
