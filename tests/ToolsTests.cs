/*
 * Checks small tools, each in a fresh engine state: the photo ray's marking, selfie gallery
 * paging, minimap radius and arrow rotation, keyboard edits to terrain layer weights, and an intro
 * that plays only on the first load. MoverTests steps one second at a time and compares each
 * moving component with the positions and angles it should reach. This includes SuccessCamera's
 * orbit at two levels and Person's tilt and spin.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolsTests
{
    [Fact]
    public void PhotoRayCastMarksAnNpcAheadWithin25Units()
    {
        Engine.Reset();
        PhotoRayCast ray = new GameObject("PhotoCamera").AddComponent<PhotoRayCast>();
        ray.capture = new GameObject("Frame");
        Image frame = ray.capture.AddComponent<Image>();
        // The wall stands 20 units along +z from the camera at the origin, within the 25-unit
        // reach.
        GameObject target = Scene.Trigger(new GameObject("Wall"), "Wall", new Vector3(0, 0, 20));
        Engine.Step(0.1f);
        Assert.Equal(Color.black, frame.color);
        target.tag = "NPC";
        Engine.Step(0.1f);
        Assert.Equal(Color.green, frame.color);
        Assert.True(ray.onTarget);
        // At 30 units the earlier mark remains after a step: the frame stays green and onTarget
        // stays set.
        target.transform.position = new Vector3(0, 0, 30);
        Engine.Step(0.1f);
        Assert.True(ray.onTarget && frame.color.Equals(Color.green));
    }

    [Fact]
    public void TakeSelfieTakesPicturesAndTheGalleryStepsThroughThem()
    {
        Engine.Reset();
        TakeSelfie t = new GameObject("Selfie").AddComponent<TakeSelfie>();
        // Depth 1 gives three hidden children, and two Parts make five, so indices run 0 to 4.
        // Child 0 carries the RawImage that shows the picture.
        t.Gallery = Scene.Thing("Gallery", false, 1);
        for (int i = 0; i < 2; i++)
            new GameObject("Part").transform.parent = t.Gallery.transform;
        RawImage shown = t.Gallery.transform.GetChild(0).gameObject.AddComponent<RawImage>();
        Func<int, bool> part = i => t.Gallery.transform.GetChild(i).gameObject.activeSelf;
        Func<int, bool> showing = i => t.pics[i].texture == shown.texture;
        t.GalleryBtn = new GameObject("GalleryBtn");
        t.takeBtn = new GameObject("Take");
        t.SelfieTaken = new GameObject("Preview").AddComponent<RawImage>();
        t.m_Camera = new GameObject("Camera").AddComponent<Camera>();
        // With no pictures yet, the gallery opens on child 4 and hides children 1 and 2.
        t.ShowGallery();
        Assert.True(part(4) && t.Gallery.activeSelf && !part(1) && !part(2));
        t.HideGallery();

        t.Take();
        Assert.True(t.takeBtn.activeSelf && t.SelfieTaken.gameObject.activeSelf);
        Assert.Same(t.pics[0].texture, t.SelfieTaken.texture);
        t.Take();
        t.ShowGallery();
        // With two pictures, the gallery opens on the newest. Child 1 is shown on the last picture
        // and child 2 on the first.
        Assert.True(showing(1) && part(1) && !part(2) && !part(4));
        t.PreviousPic();
        Assert.True(showing(0) && part(2));
        t.NextPic();
        Assert.True(showing(1) && part(1));
        t.NextPic();
        // NextPic at the last picture leaves child 2 hidden, and a PreviousPic at picture 0 stays
        // there.
        Assert.False(part(2));
        t.PreviousPic();
        t.PreviousPic();
        Assert.True(showing(0) && part(2) && !part(1));
        t.HideGallery();
        Assert.True(t.GalleryBtn.activeSelf && !t.Gallery.activeSelf);
    }

    [Fact]
    public void MinimapRadiusAndArrowRotation()
    {
        Engine.Reset();
        GameObject map = new GameObject("InnerMap");
        map.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 100);
        Assert.Equal(50, map.AddComponent<InnerMap>().getMapRadius());

        GameObject arrow = new GameObject("Arrow");
        arrow.transform.parent = map.transform;
        // The parent is turned 45 degrees, yet the arrow ends at a world z angle of 30: rotate
        // sets the world rotation, not one added to the parent's.
        map.transform.rotation = Quaternion.Euler(0, 0, 45);
        arrow.AddComponent<RectTransform>();
        arrow.AddComponent<MapArrow>().rotate(Quaternion.Euler(0, 0, 30));
        Assert.Equal(30, arrow.transform.eulerAngles.z, 2);

        // Console output goes to a StringWriter while the arrow without a RectTransform throws.
        // Standard output is then restored with AutoFlush.
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Assert.Throws<NullReferenceException>(() => new GameObject("Plain").AddComponent<MapArrow>().rotate(Quaternion.identity));
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("RectTransform not found", log.ToString());
    }

    [Fact]
    public void TerrainKeysMoveLayerWeights()
    {
        Engine.Reset();
        TerrainData data = new TerrainData(2, 2, 4);
        TerrainTextureChanger changer = new GameObject("Terrain").AddComponent<TerrainTextureChanger>();
        changer.terrain = changer.gameObject.AddComponent<Terrain>();
        changer.terrain.terrainData = data;
        // Only cell [1, 1] is read and painted, and paint zeroes every other cell.
        Func<float[]> weights = () => { float[,,] map = data.GetAlphamaps(0, 0, 2, 2); return new[] { map[1, 1, 0], map[1, 1, 1], map[1, 1, 2], map[1, 1, 3] }; };
        Action<float[]> paint = w => { float[,,] map = new float[2, 2, 4]; for (int i = 0; i < 4; i++) map[1, 1, i] = w[i]; data.SetAlphamaps(0, 0, map); };
        KeyCode[] keys = { KeyCode.P, KeyCode.O, KeyCode.J, KeyCode.N };
        int[] targets = { 3, 0, 2, 1 };
        for (int k = 0; k < keys.Length; k++)
        {
            paint(new[] { 0.4f, 0.3f, 0.2f, 0.1f });
            Input.Press(keys[k]);
            Engine.Step(0.1f);
            Input.Release(keys[k]);
            float[] expected = new float[4];
            // Each key leaves 0.4, the weight painted on layer 0, on its own target layer and
            // clears the rest: P to 3, O to 0, J to 2 and N to 1.
            expected[targets[k]] = 0.4f;
            Assert.Equal(expected, weights());
        }

        paint(new[] { 0.4f, 0.3f, 0.2f, 0.1f });
        Input.Press(KeyCode.Space);
        Engine.Step(0.1f);
        // Space moves layer 0's 0.4 onto layer 3 and keeps layers 1 and 2. A second step with
        // Space still held changes nothing.
        Assert.Equal(new[] { 0, 0.3f, 0.2f, 0.4f }, weights());
        paint(new[] { 0.4f, 0.3f, 0.2f, 0.1f });
        Engine.Step(0.1f);
        Input.Release(KeyCode.Space);
        Assert.Equal(new[] { 0.4f, 0.3f, 0.2f, 0.1f }, weights());

        paint(new[] { 0, 0, 0, 0.7f });
        Input.Press(KeyCode.C);
        Engine.Step(0.1f);
        Assert.Equal(new[] { 0, 0, 0, 0.7f }, weights());
        Input.Release(KeyCode.C);
        Engine.Step(0.1f);
        // C has no effect while held. On release, it moves layer 3's 0.7 to layer 0.
        Assert.Equal(new[] { 0.7f, 0, 0, 0 }, weights());
    }

    [Fact]
    public void IntroShowsOnTheFirstLoadOnly()
    {
        Engine.Reset();
        // The static vid flag is cleared so the first instance takes the first-load path,
        // switching to loading between 5.9 and 6.1 s.
        vidmngr.vid = false;
        vidmngr intro = new GameObject("Intro").AddComponent<vidmngr>();
        intro.loadingCanvas = new GameObject("Loading");
        intro.maincam = new GameObject("IntroCamera");
        Engine.Step(0.1f);
        Assert.True(intro.maincam.activeSelf && !intro.loadingCanvas.activeSelf);
        Engine.Run(5.8f);
        Assert.True(intro.maincam.activeSelf);
        Engine.Run(0.2f);
        Assert.True(intro.loadingCanvas.activeSelf && !intro.maincam.activeSelf);

        intro.maincam.SetActive(true);
        intro.loadingCanvas.SetActive(false);
        // A second instance, with the static state the first one left, switches to loading within
        // one step.
        vidmngr reload = new GameObject("Reload").AddComponent<vidmngr>();
        reload.loadingCanvas = intro.loadingCanvas;
        reload.maincam = intro.maincam;
        Engine.Step(0.1f);
        Assert.True(intro.loadingCanvas.activeSelf && !intro.maincam.activeSelf);
    }
}

public class MoverTests
{
    static T Mover<T>(Transform target = null) where T : MonoBehaviour, new()
    {
        T mover = new GameObject(typeof(T).Name).AddComponent<T>();
        // TranslateLeftUp's field is spelt Target; types with neither field are left untouched.
        typeof(T).GetField(typeof(T) == typeof(TranslateLeftUp) ? "Target" : "target")?.SetValue(mover, target);
        return mover;
    }

    static void Near(float x, float z, Component mover)
    {
        Vector3 at = mover.transform.position;
        Assert.True(Math.Abs(at.x - x) < 0.05f && Math.Abs(at.z - z) < 0.05f, mover.name + " at " + at);
    }

    [Fact]
    public void MoversKeepTheirRates()
    {
        Engine.Reset();
        Transform far = new GameObject("Far").transform;
        far.position = new Vector3(0, 0, 100000);
        Component[] movers = { Mover<ObjMove>(), Mover<TranslateLeftUp>(far), Mover<TranslateRight>(far), Mover<moveRight>(far),
            Mover<planeTransform>(far), Mover<rotateAction>(far), Mover<translateForward>(far) };
        // Each row, in array order, holds x and z after the first second and then after the
        // second. For example, ObjMove is at z 2 then 4.
        float[,] after = { { 0, 2, 0, 4 }, { 1 / 6f, 0, 2 / 6f, 0 }, { 10, 30, 20, 58 }, { -0.75f, 1.5f, -1.25f, 2.5f },
            { 2, 2, 4, 3 }, { -4, 0, -8, 0 }, { 0, 1, 0, 1 } };
        for (int second = 0; second < 2; second++)
        {
            Engine.Step(1);
            for (int i = 0; i < movers.Length; i++)
                Near(after[i, 2 * second], after[i, 2 * second + 1], movers[i]);
        }
        Scene.Near(Vector3.forward, movers[1].transform.forward);

        GameManager GM = new GameObject("GM").AddComponent<GameManager>();
        GM.playerCar = new[] { new GameObject("Car") };
        GM.Character = new[] { new GameObject("Character") };
        GM.Character[0].transform.position = new Vector3(10, 0, 0);
        SuccessCamera orbit = Mover<SuccessCamera>();
        orbit.GM = GM;
        orbit.transform.position = new Vector3(0, 0, -10);
        GM.Level = 2;
        Engine.Step(1);
        // At level 2 the camera turns 30 degrees in one second about the car at the origin,
        // keeping its 10-unit distance: (0, 0, -10) goes to (-5, 0, -8.66).
        Scene.Near(new Vector3(-5, 0, -8.660254f), orbit.transform.position);
        GM.Level = 3;
        // At level 3 the centre is the character at (10, 0, 0), so the same turn ends at (5, 0,
        // -8.66).
        orbit.transform.position = new Vector3(10, 0, -10);
        Engine.Step(1);
        Scene.Near(new Vector3(5, 0, -8.660254f), orbit.transform.position);

        Person person = Mover<Person>();
        person.transform.rotation = Quaternion.Euler(20, 0, 0);
        Engine.Step(1);
        Assert.Equal(0, person.transform.eulerAngles.x, 3);
        person.rotateMe = true;
        Engine.Step(1);
        // With rotateMe set, the yaw turns by -30 degrees in one second.
        Assert.Equal(330, person.transform.eulerAngles.y, 2);
    }
}
