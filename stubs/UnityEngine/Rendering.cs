// Stand-in of the Unity engine: renderers, materials, textures, sprites, TextMesh, lights, particles.
using System;
namespace UnityEngine
{
    public class Texture : Object
    {
        // host-facing: the Resources path it was loaded from
        public string path { get; internal set; }
    }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader, whereas Unity returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Material : Object
    {
        public Material() { name = ""; }
        /// <summary>
        /// The shader is ignored here, whereas Unity's new material uses it.
        /// </summary>
        public Material(Shader shader) { name = ""; }
        /// <summary>
        /// Copies only color and mainTexture, whereas Unity also copies the shader and all other
        /// properties.
        /// </summary>
        public Material(Material source) { name = source.name; CopyPropertiesFromMaterial(source); }
        public void CopyPropertiesFromMaterial(Material mat) { color = mat.color; mainTexture = mat.mainTexture; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }
    public class Renderer : Component
    {
        Material[] mats = { new Material { name = "Default-Material" } };
        [NonSerialized] bool own; // a clone shares the materials but owns none of them
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { sharedMaterials = new[] { value }; } }
        public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = (Material[])value.Clone(); own = false; } }
        // Reading material(s) gives this renderer its own copies, as Unity does.
        public Material material { get { return materials.Length > 0 ? mats[0] : null; } set { sharedMaterial = value; } }
        public Material[] materials
        {
            get
            {
                if (!own) mats = Array.ConvertAll(mats, m => m == null ? null : new Material(m) { name = m.name + " (Instance)" });
                own = true;
                return (Material[])mats.Clone();
            }
            set { sharedMaterials = value; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }
    public class Light : Behaviour { }
    public static class RenderSettings
    {
        public static float ambientIntensity { get; set; } = 1f;
    }
    public class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;
    }
}
