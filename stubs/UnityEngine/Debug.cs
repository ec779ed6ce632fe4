// Stand-in of the Unity engine: Debug.Log writes to Runtime.Log.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Runtime.Log.WriteLine(message == null ? "Null" : message.ToString()); }
    }
}
