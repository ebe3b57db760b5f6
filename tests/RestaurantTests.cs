/*
 * Drives the restaurant flow through ShoppingManager and GameManager. A customer who walks in
 * fills the next free order line, and the OK button closes that order. Food buttons add matching
 * items to two six-slot panels. Serving an item to the current target either counts a success or
 * raises damage. Build makes a fresh Scene, wires every panel and slot list the manager reads, and
 * then steps once so the new components run a frame before the test acts.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class RestaurantTests
{
    /// <summary>
    /// Both fields are replaced on every Build call, so a test that builds several levels only
    /// reaches the latest scene.
    /// </summary>
    Scene s;
    ShoppingManager SM;

    void Build(int level)
    {
        s = new Scene(level);
        SM = new GameObject("ShoppingManager").AddComponent<ShoppingManager>();
        SM.GM = s.GM;
        SM.OrderText = Array.ConvertAll(new int[3], i => new GameObject("Order").AddComponent<Text>());
        GameObject foods = new GameObject("Foods");
        SM.FoodsBtn = new[] { Food("Chips", foods), Food("Burger", foods) };
        // Slot i of each row sits at x = i, with y 1 for ordered items and y 2 for served ones, so
        // an item's position shows which slot took it.
        SM.FoodOrderObj = Enumerable.Range(0, 6).Select(i => Slot(i, 1)).ToArray();
        SM.ServeFood = Enumerable.Range(0, 6).Select(i => Slot(i, 2)).ToArray();
        SM.FoodPanel = new GameObject("FoodPanel");
        SM.SelectedFoodPanel = new GameObject("SelectedItem");
        SM.OrderOkBtn = new GameObject("OK");
        s.GM.openOrderbtn.GetComponent<Button>().enabled = true;
        Engine.Step(0.1f);
    }

    static GameObject Food(string name, GameObject parent)
    {
        GameObject food = new GameObject(name);
        food.AddComponent<Button>();
        food.transform.parent = parent.transform;
        return food;
    }

    static GameObject Slot(int i, int row)
    {
        GameObject slot = new GameObject("Slot");
        slot.transform.position = new Vector3(i, row, 0);
        return slot;
    }

    OrderChips Customer(string dish, float x)
    {
        OrderChips customer = Spot(dish, "Customer", x).AddComponent<OrderChips>();
        customer.GM = s.GM;
        customer.SM = SM;
        return customer;
    }

    void Click(GameObject button, int value)
    {
        // Selects the button in the EventSystem before calling SM.OrderChips, so the call sees the
        // same selected object that a press would leave behind.
        EventSystem.current.SetSelectedGameObject(button);
        SM.OrderChips(value);
    }

    [Fact]
    public void CustomersOrderInTurnAndTheOkButtonConfirmsTheOneAtHand()
    {
        Build(3);
        SM.OrderOkBtn.AddComponent<Button>().onClick.AddListener(s.GM.OrderOk);
        OrderChips first = Customer("Chips", 5), second = Customer("Burger", 20);
        s.Enter(first.gameObject);
        Assert.Same(first.gameObject, s.GM.temp);
        Assert.Equal("I want Chips", s.GM.DialogText.text);
        Assert.Equal("Chips", SM.OrderText[0].text);
        Assert.Equal("Chips", s.GM.dishTemp);
        Assert.False(s.GM.JoyStick.activeSelf);
        Assert.True(s.GM.DialogBox.activeSelf && s.GM.openOrderbtn.activeSelf);
        Assert.False(s.GM.openOrderbtn.GetComponent<Button>().enabled);
        Assert.True(s.Anim(s.Player).GetBool("serve"));

        // Scene.Click waits until the OK button is shown and then invokes GM.OrderOk through its
        // listener. The extra 0.1 s lets the order close and the customer be destroyed.
        Scene.Click(SM.OrderOkBtn);
        Run(0.1f);
        Assert.True(s.GM.JoyStick.activeSelf && s.GM.levels[2].transform.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.False(s.GM.DialogBox.activeSelf || SM.OrderOkBtn.activeSelf || s.Anim(s.Player).GetBool("serve"));
        Assert.True(s.GM.openOrderbtn.GetComponent<Button>().enabled);
        // A destroyed Unity object compares false, so this checks that only the served customer is
        // gone.
        Assert.True(!first && second);

        s.Enter(second.gameObject);
        Assert.Equal("Burger", SM.OrderText[1].text);
        Scene.Click(SM.OrderOkBtn);
        Run(0.1f);
        Assert.True(s.GM.openOrderbtn.GetComponent<Button>().enabled);
        Assert.False(second);
    }

    [Fact]
    public void NothingAddsNoOrderAndFullSlotsStayAsTheyAre()
    {
        Build(3);
        s.Enter(Customer("Nothing", 5).gameObject);
        Assert.Equal("", SM.OrderText[0].text);
        // With all three lines taken, a new order has nowhere to go and no line is overwritten.
        foreach (Text slot in SM.OrderText)
            slot.text = "Tea";
        s.Enter(Customer("Chips", 20).gameObject);
        Assert.All(SM.OrderText, slot => Assert.Equal("Tea", slot.text));
    }

    [Fact]
    public void ServeMeShowsTheServeButtonWhileThePlayerIsInside()
    {
        Build(3);
        GameObject spot = Spot("ServeChips", "Untagged", 5);
        ServeMe serve = spot.AddComponent<ServeMe>();
        serve.GM = s.GM;
        serve.SM = SM;
        s.GM.openSelectedBtn.SetActive(false);
        // Entering the ServeChips spot makes it SM.temp. Leaving, far away, hides the serve button
        // again.
        s.Enter(spot);
        Run(0.1f);
        Assert.True(s.GM.openSelectedBtn.activeSelf);
        Assert.Same(spot, SM.temp);
        s.Leave();
        Assert.False(s.GM.openSelectedBtn.activeSelf);
    }

    [Fact]
    public void FoodButtonsFillSixSlotsInEachPanel()
    {
        Build(3);
        Click(SM.FoodsBtn[1], 1);
        Transform ordered = SM.FoodPanel.transform.GetChild(0), serving = SM.SelectedFoodPanel.transform.GetChild(0);
        Assert.Equal("ServeBurger", ordered.name);
        Assert.Equal("ServeBurger", serving.name);
        Near(new Vector3(0, 1, 0), ordered.position);
        Near(new Vector3(0, 2, 0), serving.position);
        Near(new Vector3(1.1f, 1.1f, 1.1f), ordered.localScale);
        Assert.False(ordered.GetComponent<Button>().enabled);
        // Seven items are ordered in all, yet each panel stops at six children, and the last
        // served copy sits in slot 5 at (5, 2, 0).
        for (int i = 0; i < 6; i++)
            Click(SM.FoodsBtn[0], 0);
        Assert.Equal(6, SM.FoodPanel.transform.childCount);
        Assert.Equal(6, SM.SelectedFoodPanel.transform.childCount);
        Near(new Vector3(5, 2, 0), SM.SelectedFoodPanel.transform.GetChild(5).position);
    }

    /// <summary>
    /// Orders chips, makes a new object named target the serving target, and presses the first
    /// served item. A target named ServeChips counts as right; ServeBurger counts as wrong.
    /// </summary>
    void Serve(string target)
    {
        Click(SM.FoodsBtn[0], 0);
        SM.temp = new GameObject(target);
        Click(SM.SelectedFoodPanel.transform.GetChild(0).gameObject, 0);
    }

    [Fact]
    public void TheRightDishCountsAndWinsAtTheLevelTarget()
    {
        Build(3);
        Serve("ServeChips");
        GameObject target = SM.temp;
        Assert.Equal(1, s.GM.SuccessCount);
        Assert.Equal("You Picked the Right Item !", s.GM.DialogText.text);
        Assert.True(s.Anim(s.Player).GetBool("cutting"));
        Assert.False(s.GM.MainCamera.activeSelf);
        Run(0.1f);
        Assert.Equal(0, SM.FoodPanel.transform.childCount + SM.SelectedFoodPanel.transform.childCount);
        Assert.False(target);
        Run(2);
        Assert.False(s.GM.DialogBox.activeSelf || s.GM.win);
        // Hiding the joystick here proves that the end of the success sequence, about 6.1 s after
        // serving, turns it back on.
        s.GM.JoyStick.SetActive(false);
        Run(4);
        Assert.False(s.Anim(s.Player).GetBool("cutting"));
        Assert.True(s.GM.MainCamera.activeSelf && s.GM.JoyStick.activeSelf && s.GM.win);

        int[] levels = { 4, 5, 6, 7, 9 }, needed = { 3, 3, 4, 3, 6 };
        for (int i = 0; i < levels.Length; i++)
        {
            // Starting two short and one short of the level's goal, only the one-short case wins.
            // For level 6, 2 + 1 = 3 stays below 4, while 3 + 1 = 4 wins.
            foreach (int before in new[] { needed[i] - 2, needed[i] - 1 })
            {
                Build(levels[i]);
                s.GM.SuccessCount = before;
                Serve("ServeChips");
                Run(6.2f);
                Assert.Equal(before + 1 == needed[i], s.GM.win);
            }
        }
    }

    [Fact]
    public void TheWrongDishRaisesDamage()
    {
        Build(3);
        Serve("ServeBurger");
        Assert.Equal("Sorry! I didn't ask for that !", s.GM.DialogText.text);
        Assert.True(s.GM.damage);
        Assert.Equal(0, s.GM.SuccessCount);
    }
}
