/*
 * Checks the Person trigger script across levels 1, 2, 3, 7 and 8. It covers seating the player at
 * a spot, finish lines that either win or move on to the next level with saved quest prefs, the
 * level-3 opening and chats, a car stop that slows the car and lets the player out, and the sit
 * button. Seat is shared by levels 1 and 8, and s.Enter and Until drive each trigger and wait for
 * its result.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class PersonTests
{
    /// <summary>
    /// The seat is turned 90 degrees so that the seated player must take yaw 90. It is placed at x
    /// = 5, and the player is expected at (5,1,10). The seat is destroyed after use, and view mode
    /// 2 is expected.
    /// </summary>
    static void Seat(Scene s, string name)
    {
        GameObject seat = Spot(name, "CheckPoint", 5);
        seat.transform.rotation = Quaternion.Euler(0, 90, 0);
        s.Enter(seat);
        Assert.Equal(2, s.GM.MainCamera.GetComponent<VehicleCamera>().Switch);
        Assert.False(s.GM.JoyStick.GetComponent<EasyJoystick>().enable || s.GM.RunFast.activeSelf);
        Near(new Vector3(5, 1, 10), s.GM.Character[0].transform.position);
        Assert.Equal(90, s.GM.Character[0].transform.eulerAngles.y, 2);
        Assert.True(s.Anim(s.Player).GetBool("sit") && s.LT.openchatbtn.activeSelf && s.GM.openMenuBtn.activeSelf);
        Assert.False(seat);
    }

    [Fact]
    public void Level1DeskSeatsThePlayerAndTheFinishLineWins()
    {
        Scene s = new Scene(1);
        Seat(s, "desk");
        Assert.False(s.GM.JoyStick.activeSelf);
        s.Enter(Spot("finish", "finishLine", -5));
        // Until must report about 2 for the win, to one decimal place. The complete panel shows
        // one step of 0.1 s later.
        Assert.Equal(2, Until(() => s.GM.win), 1);
        Run(0.1f);
        Assert.True(s.GM.levelCompletePanel.activeSelf);
    }

    [Fact]
    public void Level2CheckpointShowsTheMarkerAndTheFinishMovesToLevel3()
    {
        Scene s = new Scene(2);
        GameObject checkpoint = Spot("cp", "CheckPoint", 5);
        s.Enter(checkpoint);
        // At 0.3 s the marker is on but the checkpoint still exists. By 0.5 s it has been
        // destroyed.
        Run(0.3f);
        Assert.True(s.GM.levels[1].transform.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.True(checkpoint);
        Run(0.2f);
        Assert.False(checkpoint);

        s.GM.LevelPositions[2].transform.position = new Vector3(7, 0, 3);
        GameObject oldLevel = s.GM.levels[1];
        s.Enter(Spot("finish", "finishLine", -5));
        Assert.Equal(5, s.GM.playerCar[0].GetComponent<Rigidbody>().drag);
        Assert.False(s.GM.rccCanvas.enabled);
        // The move to level 3 must take about 5 by Until, to one decimal place. After it the old
        // level is destroyed, allow is set and Quest is saved as 2.
        Assert.Equal(5, Until(() => s.GM.Level == 3), 1);
        Assert.True(s.LT.allow && !oldLevel && s.GM.levels[2].activeSelf);
        Near(new Vector3(7, 0, 3), s.GM.Character[0].transform.position);
        Assert.Equal(2, PlayerPrefs.GetInt("Quest"));
    }

    [Fact]
    public void Level3PlaysTheOpeningTheChatsAndMovesToLevel4()
    {
        Scene s = new Scene(3);
        Text line = s.LT.dialogueBox.GetComponent<Text>();
        Transform root = s.GM.levels[2].transform;
        Transform first = root.GetChild(0);
        s.LT.allow = true;
        Run(0.2f);
        Assert.False(s.GM.JoyStick.activeSelf || s.GM.map.activeSelf);
        Assert.True(s.Anim(s.LT.level3Char).GetBool("walk"));
        Shows(s.LT.level3chatbtns[0]);
        Assert.True(!first && s.GM.MainCamera.activeSelf);
        Assert.Equal("Cameraman: Hello sir Good Morning...", line.text);

        // Option 5 must change nothing visible: twelve seconds later the first button and the
        // greeting are still there.
        s.LT.level3chat(5);
        Run(12);
        Assert.True(s.LT.level3chatbtns[0].activeSelf);
        Assert.Equal("Cameraman: Hello sir Good Morning...", line.text);

        s.LT.level3chat(1);
        Assert.StartsWith("You: Good Morning.", line.text);
        Shows(s.LT.level3chatbtns[1]);
        Assert.Equal("Cameraman: yes sir but our main actors did not arrive yet", line.text);
        s.LT.level3chat(2);
        Assert.StartsWith("you: what??", line.text);
        Shows(s.LT.checkpoint);
        Assert.True(s.GM.JoyStick.activeSelf && s.GM.JoyStick.GetComponent<EasyJoystick>().enable);
        Assert.True(s.GM.RunFast.activeSelf && s.GM.map.activeSelf && !s.LT.level3Char);

        s.Enter(Trigger(s.LT.checkpoint, "CheckPoint", new Vector3(5, 0, 10)));
        // The checkpoint must play only officedooropen on the office door and then show the finish
        // line.
        Assert.Equal(new[] { "officedooropen" }, s.LT.officedoor.GetComponent<Animation>().played);
        Assert.True(s.LT.finishline.activeSelf);
        s.Enter(Trigger(s.LT.finishline, "finishLine", new Vector3(-5, 0, 10)));
        Assert.True(s.Anim(s.Player).GetBool("sit"));
        Until(() => s.GM.Level == 4);
        // Reaching level 4 saves 3 under both Quest and SavedQuest.
        Assert.True(PlayerPrefs.GetInt("Quest") == 3 && PlayerPrefs.GetInt("SavedQuest") == 3);
    }

    [Fact]
    public void Level7FinishSlowsTheSecondCarAndWins()
    {
        Scene s = new Scene(7);
        s.Enter(Spot("finish", "finishLine", 5));
        // Level 7 slows playerCar[1], where level 2 slowed playerCar[0].
        Assert.Equal(5, s.GM.playerCar[1].GetComponent<Rigidbody>().drag);
        Assert.False(s.GM.rccCanvas.enabled);
        Assert.Equal(2, Until(() => s.GM.win), 1);
    }

    [Fact]
    public void Level8SeatsOpensTheNewsDoorAndStopsTheCar()
    {
        Scene s = new Scene(8);
        Seat(s, "sit");
        s.Enter(Spot("dooropen", "CheckPoint", 20));
        Assert.Equal(new[] { "newsdoor" }, s.LT.newsRoomDoor.GetComponent<Animation>().played);
        Assert.True(s.LT.finish.activeSelf);

        GameObject car = s.GM.playerCar[2];
        // The third car gets its own Person at x = 30, with the character hidden as if driving.
        // The carstop spot is placed at the same x so that the two overlap on the next step.
        Person driver = Trigger(car, "Car", new Vector3(30, 0, 10)).AddComponent<Person>();
        driver.GM = s.GM;
        driver.ltasks = s.LT;
        s.GM.Character[0].SetActive(false);
        Spot("carstop", "CheckPoint", 30);
        Run(0.1f);
        Assert.Equal(5, car.GetComponent<Rigidbody>().drag);
        Assert.False(s.GM.rccCanvas.enabled);
        // About 2 by Until, to one decimal place, after the stop, the character reappears at
        // (31,1,10) with controls back and the camera following it.
        Assert.Equal(2, Until(() => s.GM.Character[0].activeSelf), 1);
        Near(new Vector3(31, 1, 10), s.GM.Character[0].transform.position);
        Assert.True(s.GM.JoyStick.GetComponent<EasyJoystick>().enable && s.GM.RunFast.activeSelf);
        Assert.Same(s.GM.Character[0].transform, s.GM.MainCamera.GetComponent<VehicleCamera>().target);
    }

    [Fact]
    public void SitButtonFollowsTheSitTriggerAndTheLastBikeSeatStays()
    {
        Scene s = new Scene(1);
        s.GM.sitBtn.SetActive(false);
        s.Enter(Spot("chair", "sit", 5));
        Run(0.1f);
        Assert.True(s.GM.sitBtn.activeSelf);
        // Leaving the sit trigger hides the button again. The bike seat, by contrast, stays in
        // GM.temp after leaving.
        s.Leave();
        Assert.False(s.GM.sitBtn.activeSelf);
        GameObject bike = Spot("bike", "SitOnBike", 20);
        s.Enter(bike);
        Run(0.1f);
        s.Leave();
        Assert.Same(bike, s.GM.temp);
    }
}
