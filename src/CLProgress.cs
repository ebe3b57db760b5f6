using UnityEngine;
public class CLProgress : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Stores currentLevel + 1 under key. SavedQuest only rises. For example, saving 2 when
    /// SavedQuest is 5 keeps 5.
    /// </summary>
    public void updateLevel(string key , int currentLevel)
    {
        currentLevel = currentLevel + 1;
        PlayerPrefs.SetInt(key, currentLevel);

        if (PlayerPrefs.GetInt(key) > PlayerPrefs.GetInt("SavedQuest"))
        {
            PlayerPrefs.SetInt("SavedQuest", PlayerPrefs.GetInt(key));
        }
    }
    public void ResetData()
    {
        PlayerPrefs.SetInt("SavedQuest", 0);
    }
}
