/*
 * A serving spot. While the Player stays inside, it shows the select button and stores itself as
 * ShoppingManager.temp, whose name is later compared with the tapped food button. Leaving hides
 * the button but leaves temp set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ServeMe : MonoBehaviour
{
    public ShoppingManager SM;
    public GameManager GM;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GM.openSelectedBtn.SetActive(true);
            SM.temp = this.gameObject;
        }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GM.openSelectedBtn.SetActive(false);
        }
    }
}
