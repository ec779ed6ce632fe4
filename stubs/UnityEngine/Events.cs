// Stand-in of the Unity engine: UnityEvent, of which the scripts only derive their event types.
namespace UnityEngine.Events
{
    public class UnityEvent { }
    public class UnityEvent<T0> { }
}
