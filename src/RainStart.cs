using UnityEngine;

public class RainStart : MonoBehaviour
{

    public GameObject rain;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Each player entry flips the rain's active state, so entering twice restores it.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            if (rain.activeSelf)
            {
                rain.SetActive(false);
            }
            else 
            {
                rain.SetActive(true);
            }
        }
    }

}
