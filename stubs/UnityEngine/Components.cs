// Stand-in for the Unity engine, which can't be had here: animation, cameras, textures, sounds and
// terrain as plain holders. The renderer isn't rebuilt: Camera.Render draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    /// <summary>
    /// Records what was played; Play() plays the default clip, recorded as "".
    /// </summary>
    public class Animation : Behaviour
    {
        public readonly List<string> played = new List<string>();

        public bool Play()
        {
            return Play("");
        }

        public bool Play(string animation)
        {
            played.Add(animation);
            return true;
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        public void Render()
        {
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;
    }

    /// <summary>
    /// An alphamap of width by height texels with a weight for each layer.
    /// </summary>
    public class TerrainData : Object
    {
        float[,,] alphamaps;

        public TerrainData(int width, int height, int layers)
        {
            alphamaps = new float[width, height, layers];
        }

        public int alphamapWidth { get { return alphamaps.GetLength(0); } }
        public int alphamapHeight { get { return alphamaps.GetLength(1); } }

        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            float[,,] copy = new float[width, height, alphamaps.GetLength(2)];
            for (int i = 0; i < width; i++)
                for (int j = 0; j < height; j++)
                    for (int k = 0; k < alphamaps.GetLength(2); k++)
                        copy[i, j, k] = alphamaps[x + i, y + j, k];
            return copy;
        }

        public void SetAlphamaps(int x, int y, float[,,] map)
        {
            for (int i = 0; i < map.GetLength(0); i++)
                for (int j = 0; j < map.GetLength(1); j++)
                    for (int k = 0; k < map.GetLength(2); k++)
                        alphamaps[x + i, y + j, k] = map[i, j, k];
        }
    }
}
