/*
 * Builds and checks a food order on screen. Tapping a menu button places two copies of that food:
 * a fixed order entry in FoodPanel and a selectable item in SelectedFoodPanel. Tapping a
 * selectable item compares it with the ServeMe spot stored in temp. A match removes the item, its
 * order entry and the spot, counts a success and runs a timed cutting scene that ends with the
 * level's win check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShoppingManager : MonoBehaviour
{
    public GameManager GM;
    public GameObject[] FoodsBtn, SelectedFoodBtn, FoodOrderObj, ServeFood;
    public Text[] OrderText;
    public GameObject FoodPanel, SelectedFoodPanel;
    public GameObject InstanceObj, OrderOkBtn;
    public GameObject temp;
    static int cuttingCount;
    int count;
    float minDistance, distance;
    int step;

    void Start()
    {

        minDistance = 0;
        count = 0;
        cuttingCount = 1;
        step = 0;
    }

    void Update()
    {

    }


    /// <summary>
    /// Called from food buttons; EventSystem.current.currentSelectedGameObject must be the tapped
    /// button, and value indexes FoodsBtn only on the menu path.
    /// </summary>
    public void OrderChips(int value)
    {


        if (EventSystem.current.currentSelectedGameObject.transform.parent.name == "SelectedItem")
        {
            // Copies are named Serve plus the food name, so a food Chips yields ServeChips, and
            // only a ServeMe object named ServeChips counts as the right pick.
            if (temp.name == EventSystem.current.currentSelectedGameObject.name)
            {
                Destroy(EventSystem.current.currentSelectedGameObject);

                // Destroy takes effect at the end of the frame, so the tapped object's name is
                // still readable here; the FoodPanel copy shares that name and is found by it.
                string selectedName = EventSystem.current.currentSelectedGameObject.name;
                print(selectedName);
                Destroy(FoodPanel.transform.Find(selectedName).gameObject);
                Destroy(temp);
                GM.SuccessCount += 1;
                print(GM.SuccessCount + " count");

                GM.DialogBox.SetActive(true);
                GM.DialogText.text = "You Picked the Right Item !";
                StartCoroutine(BoxOff());
                StartCoroutine(Winning());
            }
            else
            {
                print("Wrong Choice");
                GM.DialogBox.SetActive(true);
                GM.DialogText.text = "Sorry! I didn't ask for that !";
                // A wrong pick removes nothing and only flags damage on GameManager.
                GM.damage = true;
            }


        }
        else
        {


            // At most six foods per order: count picks the slot in FoodOrderObj and ServeFood, is
            // only reset in Start, and later taps do nothing.
            if (count < 6)
            {
                

                // This copy is display-only, with its Button disabled; the second copy keeps its
                // Button enabled.
                InstanceObj = Instantiate(FoodsBtn[value], FoodOrderObj[count].transform.position, Quaternion.identity);
                InstanceObj.transform.parent = FoodPanel.transform;
                InstanceObj.name = "Serve" + FoodsBtn[value].name;
                InstanceObj.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                InstanceObj.GetComponent<Button>().enabled = false;

                InstanceObj = Instantiate(FoodsBtn[value], ServeFood[count].transform.position, Quaternion.identity);
                InstanceObj.transform.parent = SelectedFoodPanel.transform;
                InstanceObj.name = "Serve" + FoodsBtn[value].name;
                InstanceObj.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                count += 1;

                
                    

            }
        }
    }

    IEnumerator BoxOff()
    {
        yield return new WaitForSeconds(2);
        GM.DialogBox.SetActive(false);
    }
    /// <summary>
    /// Plays the cutting animation with the main camera off. Cutting stops at four seconds and the
    /// camera and GUI return at six, then the win check runs.
    /// </summary>
    IEnumerator Winning()
    {
        GM.Character[0].transform.GetChild(gameplay.count).GetComponent<Animator>().SetBool("run", false);
        GM.Character[0].transform.GetChild(gameplay.count).GetComponent<Animator>().SetBool("walk", false);
        GM.Character[0].transform.GetChild(gameplay.count).GetComponent<Animator>().SetBool("cutting", true);
        
        GM.MainCamera.SetActive(false);
        yield return new WaitForSeconds(2);
        minDistance = 0;
        yield return new WaitForSeconds(2);
        GM.Character[0].transform.GetChild(gameplay.count).GetComponent<Animator>().SetBool("cutting", false);
        yield return new WaitForSeconds(2);
        GM.MainCamera.SetActive(true);
        GM.GUION();
        print("is this working??");

        // Right picks needed: level 3 needs 1, levels 4, 5 and 7 need 3, level 6 needs 4 and level
        // 9 needs 6; other levels never win here.
        if (GM.Level == 3 && GM.SuccessCount >= 1)
        {
            GM.win = true;
        }
        else if (GM.Level == 4 && GM.SuccessCount >= 3)
        {
            GM.win = true;
        }
        else if (GM.Level == 5 && GM.SuccessCount >= 3)
        {
            GM.win = true;
        }
        else if (GM.Level == 6 && GM.SuccessCount >= 4)
        {
            GM.win = true;
        }
        else if (GM.Level == 7 && GM.SuccessCount >= 3)
        {
            GM.win = true;
        }
        else if (GM.Level == 9 && GM.SuccessCount >= 6)
        {
            GM.win = true;
        }

        print("Right Choice");
    }
}
