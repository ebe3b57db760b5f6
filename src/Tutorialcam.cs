using UnityEngine;

/// <summary>
/// Only holds a GameManager reference. Start and Update do nothing.
/// </summary>
public class Tutorialcam : MonoBehaviour
{
    public GameManager GM;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
