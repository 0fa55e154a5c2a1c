// Stand-in for Unity's rendering (Camera, Renderer family, Material, Shader, Texture, Sprite, Light, RenderSettings ...): stores what is set, draws nothing; written from the callers in src.
using System.Collections.Generic;

namespace UnityEngine
{
    // Screen and world coordinates are taken as the same space: no projection is done.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    // Each renderer owns its materials, as renderer.material(s) does in Unity: a copy made by
    // Instantiate gets copies of them on first use.
    public class Renderer : Component
    {
        Material[] _materials;
        int ownerId;
        public bool enabled { get; set; } = true;
        public Material[] materials
        {
            get
            {
                if (ownerId != GetInstanceID())
                {
                    ownerId = GetInstanceID();
                    if (_materials == null) _materials = new[] { new Material() };
                    else { _materials = (Material[])_materials.Clone(); for (int i = 0; i < _materials.Length; i++) _materials[i] = _materials[i]?.Copy(); }
                }
                return _materials;
            }
            set { ownerId = GetInstanceID(); _materials = value; }
        }
        public Material material
        {
            get { if (materials.Length == 0) _materials = new[] { new Material() }; return _materials[0]; }
            set { if (materials.Length == 0) _materials = new Material[1]; _materials[0] = value; }
        }
        public Material sharedMaterial => _materials != null && _materials.Length > 0 ? _materials[0] : null;
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public string sortingLayerName { get; set; } = "Default";
        public Sprite sprite { get; set; }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public int positionCount
        {
            get => positions.Length;
            set => System.Array.Resize(ref positions, value < 0 ? 0 : value);
        }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public void SetPositions(Vector3[] newPositions)
        {
            for (int i = 0; i < newPositions.Length && i < positions.Length; i++) positions[i] = newPositions[i];
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        /// <summary>
        /// Ids count up from 1 in order of first use, unlike Unity's, and come from a table apart
        /// from Animator.StringToHash, so one name can get different numbers from the two.
        /// </summary>
        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id)) { id = ids.Count + 1; ids[name] = id; }
            return id;
        }
    }

    // Properties are stored by id (Shader.PropertyToID of the name); color is the "_Color" property.
    public class Material : Object
    {
        Dictionary<int, float> floats = new Dictionary<int, float>();
        Dictionary<int, Color> colors = new Dictionary<int, Color>();
        Dictionary<int, Texture> textures = new Dictionary<int, Texture>();
        Dictionary<int, Vector2> offsets = new Dictionary<int, Vector2>();

        internal Material Copy() => new Material
        {
            name = name, floats = new Dictionary<int, float>(floats), colors = new Dictionary<int, Color>(colors),
            textures = new Dictionary<int, Texture>(textures), offsets = new Dictionary<int, Vector2>(offsets)
        };

        public Color color
        {
            get => colors.TryGetValue(Shader.PropertyToID("_Color"), out var c) ? c : Color.white;
            set => SetColor("_Color", value);
        }
        public void SetColor(string name, Color value) => colors[Shader.PropertyToID(name)] = value;
        public void SetFloat(string name, float value) => SetFloat(Shader.PropertyToID(name), value);
        public void SetFloat(int nameID, float value) => floats[nameID] = value;
        public void SetTexture(string name, Texture value) => textures[Shader.PropertyToID(name)] = value;
        public void SetTextureOffset(string name, Vector2 value) => offsets[Shader.PropertyToID(name)] = value;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color32[] pixels = new Color32[0];
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color32[width * height]; }
        public Color32[] GetPixels32() => (Color32[])pixels.Clone();
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }
        public void Apply() { }
    }

    public sealed class Sprite : Object
    {
        Texture2D _texture;
        public Texture2D texture { get => _texture ??= new Texture2D { name = name }; set => _texture = value; }
    }

    public class Flare : Object { }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public Flare flare { get; set; }
        public float intensity { get; set; } = 1f;
    }

    public class RenderSettings : Object
    {
        static Material _skybox;
        public static float ambientIntensity { get; set; } = 1f;
        public static Color ambientLight { get; set; }
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        /// <summary>
        /// Reading gives a new empty Material when none is set, where Unity gives null, and setting
        /// null makes the next read create another.
        /// </summary>
        public static Material skybox { get => _skybox ??= new Material(); set => _skybox = value; }
    }

    public class QualitySettings : Object
    {
        public static float lodBias { get; set; } = 1f;
    }

    public class DynamicGI
    {
        /// <summary>
        /// Does nothing in this stub, whereas Unity updates the environment lighting.
        /// </summary>
        public static void UpdateEnvironment() { }
    }
}
