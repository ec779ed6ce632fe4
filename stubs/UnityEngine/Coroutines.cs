// Stand-in of the Unity engine: coroutine handles and the things a coroutine can wait for.
using System;
using System.Collections;
namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done, fixedWait;
        internal object wait;           // a Coroutine or AsyncOperation waited for
        internal int tick;              // frame (or fixed step) from which it may go on
        internal double until;          // game time from which it may go on
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
