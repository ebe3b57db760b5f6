/*
 * Drives trigger scripts through short scenes: a player car that drops the player off and then
 * passes a checkpoint and the finish, a two-leaf door that answers customers, an outside trigger
 * that times its parent door, and a rain toggle. Each test places objects so that their trigger
 * spheres overlap or stop overlapping, steps or runs the engine, and then checks flags, poses and
 * active states.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class CarDoorRainTests
{
    [Fact]
    public void PlayerCarDropsThePlayerOffThenPassesCheckpointAndFinish()
    {
        Scene s = new Scene(4);
        gameplay.count = 1;
        GameObject car = Trigger(s.GM.playerCar[0], "Car", new Vector3(0, 0, 30));
        car.transform.rotation = Quaternion.Euler(0, 90, 0);
        car.GetComponent<Animator>().enabled = false;
        PlayerCar driving = car.AddComponent<PlayerCar>();
        driving.GM = s.GM;
        driving.ChildAnimals = Thing("Animals");
        s.GM.Character[0].SetActive(false);
        s.GM.JoyStick.SetActive(false);
        s.GM.RunFast.SetActive(false);
        GameObject marker = s.GM.levels[3].transform.GetChild(0).GetChild(1).gameObject;
        GameObject bikeOff = Spot("off", "BikeOff", 20);
        car.transform.position = bikeOff.transform.position;
        Engine.Step(0.1f);
        Near(new Vector3(23, 2, 13), s.GM.Character[0].transform.position);
        Assert.Equal(90, s.GM.Character[0].transform.eulerAngles.y, 2);
        Assert.True(s.GM.Character[0].activeSelf && s.GM.JoyStick.activeSelf && s.GM.RunFast.activeSelf);
        Assert.Same(s.GM.Character[0].transform, s.GM.MainCamera.GetComponent<VehicleCamera>().target);
        Assert.True(car.GetComponent<Animator>().enabled);
        Assert.Equal(5, car.GetComponent<Rigidbody>().drag);
        Assert.True(marker.activeSelf);
        Assert.False(s.GM.rccCanvas.enabled || driving.ChildAnimals.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(bikeOff);

        marker.SetActive(false);
        GameObject checkpoint = Spot("cp", "CheckPoint", 40);
        car.transform.position = checkpoint.transform.position;
        Engine.Step(0.1f);
        Assert.False(checkpoint);
        Assert.True(marker.activeSelf);

        car.GetComponent<Rigidbody>().drag = 0;
        GameObject finish = Spot("finish", "finishLine", 60);
        car.transform.position = finish.transform.position;
        Engine.Step(0.1f);
        // Unlike the checkpoint, the finish object is only deactivated, not destroyed.
        Assert.False(finish.activeSelf);
        Assert.Equal(5, car.GetComponent<Rigidbody>().drag);
        Assert.True(s.GM.win);
    }

    [Fact]
    public void MainDoorHoldsOpenWhileInsideAndClosesAfterLeaving()
    {
        Engine.Reset();
        GameObject door = Trigger(Thing("Door"), "Untagged", Vector3.zero);
        door.AddComponent<MainDoor>();
        Animator[] leaves = { door.transform.GetChild(0).GetComponent<Animator>(), door.transform.GetChild(1).GetComponent<Animator>() };
        GameObject walker = Trigger(new GameObject("Guest"), "NPC", Vector3.zero);
        Run(0.2f);
        Assert.False(leaves[0].GetBool("openDoor"));

        walker.tag = "Customer";
        Run(0.1f);
        Assert.True(leaves[0].GetBool("openDoor") && leaves[1].GetBool("openDoor"));
        // Moving the walker 10 units away ends the overlap, so both leaves switch from openDoor to
        // closeDoor. After one more second closeDoor has to be cleared again.
        walker.transform.position = new Vector3(0, 0, 10);
        Run(0.1f);
        foreach (Animator leaf in leaves)
            Assert.True(!leaf.GetBool("openDoor") && leaf.GetBool("closeDoor"));
        Run(1);
        Assert.False(leaves[0].GetBool("closeDoor") || leaves[1].GetBool("closeDoor"));
    }

    [Fact]
    public void OutSideOpensTheParentDoorThenClosesItOnATimer()
    {
        Engine.Reset();
        Animator door = Thing("Door").GetComponent<Animator>();
        GameObject outside = Trigger(new GameObject("OutSide"), "Untagged", Vector3.zero);
        // OutSide is a child of the door so that the door's Animator is its parent's. The
        // Uncle-tagged object overlaps it at the origin.
        outside.transform.parent = door.transform;
        outside.AddComponent<OutSide>();
        Trigger(new GameObject("Uncle"), "Uncle", Vector3.zero);
        Run(0.1f);
        Assert.True(door.GetBool("openDoorIn"));
        // Four seconds later the door has switched to closeDoorIn. Two seconds after that,
        // closeDoorIn is cleared.
        Run(4);
        Assert.True(!door.GetBool("openDoorIn") && door.GetBool("closeDoorIn"));
        Run(2);
        Assert.False(door.GetBool("closeDoorIn"));
    }

    [Fact]
    public void RainStartFlipsTheRainOnEachPlayerEntry()
    {
        Engine.Reset();
        RainStart start = Trigger(new GameObject("RainStart"), "Untagged", Vector3.zero).AddComponent<RainStart>();
        start.rain = new GameObject("Rain");
        GameObject player = Trigger(new GameObject("Player"), "Player", Vector3.zero);
        Run(0.2f);
        // A new GameObject starts active, so the player's first entry turns the rain off. Stepping
        // out and back in then turns it on again.
        Assert.False(start.rain.activeSelf);
        player.transform.position = new Vector3(0, 0, 10);
        Run(0.1f);
        player.transform.position = Vector3.zero;
        Run(0.1f);
        Assert.True(start.rain.activeSelf);
    }
}
