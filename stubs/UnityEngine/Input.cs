// Stand-in of the Unity engine: Input, whose pointer and key state the host sets.
using System.Collections.Generic;
namespace UnityEngine
{
    /// <summary>
    /// Only None and Escape are defined, far fewer than Unity's KeyCode.
    /// </summary>
    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        // Host side.
        public static void SetMousePosition(Vector3 position) { mousePosition = position; }
        public static void SetMouseButton(int button, bool isDown)
        {
            if (held[button] == isDown) return;
            held[button] = isDown;
            if (isDown) down[button] = true; else up[button] = true;
        }
        public static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown && keys.Add(key)) keysDown.Add(key);
            if (!isDown) keys.Remove(key);
        }

        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) down[i] = up[i] = false;
            keysDown.Clear();
        }
        internal static void Reset()
        {
            EndFrame();
            for (int i = 0; i < 3; i++) held[i] = false;
            keys.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
