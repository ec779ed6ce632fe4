// Stand-in of the Unity engine: Resources.Load finds blank placeholder files under src/Resources.
using System;
using System.IO;
namespace UnityEngine
{
    public static class Resources
    {
        // The file whose path under Resources, without extension, is the given path (any extension);
        // the asset is named after the file; no such file gives null.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string root = Path.Combine(Runtime.SrcPath, "Resources");
            if (!Directory.Exists(root)) return null;
            foreach (var f in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
            {
                string rel = Path.GetRelativePath(root, f).Replace('\\', '/');
                int dot = rel.LastIndexOf('.');
                if (dot > rel.LastIndexOf('/')) rel = rel.Substring(0, dot);
                if (string.Equals(rel, path, StringComparison.OrdinalIgnoreCase)) return Make(systemTypeInstance, Path.GetFileNameWithoutExtension(f), rel);
            }
            return null;
        }
        static Object Make(Type t, string name, string path)
        {
            if (t == typeof(Material)) return new Material { name = name };
            if (t == typeof(AudioClip)) return new AudioClip { name = name };
            if (t == typeof(Sprite)) return new Sprite { name = name };
            if (t.IsAssignableFrom(typeof(Texture2D))) return new Texture2D { name = name, path = path };
            return null;
        }
    }
}
