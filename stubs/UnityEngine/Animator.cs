// Stand-in of the Unity engine: Animator keeps the current state per layer, parameters and layer weights.
using System.Collections.Generic;
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string state;
        public AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return name == state; }
    }
    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
    public class Animator : Behaviour
    {
        /// <summary>
        /// Layer 0 starts in a fixed state, whereas Unity starts it in the controller's default
        /// state.
        /// </summary>
        Dictionary<int, string> states = new Dictionary<int, string> { { 0, "1_Idle" } };
        Dictionary<int, float> weights = new Dictionary<int, float> { { 0, 1f } };
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, int> ints = new Dictionary<string, int>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, List<StateMachineBehaviour>> behaviours = new Dictionary<string, List<StateMachineBehaviour>>();
        Dictionary<string, KeyValuePair<string, float>> transitions = new Dictionary<string, KeyValuePair<string, float>>();
        Dictionary<int, float> enteredAt = new Dictionary<int, float>();
        // host-facing: the current state of a layer; behaviours attached to a state
        public string GetState(int layer = 0) { return states.TryGetValue(layer, out var s) ? s : ""; }
        public void AddStateBehaviour(string state, StateMachineBehaviour b)
        {
            if (!behaviours.TryGetValue(state, out var l)) behaviours[state] = l = new List<StateMachineBehaviour>();
            l.Add(b);
        }
        // host-facing: the controller's exit-time transition, taken once a state has run exitTime seconds
        public void AddTransition(string from, string to, float exitTime) { transitions[from] = new KeyValuePair<string, float>(to, exitTime); }
        internal void Tick()
        {
            foreach (var layer in new List<int>(states.Keys))
                if (transitions.TryGetValue(states[layer], out var t) && Time.time - (enteredAt.TryGetValue(layer, out var e) ? e : 0f) >= t.Value - 1e-4f)
                    Enter(t.Key, layer);
        }
        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        // Playing the current state again does not restart it unless a normalized time is given.
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (layer < 0) layer = 0;
            if (GetState(layer) != stateName || !float.IsNegativeInfinity(normalizedTime)) Enter(stateName, layer);
        }
        public void CrossFade(string stateName, float transitionDuration) { CrossFade(stateName, transitionDuration, -1); }
        /// <summary>
        /// transitionDuration is ignored and the state switches at once, whereas Unity blends over
        /// that time.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        void Enter(string stateName, int layer)
        {
            states[layer] = stateName;
            enteredAt[layer] = Time.time;
            if (behaviours.TryGetValue(stateName, out var l))
                foreach (var b in l.ToArray()) b.OnStateEnter(this, new AnimatorStateInfo(stateName), layer);
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(GetState(layerIndex)); }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out var v) ? v : 0f; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { return ints.TryGetValue(name, out var v) ? v : 0; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }
        /// <summary>
        /// The trigger stays set because the stub's transitions never read it; in Unity a
        /// transition that uses a trigger resets it.
        /// </summary>
        public void SetTrigger(string name) { bools[name] = true; }
        public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }
    }
}
