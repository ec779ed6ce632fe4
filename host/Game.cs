using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// One run of the game: boots scene 0 into the house and turns command lines into input.
    /// </summary>
    public partial class Game
    {
        static List<KeyValuePair<FieldInfo, object>> snapshot;
        readonly string prefsPath;
        readonly StringWriter log = new StringWriter();

        public Game(string prefsPath)
        {
            this.prefsPath = prefsPath;
            Runtime.Reset();
            Runtime.Log = log;
            PlayerPrefs.FilePath = prefsPath;
            Runtime.SceneBuilder = Scenes.Build;
            // Each game starts as a new process would: the game's static fields as first seen.
            if (snapshot == null)
                snapshot = Snapshot();
            else
                foreach (var kv in snapshot)
                    kv.Key.SetValue(null, kv.Value);
            Runtime.LoadScene(0);
            for (int i = 0; i < 600 && Application.loadedLevel != 1; i++)
                Runtime.Step();
            // The player window gets focus once the program has started.
            Runtime.SendMessageToAll("OnApplicationFocus", true);
            Runtime.Run(0.5f);
        }

        public bool Ended { get { return Runtime.QuitRequested; } }

        public GameObject Find(string name)
        {
            GameObject found = null;
            foreach (var go in Runtime.AllObjects)
                if (go.name == name)
                {
                    if (go.activeInHierarchy)
                        return go;
                    if (found == null)
                        found = go;
                }
            return found;
        }

        public T Get<T>()
        {
            foreach (var go in Runtime.AllObjects)
            {
                var c = go.GetComponent<T>();
                if (c != null)
                    return c;
            }
            return default(T);
        }

        public Game Restart()
        {
            Runtime.Quit();
            return new Game(prefsPath);
        }

        // The game's own static fields (src), as they are before the first scene is built.
        static List<KeyValuePair<FieldInfo, object>> Snapshot()
        {
            var list = new List<KeyValuePair<FieldInfo, object>>();
            foreach (var t in typeof(RoomManager).Assembly.GetTypes())
            {
                if (t.ContainsGenericParameters)
                    continue;
                foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly)
                        list.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
            }
            return list;
        }

        /// <summary>
        /// Runs command lines and returns everything printed since the last call.
        /// </summary>
        public string Do(string commandLines)
        {
            foreach (var line in commandLines.Split('\n'))
            {
                if (Ended)
                    break;
                var words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0)
                    Command(words);
            }
            var text = log.ToString();
            log.GetStringBuilder().Clear();
            return text;
        }
    }
}
