/*
 * Builds scene objects in code with find-or-create helpers, so repeating Obj for a name or Add for
 * a type returns what already exists. After a scene script has wired what it needs, AutoFill fills
 * each public reference field still null, making objects and components as it goes, and repeats
 * until a pass meets no new component. Lookups are by name, so the first object of a name in
 * Runtime.AllObjects serves every call and field using that name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;

namespace Host
{
    /// <summary>
    /// Helpers to build a scene in code: objects by name, components, and the fields left empty.
    /// </summary>
    public class SceneKit
    {
        /// <summary>
        /// For an existing object, parent and active are ignored.
        /// </summary>
        public GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            // An existing object is returned as it is.
            var go = Get(name);
            if (go != null)
                return go;
            go = new GameObject(name);
            if (parent != null)
                go.transform.SetParent(parent.transform);
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// Through this helper an object holds at most one T; a second Add&lt;AudioSource&gt;
        /// returns the first source.
        /// </summary>
        public T Add<T>(GameObject go) where T : Component, new()
        {
            var c = go.GetComponent<T>();
            return c != null ? c : go.AddComponent<T>();
        }

        /// <summary>
        /// Unlike Game.Find, the first match is returned whether or not it is active.
        /// </summary>
        public GameObject Get(string name)
        {
            foreach (var go in Runtime.AllObjects)
                if (go.name == name)
                    return go;
            return null;
        }

        /// <summary>
        /// Fills every still-null public reference field (not [HideInInspector]) with the object named
        /// like the field (made under "Scene" if missing) or a new asset of that name.
        /// </summary>
        public void AutoFill()
        {
            // done makes each component filled once. Filling adds objects and components that need
            // filling too, so passes repeat while a pass found a new one; the last pass finds none
            // and changes nothing.
            var done = new HashSet<Component>();
            GameObject root = null;
            bool more = true;
            while (more)
            {
                more = false;
                // The list is copied because Obj and AddComponent add objects while it is walked.
                foreach (var go in new List<GameObject>(Runtime.AllObjects))
                    foreach (var c in go.GetComponents<Component>())
                    {
                        if (!done.Add(c))
                            continue;
                        more = true;
                        // Base classes are walked up to the engine's own assembly, and
                        // DeclaredOnly reads each field at the level that declares it, so
                        // inherited game fields are filled once.
                        for (var t = c.GetType(); t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
                            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            {
                                if (!f.IsPublic || f.IsDefined(typeof(HideInInspector), false) || f.GetValue(c) != null)
                                    continue;
                                var ft = f.FieldType;
                                if (ft == typeof(AudioClip))
                                {
                                    // A one-second clip of silence.
                                    f.SetValue(c, AudioClip.Create(f.Name, 44100, 1, 44100, false));
                                    continue;
                                }
                                if (ft == typeof(Material) || ft == typeof(Sprite) || ft == typeof(Texture) || ft == typeof(AudioMixer))
                                {
                                    // true allows a non-public parameterless constructor; each
                                    // field gets its own new asset, named after the field.
                                    var asset = (UnityEngine.Object)Activator.CreateInstance(ft, true);
                                    asset.name = f.Name;
                                    f.SetValue(c, asset);
                                    continue;
                                }
                                // Any other type, such as a null string or list, is left as it is.
                                if (ft != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ft))
                                    continue;
                                // Fields with the same name on different components all get the
                                // same object.
                                var target = Get(f.Name);
                                if (target == null)
                                {
                                    if (root == null)
                                        root = Obj("Scene");
                                    target = Obj(f.Name, root);
                                }
                                if (ft == typeof(GameObject))
                                    f.SetValue(c, target);
                                else
                                    f.SetValue(c, target.GetComponent(ft) ?? target.AddComponent(Concrete(ft)));
                            }
                    }
            }
        }

        // Abstract engine types a field may name, with the concrete component a scene would hold.
        static Type Concrete(Type t)
        {
            if (t == typeof(Collider))
                return typeof(BoxCollider);
            if (t == typeof(Renderer))
                return typeof(MeshRenderer);
            // Any type other than Collider or Renderer is added as named.
            return t;
        }
    }
}
