/*
 * Main fills every field that the level-3 scripts read on GameManager, LevelTastks and Person
 * before any frame runs. Each Engine.Step then runs the scripts. Between steps, Main prints any
 * new dialogue line, invokes the listeners of the chat buttons that are showing, and moves the
 * player onto the first active target. The checkpoint and the finish line start inactive, so the
 * player stays put until the game turns one of them on. Only GM.Level reaching 4 or the 120-second
 * cap ends the run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Plays level 3 as the host would: builds in code the objects that a scene would hold, raises
/// LevelTastks.allow, steps frames, clicks each chat button when it shows and walks the player into
/// the checkpoint and on into the finish line, until the game moves to level 4.
/// </summary>
public static class Program
{
    /// <summary>
    /// The child is put under its parent through transform.parent. An active object made under an
    /// inactive root, such as the parts of an inactive level, is therefore still inactive in the
    /// hierarchy, and its behaviours don't run.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// CompareTag matches tags by exact string, so the spelling and case of CheckPoint and
    /// finishLine matter to any script that tests them.
    /// </summary>
    static GameObject Trigger(string name, string tag, Vector3 position, bool active)
    {
        GameObject trigger = Make(name, null, active);
        trigger.tag = tag;
        trigger.transform.position = position;
        trigger.AddComponent<SphereCollider>().isTrigger = true;
        return trigger;
    }

    /// <summary>
    /// Each root gets two parts, and each part gets an active Start and an inactive Marker, as in
    /// Level3/Part1/Marker. Only the root's own flag decides whether the level is live.
    /// </summary>
    static GameObject Level(int number, bool active)
    {
        GameObject root = Make("Level" + number, null, active);
        for (int i = 0; i < 2; i++)
        {
            Transform part = Make("Part" + i, root.transform).transform;
            Make("Start", part);
            Make("Marker", part, false);
        }
        return root;
    }

    /// <summary>
    /// The lambda captures number, so Chat1 calls level3chat(1) and Chat2 calls level3chat(2). The
    /// button starts hidden, and the loop clicks it only once it shows.
    /// </summary>
    static GameObject ChatButton(LevelTastks tasks, int number)
    {
        GameObject button = Make("Chat" + number, null, false);
        button.AddComponent<Button>().onClick.AddListener(() => tasks.level3chat(number));
        return button;
    }

    public static void Main()
    {
        GameManager GM = Make("GameManager").AddComponent<GameManager>();
        GM.gameObject.AddComponent<CLProgress>();
        GM.Level = 3;
        GM.levels = new[] { Level(1, false), Level(2, false), Level(3, true), Level(4, false) };
        GM.LevelPositions = new GameObject[4];
        // Positions lie 20 units apart along z, at 0, 20, 40 and 60. Both triggers, at z = 40, are
        // level with Position2.
        for (int i = 0; i < 4; i++)
        {
            GM.LevelPositions[i] = Make("Position" + i);
            GM.LevelPositions[i].transform.position = new Vector3(0, 0, 20 * i);
        }
        GM.JoyStick = Make("JoyStick");
        GM.JoyStick.AddComponent<EasyJoystick>();
        GM.MainCamera = Make("MainCamera");
        GM.MainCamera.AddComponent<VehicleCamera>();
        Make("View", GM.MainCamera.transform);
        GM.map = Make("map");
        GM.RunFast = Make("RunFast");
        GM.DialogBox = Make("DialogBox", null, false);
        GM.DialogText = GM.DialogBox.AddComponent<Text>();
        GM.rccCanvas = Make("rccCanvas").AddComponent<Canvas>();
        GM.fadeImage = Make("Fade", null, false).AddComponent<Image>();
        GM.levelCompletePanel = Make("LevelComplete", null, false);
        GM.levelFailedPanel = Make("LevelFailed", null, false);

        // The tagged player with the collider is the child Director, while GM.Character[0] holds
        // its parent, not the player itself.
        GameObject character = Make("Character");
        GameObject player = Make("Director", character.transform);
        player.tag = "Player";
        player.AddComponent<Animator>();
        player.AddComponent<SphereCollider>().isTrigger = true;
        GM.Character = new[] { character };

        LevelTastks tasks = Make("LevelTastks").AddComponent<LevelTastks>();
        tasks.GM = GM;
        tasks.level3Char = Make("Cameraman");
        tasks.level3Char.AddComponent<Animator>();
        tasks.dialogueBox = Make("DialogueBox", null, false);
        Text dialogue = Make("Line", tasks.dialogueBox.transform).AddComponent<Text>();
        tasks.level3chatbtns = new[] { ChatButton(tasks, 1), ChatButton(tasks, 2) };
        tasks.checkpoint = Trigger("CheckPoint", "CheckPoint", new Vector3(5, 0, 40), false);
        tasks.finishline = Trigger("FinishLine", "finishLine", new Vector3(-5, 0, 40), false);
        tasks.officedoor = Make("OfficeDoor");
        tasks.officedoor.AddComponent<Animation>();

        Person person = player.AddComponent<Person>();
        person.GM = GM;
        person.ltasks = tasks;

        // The flag is raised only after every field above is filled in and before the first Step,
        // so the first frame already sees it.
        tasks.allow = true;
        string shown = "";
        // With 0.1-second frames, the 120-second cap allows about 1200 steps.
        while (GM.Level != 4 && Time.time < 120)
        {
            Engine.Step(0.1f);
            // Only changes are printed, so a line that stays up for many frames appears once.
            if (dialogue.text != shown)
            {
                shown = dialogue.text;
                Console.WriteLine(shown);
            }
            foreach (GameObject button in tasks.level3chatbtns)
            {
                if (button.activeSelf)
                {
                    EventSystem.current.SetSelectedGameObject(button);
                    button.GetComponent<Button>().onClick.Invoke();
                }
            }
            // The checkpoint goes first. The player goes to the finish line only while the
            // checkpoint is inactive, destroyed or unset, all of which the Object bool conversion
            // covers.
            if (tasks.checkpoint && tasks.checkpoint.activeSelf)
            {
                player.transform.position = tasks.checkpoint.transform.position;
            }
            else if (tasks.finishline && tasks.finishline.activeSelf)
            {
                player.transform.position = tasks.finishline.transform.position;
            }
        }
        // GetInt gives 0 for a key never set, so a 0 here can also mean the key was never written.
        Console.WriteLine("Level " + GM.Level + ", Quest " + PlayerPrefs.GetInt("Quest") + ", SavedQuest " + PlayerPrefs.GetInt("SavedQuest"));
    }
}
