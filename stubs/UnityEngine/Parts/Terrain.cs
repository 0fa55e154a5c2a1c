// Stand-in for Unity's Terrain, TerrainData and TerrainLayer: stores what is set; the terrain is flat; written from the callers in src.
namespace UnityEngine
{
    public sealed class TerrainLayer : Object
    {
        public Texture2D diffuseTexture { get; set; }
    }

    public sealed class TerrainData : Object
    {
        public TerrainLayer[] terrainLayers { get; set; } = new TerrainLayer[0];
    }

    public class Terrain : Behaviour
    {
        public static Terrain activeTerrain
        {
            get
            {
                foreach (var t in Object.FindObjectsOfType<Terrain>()) if (t.enabled) return t;
                return null;
            }
        }
        public TerrainData terrainData { get; set; }
        // Height relative to the terrain's own position: the terrain is flat.
        public float SampleHeight(Vector3 worldPosition) => 0f;
    }
}
