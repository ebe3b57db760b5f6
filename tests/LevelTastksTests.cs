using UnityEngine;
using Xunit;

public class LevelTastksTests
{
    static void EnterCheckpoint(Scene s, GameObject checkpoint, string name, float x)
    {
        checkpoint.name = name;
        s.Enter(Scene.Trigger(checkpoint, "CheckPoint", new Vector3(x, 0, 10)));
    }

    static void AssertFacing(Transform from, Transform to)
    {
        Scene.Near((to.position - from.position).normalized, from.forward);
    }

    static void AssertRecording(Scene s, GameObject camera)
    {
        Assert.False(s.GM.MainCamera.activeSelf);
        Assert.True(camera.activeSelf && s.LT.capturebtn.activeSelf);
        for (int i = 0; i < 3; i++)
            Assert.False(s.LT.capturebtn.transform.GetChild(i).gameObject.activeSelf);
        Assert.Same(s.LT.rec, s.LT.capturebtn.GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.Equal(Color.white, s.LT.capturebtn.GetComponent<UnityEngine.UI.Image>().color);
        Assert.True(s.LT.sayYesBtn.activeSelf && s.LT.sayNoBtn.activeSelf);
    }

    static Scene Recordable(int level)
    {
        Scene s = new Scene(level);
        s.LT.rec = new Sprite();
        s.LT.capturebtn.GetComponent<UnityEngine.UI.Image>().color = Color.black;
        s.LT.ActorM.transform.position = new Vector3(10, 0, 0);
        s.LT.ActorF.transform.position = new Vector3(10, 0, 5);
        s.LT.male.transform.position = new Vector3(-10, 0, 0);
        s.LT.female.transform.position = new Vector3(-10, 0, 5);
        s.LT.allow = true;
        return s;
    }

    [Fact]
    public void Level4SeatsTheActorsChatsAndSetsUpThePhotoshoot()
    {
        Scene s = new Scene(4);
        Transform root = s.GM.levels[3].transform;
        GameObject first = root.GetChild(0).gameObject, second = root.GetChild(1).gameObject;
        second.SetActive(false);
        s.LT.femalepos.position = new Vector3(3, 0, 3);
        s.LT.manpos.position = new Vector3(-3, 0, 3);
        s.LT.allow = true;
        Scene.Run(0.1f);
        Scene.Near(new Vector3(1.8799f, -2.629f, 13.907f), s.LT.officedoor.transform.localPosition);
        Assert.False(s.GM.JoyStick.activeSelf);
        Assert.Equal(0, s.GM.MainCamera.GetComponent<VehicleCamera>().Switch);
        Assert.True(s.Anim(s.Player).GetBool("sit"));
        Scene.Run(1.2f);
        Assert.False(s.GM.MainCamera.activeSelf || s.GM.map.activeSelf);
        Assert.True(s.Anim(s.LT.level4CharM).GetBool("walk") && s.Anim(s.LT.level4CharF).GetBool("walk"));
        Scene.Until(() => s.GM.fadeImage.gameObject.activeSelf);
        Scene.Until(() => s.LT.level4chatbtns[0].activeSelf);
        Assert.False(first || s.LT.level4CharM || s.LT.level4CharF);
        Assert.True(second.activeSelf && s.LT.level4CharM1.activeSelf && s.LT.level4CharF1.activeSelf);

        s.LT.level4chat(1);
        Assert.True(s.LT.dialogueBox.activeSelf);
        Scene.Until(() => s.LT.level4chatbtns[1].activeSelf);
        Assert.StartsWith("Actors: We are absoulutly fine", s.LT.dialogueBox.GetComponent<UnityEngine.UI.Text>().text);
        s.LT.level4chat(2);
        Scene.Until(() => s.LT.takePhotobtn.activeSelf);
        Assert.False(s.LT.dialogueBox.activeSelf || s.Anim(s.Player).GetBool("sit"));
        Assert.False(second || s.LT.level4CharM1);
        Assert.True(s.GM.MainCamera.activeSelf && s.Anim(s.LT.level4CharF1).GetBool("idle"));
        Scene.Near(new Vector3(3, 0, 3), s.LT.level4CharF1.transform.position);
        Scene.Near(new Vector3(-3, 0, 3), s.GM.Character[0].transform.position);
    }

    [Fact]
    public void Level5WalksTheCheckpointsChatsAndRecordsTheProposal()
    {
        Scene s = Recordable(5);
        Scene.Run(0.1f);
        Assert.False(s.GM.MainCamera.activeSelf);
        Scene.Until(() => s.LT.level5CheckPoint1.activeSelf);
        Assert.False(s.LT.level5CutsceneCam);
        Assert.True(s.GM.MainCamera.activeSelf && s.GM.JoyStick.GetComponent<EasyJoystick>().enable);

        EnterCheckpoint(s, s.LT.level5CheckPoint1, "first", 5);
        Assert.Equal(270, s.LT.Cameraman.transform.eulerAngles.y, 2);
        Scene.Until(() => s.LT.level5chatbtns[0].activeSelf);
        s.LT.level5chat1();
        Assert.Equal("you: is everything setup correctly??", s.GM.DialogText.text);
        Scene.Until(() => s.LT.level5CheckPoint2.activeSelf);
        AssertFacing(s.LT.Cameraman.transform, s.LT.ActorM.transform);

        EnterCheckpoint(s, s.LT.level5CheckPoint2, "2", 20);
        Scene.Until(() => s.LT.level5chatbtns[1].activeSelf);
        Assert.Equal(270, s.LT.ActorF.transform.eulerAngles.y, 2);
        Assert.Equal(90, s.LT.ActorM.transform.eulerAngles.y, 2);
        s.LT.level5chat2(1);
        Scene.Until(() => s.LT.level5chatbtns[2].activeSelf);
        Assert.Equal("john: yes", s.GM.DialogText.text);
        s.LT.level5chat2(2);
        Scene.Until(() => s.LT.level5chatbtns[3].activeSelf);
        Assert.Equal("rebecca: absolutly", s.GM.DialogText.text);
        s.LT.level5chat2(3);
        Scene.Until(() => s.LT.level5CheckPoint3.activeSelf);
        AssertFacing(s.LT.ActorF.transform, s.LT.ActorM.transform);
        AssertFacing(s.LT.ActorM.transform, s.LT.ActorF.transform);

        EnterCheckpoint(s, s.LT.level5CheckPoint3, "3", 35);
        Assert.True(s.LT.startsceneBtn.activeSelf);
        s.LT.level5Part4 = true;
        Scene.Run(0.1f);
        Assert.False(s.LT.startsceneBtn.activeSelf);
        Scene.Until(() => s.LT.sayYesBtn.activeSelf);
        AssertRecording(s, s.LT.level5Camera2);
        Assert.Equal("john: will you marry me rebbeca", s.GM.DialogText.text);
    }

    [Fact]
    public void Level6ChatsChangesTheActressAndRecordsTheCeremony()
    {
        Scene s = Recordable(6);
        Scene.Until(() => s.LT.level6CheckPoint1.activeSelf);
        Assert.False(s.LT.level6CutsceneCam);
        Assert.True(s.GM.MainCamera.activeSelf && s.GM.JoyStick.GetComponent<EasyJoystick>().enable);

        EnterCheckpoint(s, s.LT.level6CheckPoint1, "2", 5);
        Scene.Until(() => s.LT.level6chatbtns[0].activeSelf);
        Assert.Equal(270, s.LT.female.transform.eulerAngles.y, 2);
        Assert.Equal(90, s.LT.male.transform.eulerAngles.y, 2);
        s.LT.level6chat(1);
        Scene.Until(() => s.LT.level6chatbtns[1].activeSelf);
        Assert.Equal("rebecca: thanks. we are ready for it.", s.GM.DialogText.text);
        s.LT.level6chat(2);
        Scene.Until(() => s.LT.level6chatbtns[2].activeSelf);
        Assert.Equal("john: absolutly", s.GM.DialogText.text);
        s.LT.level6chat(3);
        Scene.Until(() => s.LT.level6chatbtns[3].activeSelf);
        Assert.False(s.LT.female.activeSelf);
        Assert.True(s.LT.female2.activeSelf && s.LT.priest.activeSelf && s.LT.dice.activeSelf);
        Assert.Equal("rebecca: i am ready", s.GM.DialogText.text);
        s.LT.level6chat(4);
        Scene.Until(() => s.LT.level6CheckPoint2.activeSelf);

        EnterCheckpoint(s, s.LT.level6CheckPoint2, "3", 20);
        Assert.True(s.LT.startsceneBtn.activeSelf);
        s.LT.level6Part3 = true;
        Scene.Until(() => s.LT.sayYesBtn.activeSelf);
        AssertRecording(s, s.LT.level6Camera2);
        Assert.StartsWith("priest: rebbeca will you accept john", s.GM.DialogText.text);
    }

    [Fact]
    public void Level9BreakAndCutInTimeThenSignsOffAndWins()
    {
        Scene s = Recordable(9);
        Scene.Until(() => s.LT.startsceneBtn.activeSelf);
        Assert.False(s.LT.level9CutscenCam);
        Assert.True(s.GM.MainCamera.activeSelf);
        s.LT.level9Part2 = true;
        Scene.Until(() => s.LT.breakbtn.activeSelf);
        Assert.Equal("Host: but first we need to go for a short break.", s.GM.DialogText.text);
        Scene.Run(1.5f);
        s.LT.breaktaken = true;
        Scene.Run(3);
        Assert.False(s.LT.breakbtn.activeSelf || s.GM.damage);

        s.LT.level9Part3 = true;
        Scene.Until(() => s.LT.cutbtn.activeSelf);
        Assert.True(s.LT.guest.activeSelf && s.LT.guestsitting.activeSelf);
        s.LT.cut = true;
        Scene.Run(1.5f);
        Assert.False(s.LT.cutbtn.activeSelf || s.GM.damage);
        Assert.Equal("host: i hope every one enjoyed the show today", s.GM.DialogText.text);

        s.LT.level9Part4 = true;
        Assert.Equal(8, Scene.Until(() => s.GM.win), 0);
        Assert.StartsWith("host: its your host signing off", s.GM.DialogText.text);
    }

    [Fact]
    public void Level9MissedBreakOrCutRaisesDamage()
    {
        Scene s = Recordable(9);
        s.LT.level9Part2 = true;
        Scene.Until(() => s.LT.breakbtn.activeSelf);
        Scene.Until(() => s.GM.damage);
        Assert.Equal("Host: sir you didn't took the break on time", s.GM.DialogText.text);
        Scene.Run(0.1f);
        Assert.True(s.GM.levelFailedPanel.activeSelf);

        s.GM.damage = false;
        s.LT.level9Part3 = true;
        Scene.Until(() => s.LT.cutbtn.activeSelf);
        Scene.Until(() => s.GM.damage);
        Assert.Equal("Host: sir you didn't cut the transmission", s.GM.DialogText.text);
    }

    [Fact]
    public void Level10CameramanComesInThenTheActorsHearTheAnnouncement()
    {
        Scene s = new Scene(10);
        s.LT.level10Cameraman.transform.position = new Vector3(0, 0, 10);
        s.LT.allow = true;
        Scene.Run(0.1f);
        AssertFacing(s.LT.level10Cameraman.transform, s.Player.transform);
        Assert.True(s.Anim(s.Player).GetBool("sit"));
        Scene.Run(1);
        Assert.Equal(new[] { "" }, s.LT.officedoor.GetComponent<Animation>().played);
        Assert.True(s.Anim(s.LT.level10Cameraman).GetBool("walk"));
        Scene.Until(() => s.LT.level10chatbtns[0].activeSelf);
        Assert.False(s.Anim(s.LT.level10Cameraman).GetBool("walk"));
        Assert.Equal("CameraMan: You called for me sir how may i help you?", s.GM.DialogText.text);
        s.LT.level10chat(1);
        Scene.Until(() => s.LT.level10chatbtns[1].activeSelf);
        Assert.StartsWith("CameraMan: sir i have some personal tasks", s.GM.DialogText.text);
        s.LT.level10chat(2);
        Scene.Until(() => s.LT.level10btns.activeSelf);

        s.LT.officedoor.transform.localPosition = Vector3.zero;
        s.LT.level10Part2 = true;
        Scene.Run(0.1f);
        Assert.False(s.GM.DialogBox.activeSelf);
        Scene.Until(() => s.LT.level10chatbtns[2].activeSelf);
        Scene.Near(new Vector3(1.8799f, -2.629f, 13.907f), s.LT.officedoor.transform.localPosition);
        Assert.False(s.LT.level10Cameraman);
        Assert.True(s.LT.maleactor.activeSelf && s.LT.femaleactor.activeSelf);
        s.LT.level10chat2(1);
        s.LT.level10chat2(2);
        Scene.Run(5);
        Assert.True(s.LT.level10chatbtns[2].activeSelf);
        Assert.False(s.GM.DialogBox.activeSelf);
        s.LT.level10chat2(3);
        Scene.Until(() => s.LT.level10chatbtns[3].activeSelf);
        Assert.Equal("john: what kind of announcement mark??", s.GM.DialogText.text);
        s.LT.level10chat2(4);
        Scene.Until(() => s.LT.level10btns2.activeSelf);
        Assert.StartsWith("john: so who is the lucky one", s.GM.DialogText.text);
    }
}
