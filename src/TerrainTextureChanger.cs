/*
 * Moves terrain splat-map weight from one texture layer to another, repainting the whole terrain
 * at once. Holding P, O, J or N folds three layers into layer 3, 0, 2 or 1, and the full-map pass
 * repeats each frame the key stays down. Space on press and C on release each move a single layer,
 * and the private helpers wrap fixed layer pairs.
 */
using UnityEngine;

public class TerrainTextureChanger : MonoBehaviour
{
    public Terrain terrain;
    public GameObject hills;
    public GameObject desirt;
    public GameObject snow;
    public GameObject jungle;
    int Qid;


    private void Start()
    {
        // PlayerPrefs.GetInt returns 0 when "Quest" was never saved.
        Qid = PlayerPrefs.GetInt("Quest");
    }

    void Update()
    {
        print("s");
        if (Input.GetKey(KeyCode.P))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 0, 3);
            UpdateTerrainTexture(terrain.terrainData, 1, 3);
            UpdateTerrainTexture(terrain.terrainData, 2, 3);
        }
        if(Input.GetKey(KeyCode.O))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 3, 0);
            UpdateTerrainTexture(terrain.terrainData, 1, 0);
            UpdateTerrainTexture(terrain.terrainData, 2, 0);

        }
        if(Input.GetKey(KeyCode.J))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 0, 2);
            UpdateTerrainTexture(terrain.terrainData, 1, 2);
            UpdateTerrainTexture(terrain.terrainData, 3, 2);
        }
        if(Input.GetKey(KeyCode.N))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 2, 1);
            UpdateTerrainTexture(terrain.terrainData, 0, 1);
            UpdateTerrainTexture(terrain.terrainData, 3, 1);
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 0, 3);
        }
        if (Input.GetKeyUp(KeyCode.C))
        {
            UpdateTerrainTexture(terrain.terrainData, 3, 0);
        }
    }

    /// <summary>
    /// Layer indices must be below terrainData.alphamapLayers or the array access throws.
    /// </summary>
    static void UpdateTerrainTexture(TerrainData terrainData, int textureNumberFrom, int textureNumberTo)
    {
        float[,,] splatmapData = terrainData.GetAlphamaps(0, 0, terrainData.alphamapWidth, terrainData.alphamapHeight);

        for (int x = 0; x < terrainData.alphamapWidth; x++)
        {
            for (int z = 0; z < terrainData.alphamapHeight; z++)
            {
                // In each cell the target keeps the larger of the two weights and the source is
                // cleared. For example, source 0.7, target 0.2 and other 0.1 become target 0.7 and
                // other 0.1, so the weights then sum to 0.8 rather than 1.
                splatmapData[x, z, textureNumberTo] = Mathf.Max(splatmapData[x, z, textureNumberFrom], splatmapData[x, z, textureNumberTo]);
                splatmapData[x, z, textureNumberFrom] = 0;
            }
        }

        // The edited copy only takes effect once it is written back here.
        terrainData.SetAlphamaps(0, 0, splatmapData);
    }
    void greenToSnow()
    {
        
        UpdateTerrainTexture(terrain.terrainData,0,1);
        
    }
    void desertToGreen()
    {
        UpdateTerrainTexture(terrain.terrainData,2,0);
    }
    void greenToDesert()
    {
        UpdateTerrainTexture(terrain.terrainData,0,2);
    }
    void desertToSnow()
    {
        UpdateTerrainTexture(terrain.terrainData,2,1);
    }
    void SnowToGreen()
    {
        UpdateTerrainTexture(terrain.terrainData,1,0);
    }
    void SnowTODesert()
    {
        UpdateTerrainTexture(terrain.terrainData,1,2);
    }
}
