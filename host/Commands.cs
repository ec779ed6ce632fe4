/*
 * Turns one line of words into input on the running game. The first word picks the action, Need
 * checks the word count and Active finds the named object. The action then sets the engine's mouse
 * state, a UI component, or a method found by reflection. Nearly every action ends with one or
 * more Runtime.Step frames, so the game has reacted before the next line. Wrong input is reported
 * through Say, but a bad number in click, hold or wait, or a press argument that will not convert,
 * throws out of Command.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    // The typed commands: what a finger, a button, a key or the OS would do to the running game.
    public partial class Game
    {
        /// <summary>
        /// Numbers are parsed the same way whatever the host's regional settings, so "0.5" never
        /// depends on a comma-decimal locale.
        /// </summary>
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// w is the trimmed, whitespace-split words of one line; Do only calls this with at least
        /// one word, so w[0] always exists.
        /// </summary>
        void Command(string[] w)
        {
            switch (w[0])
            {
                case "tap":
                    // Need runs first and && short-circuits, so Active never reads a w[1] that is
                    // not there.
                    if (Need(w, 2) && Active(w[1], out var go))
                    {
                        var toggle = go.GetComponent<Toggle>();
                        // A UI toggle flips; anything else gets the mouse events if it can.
                        if (toggle != null && toggle.interactable)
                        {
                            // The following Step gives the game one frame to react to the changed
                            // toggle before the next command.
                            toggle.isOn = !toggle.isOn;
                            Runtime.Step();
                        }
                        else if (Touchable(go))
                            Tap(go);
                    }
                    break;
                case "drag":
                    if (Need(w, 3) && Active(w[1], out var from) && Touchable(from))
                    {
                        // With NAME X Y the drag ends at that screen point. If w[3] is absent or
                        // either number fails to parse, w[2] is taken as an object name instead:
                        // "drag food 120 300" ends at (120,300), and "drag food Character" ends
                        // where Character is drawn.
                        if (w.Length > 3 && float.TryParse(w[2], NumberStyles.Float, Inv, out var x) && float.TryParse(w[3], NumberStyles.Float, Inv, out var y))
                            Drag(from, new Vector3(x, y, 0));
                        else if (Active(w[2], out var to))
                            Drag(from, ScreenPoint(to));
                    }
                    break;
                case "click":
                    if (Need(w, 3))
                        Hold(Point(w[1], w[2]), 0f);
                    break;
                case "hold":
                    if (Need(w, 4))
                        Hold(Point(w[1], w[2]), float.Parse(w[3], Inv));
                    break;
                case "press":
                    if (Need(w, 3))
                        Press(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
                    break;
                case "type":
                    // The rest of the line, empty allowed, typed into the input field NAME.
                    if (Need(w, 2) && Active(w[1], out var field))
                    {
                        // "type NAME" with nothing after it sets the text to the empty string.
                        var input = field.GetComponent<InputField>();
                        if (input == null)
                            Say(w[1] + " has no input field");
                        else
                            input.text = string.Join(" ", w.Skip(2));
                        // The frame runs even when the object had no input field.
                        Runtime.Step();
                    }
                    break;
                case "ads":
                    // The ad network has no video to give (as when offline), or has again.
                    if (Need(w, 2))
                        UnityEngine.Advertisements.Advertisement.Ready = w[1] != "off";
                    break;
                case "key":
                    // The key is down for exactly one frame and up on the next, so code polling it
                    // sees one press.
                    if (Need(w, 2) && w[1] == "escape")
                    {
                        Input.SetKey(KeyCode.Escape, true);
                        Runtime.Step();
                        Input.SetKey(KeyCode.Escape, false);
                        Runtime.Step();
                    }
                    else
                        Say("unknown key: " + string.Join(" ", w.Skip(1)));
                    break;
                case "focus":
                    if (Need(w, 2))
                    {
                        // Only the exact word "true" gives focus; any other word sends false.
                        Runtime.SendMessageToAll("OnApplicationFocus", w[1] == "true");
                        Runtime.Step();
                    }
                    break;
                case "mic":
                    if (Need(w, 2))
                        Microphone.HostFile = w[1];
                    break;
                case "wait":
                    if (Need(w, 2))
                        Runtime.Run(float.Parse(w[1], Inv));
                    break;
                case "show":
                    if (w.Length > 1)
                        ShowObject(w[1]);
                    else
                        Show();
                    break;
                case "quit":
                    Runtime.Quit();
                    break;
                default:
                    Say("unknown command: " + w[0]);
                    break;
            }
        }

        /// <summary>
        /// Everything said lands in the log that Do returns and then clears.
        /// </summary>
        void Say(string line) { log.WriteLine(line); }

        /// <summary>
        /// n counts the command word too. "hold 10 20" has 3 words, fewer than 4, so it is echoed
        /// back as missing arguments.
        /// </summary>
        bool Need(string[] w, int n)
        {
            if (w.Length >= n)
                return true;
            Say("missing arguments: " + string.Join(" ", w));
            return false;
        }

        /// <summary>
        /// Find prefers an active object of that name, so the "not active" message appears only
        /// when every object with the name is inactive.
        /// </summary>
        bool Active(string name, out GameObject go)
        {
            go = Find(name);
            if (go != null && go.activeInHierarchy)
                return true;
            Say(go == null ? "no object " + name : name + " is not active");
            return false;
        }

        // The engine sends mouse events only to an object with an enabled collider.
        bool Touchable(GameObject go)
        {
            // && binds tighter than ||, so each kind of collider is tested with its own enabled
            // flag; one enabled 3D or 2D collider is enough.
            foreach (var c in go.GetComponents<Component>())
                if (c is Collider col && col.enabled || c is Collider2D col2 && col2.enabled)
                    return true;
            Say(go.name + " has no enabled collider");
            return false;
        }

        static Vector3 Point(string x, string y)
        {
            return new Vector3(float.Parse(x, Inv), float.Parse(y, Inv), 0);
        }

        static Vector3 ScreenPoint(GameObject go)
        {
            // The object's pivot is projected, not its collider's centre, so the point can miss a
            // collider that is offset from the pivot.
            return Camera.main.WorldToScreenPoint(go.transform.position);
        }

        static void Mouse(GameObject go, string message)
        {
            // Objects with no handler for the message are passed over without an error.
            go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        }

        void Tap(GameObject go)
        {
            Input.SetMousePosition(ScreenPoint(go));
            Input.SetMouseButton(0, true);
            // The button state and OnMouseDown happen in the same frame, as the engine would
            // deliver them. OnMouseUpAsButton follows OnMouseUp because the pointer never leaves
            // the object.
            Mouse(go, "OnMouseDown");
            Runtime.Step();
            Input.SetMouseButton(0, false);
            Mouse(go, "OnMouseUp");
            Mouse(go, "OnMouseUpAsButton");
            Runtime.Step();
        }

        // Down on the object, ten frames of moving to the end point, up there.
        void Drag(GameObject go, Vector3 end)
        {
            var start = ScreenPoint(go);
            Input.SetMousePosition(start);
            Input.SetMouseButton(0, true);
            Mouse(go, "OnMouseDown");
            Runtime.Step();
            // i runs from 1 to 10, so the start point is not repeated and the tenth frame sits
            // exactly on end (Lerp at t = 1). No OnMouseUpAsButton is sent after a drag.
            for (int i = 1; i <= 10; i++)
            {
                Input.SetMousePosition(Vector3.Lerp(start, end, i / 10f));
                Mouse(go, "OnMouseDrag");
                Runtime.Step();
            }
            Input.SetMouseButton(0, false);
            Mouse(go, "OnMouseUp");
            Runtime.Step();
        }

        // The engine's mouse events go to the collider under the pointer, OnMouseDrag each frame it is held.
        void Hold(Vector3 point, float seconds)
        {
            Input.SetMousePosition(point);
            Input.SetMouseButton(0, true);
            RaycastHit hit;
            // Only 3D physics colliders are hit. Over empty space or a 2D collider, the button
            // still goes down and up, but no object gets messages.
            var go = Physics.Raycast(Camera.main.ScreenPointToRay(point), out hit) ? hit.collider.gameObject : null;
            if (go != null)
                Mouse(go, "OnMouseDown");
            Runtime.Step();
            // end is taken after the first frame, and each pass sends OnMouseDrag and then steps.
            // The 1e-4 margin keeps float rounding from adding one more frame. With 0 seconds the
            // loop never runs.
            for (float end = Time.time + seconds; Time.time < end - 1e-4f; Runtime.Step())
                if (go != null && go.activeInHierarchy)
                    Mouse(go, "OnMouseDrag");
            Input.SetMouseButton(0, false);
            // The handlers may have hidden the object while it was held, so it is checked again
            // before the up messages.
            if (go != null && go.activeInHierarchy)
            {
                Mouse(go, "OnMouseUp");
                Mouse(go, "OnMouseUpAsButton");
            }
            Runtime.Step();
        }

        // A UI button or an animation event: the method on the object NAME, or on the first active
        // component of the type NAME.
        void Press(string name, string method, string arg)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // n is the parameter count a matching method must have: 1 when an argument was given,
            // else 0.
            int n = arg == null ? 0 : 1;
            Component target = null;
            MethodInfo m = null;
            var go = Find(name);
            if (go != null && go.activeInHierarchy)
                foreach (var c in go.GetComponents<Component>())
                {
                    // Among overloads with the same parameter count, the first one GetMethods
                    // yields is used.
                    m = c.GetType().GetMethods(all).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == n);
                    if (m != null)
                    {
                        target = c;
                        break;
                    }
                }
            // This also runs when the named object exists but none of its components has the
            // method; NAME is then tried as a component type name.
            if (target == null)
                foreach (var g in Runtime.AllObjects)
                {
                    if (!g.activeInHierarchy)
                        continue;
                    // Components that are not Behaviours, such as colliders and Transform, have no
                    // enabled flag here and always qualify.
                    target = g.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == name && (!(c is Behaviour b) || b.enabled));
                    if (target != null)
                        break;
                }
            if (target == null)
            {
                Say("no active object or component " + name);
                return;
            }
            // m is already set when the object search found it; otherwise it is looked up on the
            // component found by type name.
            m = m ?? target.GetType().GetMethods(all).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == n);
            if (m == null)
            {
                Say("no method " + method + " on " + name);
                return;
            }
            // Only the first parameter is converted; n is at most 1.
            var args = n == 0 ? new object[0] : new[] { ToArg(arg, m.GetParameters()[0].ParameterType) };
            try
            {
                // Invoke wraps an exception thrown by the method in TargetInvocationException; a
                // conversion error from ToArg happens before this and is not caught here.
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // As the Unity player does, an exception in a handler is logged and the game goes on.
                Say(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            Runtime.Step();
        }

        /// <summary>
        /// Enums are parsed by member name, case-sensitive. Other types go through
        /// Convert.ChangeType with invariant culture: "2.5" to float gives 2.5f and "true" to bool
        /// gives true, but "2.5" to int throws FormatException.
        /// </summary>
        static object ToArg(string arg, Type t)
        {
            if (t == typeof(string))
                return arg;
            if (t.IsEnum)
                return Enum.Parse(t, arg);
            return System.Convert.ChangeType(arg, t, Inv);
        }
    }
}
