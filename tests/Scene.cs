/*
 * Gives each test a fresh engine state with a GameManager, a LevelTastks and a player model. It
 * also gives tests helpers to move the player onto triggers, advance simulated time and press
 * buttons. Every helper that changes the scene steps the engine so the components can react.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scene that the scripts expect: GameManager with all it hands out, LevelTastks with its
/// props, and Character[0] holding model 0 (tagged Player, with Person, an Animator and a trigger).
/// </summary>
class Scene
{
    public GameManager GM;
    public LevelTastks LT;
    public Person P;
    public GameObject Player;

    public Scene(int level)
    {
        Engine.Reset();
        // The static gameplay.count is zeroed here as well, so each scene starts it at 0.
        gameplay.count = 0;
        GM = Thing("GM").AddComponent<GameManager>();
        GM.gameObject.AddComponent<CLProgress>();
        GM.Level = level;
        // The model carries the Player tag, the Animator, the trigger and later Person, while
        // GM.Character holds its Character parent.
        Player = new GameObject("Model") { tag = "Player" };
        Player.transform.parent = new GameObject("Character").transform;
        Player.AddComponent<Animator>();
        Trigger(Player, "Player", Vector3.zero);
        GM.Character = new[] { Player.transform.parent.gameObject };
        GM.DialogText = Thing("DialogText").GetComponent<Text>();
        GM.rccCanvas = Thing("rccCanvas").GetComponent<Canvas>();
        GM.fadeImage = Thing("fade", false).GetComponent<Image>();
        // Fill runs after the fields above are set because it fills only fields that are still
        // null. LevelTastks props below are filled hidden.
        Fill(GM, true);
        LT = new GameObject("LevelTastks").AddComponent<LevelTastks>();
        LT.GM = GM;
        Fill(LT, false);
        // Thing's buttons come with no listeners, so the buttons that tests press are wired to
        // LevelTastks methods here.
        LT.startsceneBtn.GetComponent<Button>().onClick.AddListener(LT.startscene);
        LT.breakbtn.GetComponent<Button>().onClick.AddListener(LT.takebreak);
        LT.cutbtn.GetComponent<Button>().onClick.AddListener(LT.cuttransmission);
        LT.level10btns.GetComponent<Button>().onClick.AddListener(LT.level10choice);
        P = Player.AddComponent<Person>();
        P.GM = GM;
        P.ltasks = LT;
        Engine.Step(0.1f);
    }

    /// <summary>
    /// With the components the scripts reach for, three active children, three hidden grandchildren.
    /// </summary>
    public static GameObject Thing(string name, bool active = true, int depth = 2)
    {
        GameObject thing = new GameObject(name);
        thing.AddComponent<Animator>();
        thing.AddComponent<Animation>();
        thing.AddComponent<Image>();
        thing.AddComponent<Button>();
        thing.AddComponent<Text>();
        thing.AddComponent<Canvas>();
        thing.AddComponent<Rigidbody>();
        thing.AddComponent<EasyJoystick>();
        thing.AddComponent<VehicleCamera>();
        // With depth 2 this gives three active children built at depth 1, each with three hidden
        // children at depth 0, which stop. Depth 1, as the gallery test uses, gives three hidden
        // children only.
        for (int i = 0; depth > 0 && i < 3; i++)
        {
            Thing(name + i, depth == 2, depth - 1).transform.parent = thing.transform;
        }
        thing.SetActive(active);
        return thing;
    }

    static void Fill(object target, bool active)
    {
        // Only public fields still null are filled. Each GameObject array gets 11 new objects, and
        // each Transform comes from an active Thing whatever the flag says.
        foreach (FieldInfo field in target.GetType().GetFields())
        {
            if (field.GetValue(target) == null && field.FieldType == typeof(GameObject))
                field.SetValue(target, Thing(field.Name, active));
            if (field.GetValue(target) == null && field.FieldType == typeof(GameObject[]))
                field.SetValue(target, Array.ConvertAll(new int[11], i => Thing(field.Name, active)));
            if (field.GetValue(target) == null && field.FieldType == typeof(Transform))
                field.SetValue(target, Thing(field.Name).transform);
        }
    }

    public static GameObject Trigger(GameObject thing, string tag, Vector3 at)
    {
        thing.tag = tag;
        thing.transform.position = at;
        thing.AddComponent<SphereCollider>().isTrigger = true;
        return thing;
    }

    public static GameObject Spot(string name, string tag, float x)
    {
        return Trigger(new GameObject(name), tag, new Vector3(x, 0, 10));
    }

    public void Enter(GameObject trigger)
    {
        // Moving onto the spot's position overlaps the two triggers, and the step lets the scene
        // react.
        Player.transform.position = trigger.transform.position;
        Engine.Step(0.1f);
    }

    public void Leave()
    {
        // z = -50 is far from every spot, which all sit at z = 10.
        Player.transform.position = new Vector3(0, 0, -50);
        Engine.Step(0.1f);
    }

    public static void Run(float seconds)
    {
        Engine.Run(seconds);
    }

    public static void Shows(GameObject thing)
    {
        Until(() => thing.activeSelf);
    }

    public static void Click(GameObject button)
    {
        Shows(button);
        // Once the button is shown, this invokes its listeners directly without checking
        // Button.enabled.
        button.GetComponent<Button>().onClick.Invoke();
    }

    public static float Until(Func<bool> condition, float limit = 60)
    {
        float start = Time.time;
        while (!condition())
        {
            // Fails after limit seconds of simulated time. The value returned is the time waited,
            // in 0.1 s steps.
            Assert.True(Time.time - start < limit, "timed out");
            Engine.Step(0.1f);
        }
        return Time.time - start;
    }

    public Animator Anim(GameObject thing)
    {
        return thing.GetComponent<Animator>();
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
    }
}
