/*
 * Plays LevelTastks through levels 4, 5, 6, 9 and 10 on a fresh Scene per level. Small helpers
 * enter a named checkpoint, run one chat step and wait for the next button, check facing and yaw,
 * and check the recording setup that Recordable prepares. Checks use Unity's bool conversion to
 * tell destroyed objects apart from ones that are only hidden, and use the dialog text to follow
 * each conversation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class LevelTastksTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, and Open overwrites these fields. That lets a
    /// test call Recordable twice and work on the second scene.
    /// </summary>
    Scene s;
    LevelTastks LT;
    GameManager GM;

    void Open(int level)
    {
        s = new Scene(level);
        LT = s.LT;
        GM = s.GM;
    }

    /// <summary>
    /// The name is set before the object becomes a trigger and is entered, so the name is already
    /// in place when the entry fires. The checkpoint is placed at (x, 0, 10).
    /// </summary>
    void EnterCheckpoint(GameObject checkpoint, string name, float x)
    {
        checkpoint.name = name;
        s.Enter(Trigger(checkpoint, "CheckPoint", new Vector3(x, 0, 10)));
    }

    /// <summary>
    /// Runs one chat step, waits until the next button shows, and then requires the dialog text to
    /// begin with the expected line.
    /// </summary>
    void Chat(Action chat, GameObject next, string line)
    {
        chat();
        Shows(next);
        Assert.StartsWith(line, GM.DialogText.text);
    }

    /// <summary>
    /// Compares the forward vector with the unit direction to the target. For example, from
    /// (10,0,0) to (10,0,5) the forward vector must be (0,0,1).
    /// </summary>
    static void AssertFacing(Transform from, Transform to)
    {
        Near((to.position - from.position).normalized, from.forward);
    }

    /// <summary>
    /// After this checkpoint the actress must face yaw 270 (toward -x) and the actor yaw 90 (toward
    /// +x), each to two decimal places.
    /// </summary>
    void ActorsTurn(GameObject checkpoint, float x, GameObject button, GameObject actress, GameObject actor)
    {
        EnterCheckpoint(checkpoint, "2", x);
        Shows(button);
        Assert.Equal(270, actress.transform.eulerAngles.y, 2);
        Assert.Equal(90, actor.transform.eulerAngles.y, 2);
    }

    /// <summary>
    /// When the first checkpoint appears, the cutscene camera must be destroyed, the main camera
    /// back on and the joystick enabled.
    /// </summary>
    void Opening(GameObject cutsceneCamera, GameObject checkpoint)
    {
        Shows(checkpoint);
        Assert.True(!cutsceneCamera && GM.MainCamera.activeSelf && GM.JoyStick.GetComponent<EasyJoystick>().enable);
    }

    /// <summary>
    /// The capture button must show the rec sprite in white with its three children hidden. White
    /// proves the recording step reset the black colour that Recordable set.
    /// </summary>
    void AssertRecording(GameObject camera)
    {
        Shows(LT.sayYesBtn);
        Assert.False(GM.MainCamera.activeSelf);
        Assert.True(camera.activeSelf && LT.capturebtn.activeSelf);
        for (int i = 0; i < 3; i++)
            Assert.False(LT.capturebtn.transform.GetChild(i).gameObject.activeSelf);
        Assert.Same(LT.rec, LT.capturebtn.GetComponent<Image>().sprite);
        Assert.Equal(Color.white, LT.capturebtn.GetComponent<Image>().color);
        Assert.True(LT.sayYesBtn.activeSelf && LT.sayNoBtn.activeSelf);
    }

    /// <summary>
    /// A new Sprite gives Assert.Same a distinct object to identify. The actors are placed 5 units
    /// apart along z so that facing between them is easy to check.
    /// </summary>
    void Recordable(int level)
    {
        Open(level);
        LT.rec = new Sprite();
        LT.capturebtn.GetComponent<Image>().color = Color.black;
        LT.ActorM.transform.position = new Vector3(10, 0, 0);
        LT.ActorF.transform.position = new Vector3(10, 0, 5);
        LT.allow = true;
    }

    [Fact]
    public void Level4SeatsTheActorsChatsAndSetsUpThePhotoshoot()
    {
        Open(4);
        Transform root = GM.levels[3].transform;
        GameObject first = root.GetChild(0).gameObject, second = root.GetChild(1).gameObject;
        second.SetActive(false);
        LT.femalepos.position = new Vector3(3, 0, 3);
        LT.manpos.position = new Vector3(-3, 0, 3);
        LT.allow = true;
        Run(0.1f);
        Near(new Vector3(1.8799f, -2.629f, 13.907f), LT.officedoor.transform.localPosition);
        Assert.False(GM.JoyStick.activeSelf);
        Assert.Equal(0, GM.MainCamera.GetComponent<VehicleCamera>().Switch);
        Assert.True(s.Anim(s.Player).GetBool("sit"));
        Run(1.2f);
        Assert.False(GM.MainCamera.activeSelf || GM.map.activeSelf);
        Assert.True(s.Anim(LT.level4CharM).GetBool("walk") && s.Anim(LT.level4CharF).GetBool("walk"));
        Shows(GM.fadeImage.gameObject);
        Shows(LT.level4chatbtns[0]);
        // The first group and the walking pair are destroyed, while the second group and the
        // seated copies are shown.
        Assert.False(first || LT.level4CharM || LT.level4CharF);
        Assert.True(second.activeSelf && LT.level4CharM1.activeSelf && LT.level4CharF1.activeSelf);

        LT.level4chat(1);
        Assert.True(LT.dialogueBox.activeSelf);
        Shows(LT.level4chatbtns[1]);
        Assert.StartsWith("Actors: We are absoulutly fine", LT.dialogueBox.GetComponent<Text>().text);
        LT.level4chat(2);
        Shows(LT.takePhotobtn);
        // Chat step 2 ends the seated scene: the player stands, and the second group and
        // level4CharM1 are destroyed while level4CharF1 stays on and idle.
        Assert.False(LT.dialogueBox.activeSelf || s.Anim(s.Player).GetBool("sit") || second || LT.level4CharM1);
        Assert.True(GM.MainCamera.activeSelf && s.Anim(LT.level4CharF1).GetBool("idle"));
        Near(new Vector3(3, 0, 3), LT.level4CharF1.transform.position);
        Near(new Vector3(-3, 0, 3), GM.Character[0].transform.position);
    }

    [Fact]
    public void Level5WalksTheCheckpointsChatsAndRecordsTheProposal()
    {
        Recordable(5);
        // The main camera is still off during the opening cutscene. Opening then waits for it to
        // come back.
        Run(0.1f);
        Assert.False(GM.MainCamera.activeSelf);
        Opening(LT.level5CutsceneCam, LT.level5CheckPoint1);

        EnterCheckpoint(LT.level5CheckPoint1, "first", 5);
        Assert.Equal(270, LT.Cameraman.transform.eulerAngles.y, 2);
        Shows(LT.level5chatbtns[0]);
        LT.level5chat1();
        Assert.Equal("you: is everything setup correctly??", GM.DialogText.text);
        Shows(LT.level5CheckPoint2);
        // With ActorM at (10,0,0), the cameraman's forward must point from its own position toward
        // that point.
        AssertFacing(LT.Cameraman.transform, LT.ActorM.transform);

        ActorsTurn(LT.level5CheckPoint2, 20, LT.level5chatbtns[1], LT.ActorF, LT.ActorM);
        Chat(() => LT.level5chat2(1), LT.level5chatbtns[2], "john: yes");
        Chat(() => LT.level5chat2(2), LT.level5chatbtns[3], "rebecca: absolutly");
        LT.level5chat2(3);
        Shows(LT.level5CheckPoint3);
        // ActorF at (10,0,5) must face (0,0,-1) and ActorM must face (0,0,1).
        AssertFacing(LT.ActorF.transform, LT.ActorM.transform);
        AssertFacing(LT.ActorM.transform, LT.ActorF.transform);

        EnterCheckpoint(LT.level5CheckPoint3, "3", 35);
        Click(LT.startsceneBtn);
        Run(0.1f);
        Assert.False(LT.startsceneBtn.activeSelf);
        AssertRecording(LT.level5Camera2);
        Assert.Equal("john: will you marry me rebbeca", GM.DialogText.text);
    }

    [Fact]
    public void Level6ChatsChangesTheActressAndRecordsTheCeremony()
    {
        Recordable(6);
        Opening(LT.level6CutsceneCam, LT.level6CheckPoint1);

        ActorsTurn(LT.level6CheckPoint1, 5, LT.level6chatbtns[0], LT.female, LT.male);
        Chat(() => LT.level6chat(1), LT.level6chatbtns[1], "rebecca: thanks. we are ready for it.");
        Chat(() => LT.level6chat(2), LT.level6chatbtns[2], "john: absolutly");
        Chat(() => LT.level6chat(3), LT.level6chatbtns[3], "rebecca: i am ready");
        // The third chat step swaps the actress for female2 and brings in the priest and dice
        // before step 4 is offered.
        Assert.True(!LT.female.activeSelf && LT.female2.activeSelf && LT.priest.activeSelf && LT.dice.activeSelf);
        LT.level6chat(4);
        Shows(LT.level6CheckPoint2);

        EnterCheckpoint(LT.level6CheckPoint2, "3", 20);
        Click(LT.startsceneBtn);
        // Starting the scene destroys level5Part4 and level9Part2.
        Assert.False(LT.level5Part4 || LT.level9Part2);
        AssertRecording(LT.level6Camera2);
        Assert.StartsWith("priest: rebbeca will you accept john", GM.DialogText.text);
    }

    [Fact]
    public void Level9BreakAndCutInTimeThenSignsOffAndWins()
    {
        Recordable(9);
        Click(LT.startsceneBtn);
        Assert.True(!LT.level9CutscenCam && GM.MainCamera.activeSelf);
        Click(LT.breakbtn);
        Assert.Equal("Host: but first we need to go for a short break.", GM.DialogText.text);
        Assert.False(LT.breakbtn.activeSelf);
        Click(LT.cutbtn);
        Assert.True(LT.guest.activeSelf && LT.guestsitting.activeSelf && !LT.cutbtn.activeSelf);
        Assert.Equal("host: i hope every one enjoyed the show today", GM.DialogText.text);
        // Until must report 8 for the win, compared to zero decimal places, after both the break
        // and the cut were taken in time.
        Assert.Equal(8, Until(() => GM.win), 0);
        Assert.StartsWith("host: its your host signing off", GM.DialogText.text);
        Assert.False(GM.damage);
    }

    [Fact]
    public void Level9MissedBreakOrCutRaisesDamage()
    {
        Recordable(9);
        Click(LT.startsceneBtn);
        // No button is clicked, so the damage must come from the missed break. The failure panel
        // shows 0.1 s later.
        Until(() => GM.damage);
        Assert.Equal("Host: sir you didn't took the break on time", GM.DialogText.text);
        Run(0.1f);
        Assert.True(GM.levelFailedPanel.activeSelf);

        // The level is reopened for a second case: the break is taken, but the cut button is left
        // alone once it shows, which gives a different damage message.
        Recordable(9);
        Click(LT.startsceneBtn);
        Click(LT.breakbtn);
        Shows(LT.cutbtn);
        Until(() => GM.damage);
        Assert.Equal("Host: sir you didn't cut the transmission", GM.DialogText.text);
    }

    [Fact]
    public void Level10CameramanComesInThenTheActorsHearTheAnnouncement()
    {
        Open(10);
        // The cameraman is placed at (0,0,10) so that its facing toward the player can be checked.
        LT.level10Cameraman.transform.position = new Vector3(0, 0, 10);
        LT.allow = true;
        Run(0.1f);
        AssertFacing(LT.level10Cameraman.transform, s.Player.transform);
        Assert.True(s.Anim(s.Player).GetBool("sit"));
        Run(1);
        Assert.Equal(new[] { "" }, LT.officedoor.GetComponent<Animation>().played);
        Assert.True(s.Anim(LT.level10Cameraman).GetBool("walk"));
        Shows(LT.level10chatbtns[0]);
        Assert.False(s.Anim(LT.level10Cameraman).GetBool("walk"));
        Assert.Equal("CameraMan: You called for me sir how may i help you?", GM.DialogText.text);
        Chat(() => LT.level10chat(1), LT.level10chatbtns[1], "CameraMan: sir i have some personal tasks");
        LT.level10chat(2);

        LT.officedoor.transform.localPosition = Vector3.zero;
        Click(LT.level10btns);
        Run(0.1f);
        Assert.False(GM.DialogBox.activeSelf || LT.level10btns.activeSelf);
        Shows(LT.level10chatbtns[2]);
        Near(new Vector3(1.8799f, -2.629f, 13.907f), LT.officedoor.transform.localPosition);
        Assert.False(LT.level10Cameraman);
        Assert.True(LT.maleactor.activeSelf && LT.femaleactor.activeSelf);
        LT.level10chat2(1);
        LT.level10chat2(2);
        // Five idle seconds after steps 1 and 2 must leave button 2 showing and the dialog box
        // hidden. Step 3 has to wait for its click.
        Run(5);
        Assert.True(LT.level10chatbtns[2].activeSelf);
        Assert.False(GM.DialogBox.activeSelf);
        Chat(() => LT.level10chat2(3), LT.level10chatbtns[3], "john: what kind of announcement mark??");
        Chat(() => LT.level10chat2(4), LT.level10btns2, "john: so who is the lucky one");
    }
}
