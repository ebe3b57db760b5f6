/*
 * A customer order trigger: when the Player walks in, it shows the customer's line, records this
 * object's name as the order and freezes movement. It also plays the serve animation until OrderOk
 * is pressed. The order goes into the first empty ShoppingManager.OrderText slot and into
 * GameManager.dishTemp. OrderOk restores control and activates an object in the current level,
 * then destroys this trigger, so each order fires once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OrderChips : MonoBehaviour
{
    public GameManager GM;
    public ShoppingManager SM;
    void Start()
    {

    }

    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            GM.temp = this.gameObject;

            GM.DialogText.text = "I want " + this.name;

            // An object named Nothing shows the dialog but records no order; if every slot already
            // holds text, the name is dropped.
            if (this.name != "Nothing")
            {
                for (int i = 0; i < SM.OrderText.Length; i++)
                {
                    if (SM.OrderText[i].text == string.Empty)
                    {
                        SM.OrderText[i].text = this.name;
                        GM.dishTemp = SM.OrderText[i].text;

                        break;
                    }
                }
            }

            GM.JoyStick.SetActive(false);
        
            GM.DialogBox.SetActive(true);
            GM.openOrderbtn.SetActive(true);
            // The order button is shown but cannot be clicked until OrderOk re-enables it.
            GM.openOrderbtn.GetComponent<Button>().enabled = false;
            SM.OrderOkBtn.SetActive(true);
            GM.Character[0].transform.GetChild(gameplay.count).GetComponent<Animator>().SetBool("walk", false);
            GM.Character[0].transform.GetChild(gameplay.count).GetComponent<Animator>().SetBool("run", false);
            GM.Character[0].transform.GetChild(gameplay.count).GetComponent<Animator>().SetBool("serve", true);

        }
    }
    public void OrderOk()
    {

        GM.JoyStick.SetActive(true);
       
        GM.DialogBox.SetActive(false);
        // Level is 1-based, so level 3 uses levels[2]; this activates the second child of that
        // level's first child.
        GM.levels[GM.Level-1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        GM.Character[0].transform.GetChild(gameplay.count).GetComponent<Animator>().SetBool("serve", false); 
        SM.OrderOkBtn.SetActive(false);
        GM.openOrderbtn.GetComponent<Button>().enabled = true;
        Destroy(this.gameObject);
    }
}
