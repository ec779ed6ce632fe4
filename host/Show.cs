/*
 * Prints text reports on the running scene through Say. Show walks one snapshot of all objects and
 * prints the active object tree two levels deep, the banner state, audio mixer values, and then
 * the animators, texts, inputs and last-played audio of active objects. ShowObject prints one
 * named object's active state and position, then each component's public fields and properties.
 * Both build their lines through Pair and Value, which turn objects into names, floats into short
 * invariant numbers and lists into bracketed lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

namespace Host
{
    // What `show` prints: the screen as a player would read it, or one object in detail.
    public partial class Game
    {
        void Show()
        {
            Say("scene " + Application.loadedLevel);
            // One snapshot, so the tree listing, the mixer scan and the component pass all see the
            // same objects.
            var live = Runtime.AllObjects.ToList();
            // Rooms and panels: the active children of each active root object and, indented, their
            // own active children ("Scene" holds the filler objects and is left out).
            foreach (var root in live.Where(g => g.transform.parent == null && g.activeSelf && g.name != "Scene"))
            {
                var kids = Children(live, root);
                // A root with no active children prints no line.
                if (kids.Count > 0)
                    Say(root.name + ": " + string.Join(", ", kids.Select(g => g.name)));
                foreach (var kid in kids)
                {
                    var inner = Children(live, kid);
                    // Only two levels are listed; deeper descendants never appear.
                    if (inner.Count > 0)
                        Say("  " + kid.name + ": " + string.Join(", ", inner.Select(g => g.name)));
                }
            }
            Say("banner " + (UnityEngine.Advertisements.Advertisement.Banner.isShowing ? "shown" : "hidden"));
            // The mixers the scripts hold, with the values they set.
            var mixers = live.SelectMany(g => g.GetComponents<Component>()).SelectMany(c => c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Where(f => f.FieldType == typeof(AudioMixer)).Select(f => (AudioMixer)f.GetValue(c))).Where(m => m != null && m.Values.Count > 0).Distinct();
            foreach (var m in mixers)
                Say("mixer " + m.name + ": " + string.Join(", ", m.Values.Select(kv => kv.Key + " " + Value(kv.Value))));
            // Only objects active in the hierarchy are listed, and each component takes the first
            // branch it matches.
            foreach (var go in live.Where(g => g.activeInHierarchy))
                foreach (var c in go.GetComponents<Component>())
                {
                    // The character's animator, and any other one that has left the engine's default state.
                    if (c is Animator a && (go.name == "Character" || AnimatorStates(a) != "1_Idle"))
                        Say("animator " + go.name + ": " + AnimatorStates(a));
                    else if (c is Text t)
                        Say("text " + go.name + ": " + t.text);
                    else if (c is TextMesh tm)
                        Say("text " + go.name + ": " + tm.text);
                    else if (c is InputField f)
                        Say("input " + go.name + ": " + f.text);
                    else if (c is AudioSource s && s.lastPlayed != null)
                        Say("audio " + go.name + ": " + s.lastPlayed.name + " " + Value(s.lastPlayed.length) + " s pitch " + Value(s.lastPitch));
                }
        }

        static List<GameObject> Children(List<GameObject> live, GameObject parent)
        {
            // Filters on activeSelf, so an inactive child drops out along with its whole subtree.
            return live.Where(g => g.transform.parent == parent.transform && g.activeSelf).ToList();
        }

        void ShowObject(string name)
        {
            var go = Find(name);
            if (go == null)
            {
                Say("no object " + name);
                return;
            }
            // An object that is switched on under a switched-off parent reads "inactive (parent
            // off)" rather than plain "inactive".
            Say(name + (go.activeInHierarchy ? " active" : go.activeSelf ? " inactive (parent off)" : " inactive") + " at " + Value(go.transform.position));
            foreach (var c in go.GetComponents<Component>())
            {
                // Skipped because the position is already printed on the header line.
                if (c is Transform)
                    continue;
                var t = c.GetType();
                // Fields declared on the engine base types are dropped, and Pair's null marks a
                // value that cannot be printed.
                var parts = t.GetFields(BindingFlags.Instance | BindingFlags.Public)
                    .Where(f => !Base(f.DeclaringType))
                    .Select(f => Pair(f.Name, f.GetValue(c))).Where(x => x != null).ToList();
                foreach (var p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    // Reading a renderer's material would give it its own copy: its texture is shown instead.
                    if (p.GetIndexParameters().Length > 0 || !p.CanRead || Base(p.DeclaringType) && p.Name != "enabled" || p.Name == "material" || p.Name == "materials")
                        continue;
                    object v;
                    // Reflection wraps a throwing getter in TargetInvocationException, so that one
                    // property is skipped and the rest of the listing still prints.
                    try { v = p.GetValue(c); }
                    catch (TargetInvocationException) { continue; }
                    if (Pair(p.Name, v) != null)
                        parts.Add(Pair(p.Name, v));
                }
                if (c is Renderer r && r.sharedMaterial != null)
                    parts.Add("texture=" + (r.sharedMaterial.mainTexture ? r.sharedMaterial.mainTexture.path : "null"));
                Say("  " + t.Name + ": " + string.Join(", ", parts));
            }
        }

        static bool Base(Type t)
        {
            // The match is exact, so members declared on subclasses such as Renderer or Collider
            // are kept.
            return t == typeof(UnityEngine.Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour);
        }

        // The state of each layer that has one, e.g. "1_Idle" or "1_Idle, layer 3: Bathingiddle".
        static string AnimatorStates(Animator a)
        {
            var text = a.GetState(0);
            // Layer 0 is always printed, even when empty. Layers 1 to 3 are added only when their
            // state is not the empty string.
            for (int layer = 1; layer < 4; layer++)
                if (a.GetState(layer) != "")
                    text += ", layer " + layer + ": " + a.GetState(layer);
            return text;
        }

        // "name=value" for simple values, objects (by name) and lists of them; null for anything else.
        static string Pair(string name, object v)
        {
            // A sequence counts as simple only if every element is an engine object, a string or a
            // non-null primitive. An empty list passes and prints "[]", while one null element
            // makes the whole value skip.
            var simple = v == null || v is string || v is UnityEngine.Object || v.GetType().IsValueType
                || v is IEnumerable e && e.Cast<object>().All(x => x is UnityEngine.Object || x is string || x != null && x.GetType().IsPrimitive);
            return simple ? name + "=" + Value(v) : null;
        }

        static string Value(object v)
        {
            switch (v)
            {
                case null:
                    return "null";
                case UnityEngine.Object o:
                    // A destroyed engine object tests false, so it prints "null" rather than a
                    // stale name.
                    return o ? o.name : "null";
                case float f:
                    // For example, 2.046f prints "2.05", 3f prints "3" and -0.5f prints "-0.5",
                    // with a dot in every culture.
                    return f.ToString("0.##", CultureInfo.InvariantCulture);
                case Vector3 p:
                    return "(" + Value(p.x) + ", " + Value(p.y) + ", " + Value(p.z) + ")";
                // This case sits before IEnumerable so a string prints whole and not as a list of
                // characters.
                case string s:
                    return s;
                case IEnumerable e:
                    return "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]";
                default:
                    return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }
    }
}
