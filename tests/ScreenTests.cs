/*
 * Tests for menu and score-screen buttons, run through a simulated engine instead of a real
 * player. Each test builds its objects from prefabs, a scene load or Scenes.Make, then sends mouse
 * messages by name and drives time with Frames or Engine.Run. It then checks the active scene,
 * which objects remain in Engine.objects, the last sound played and transform values. Click and
 * AssertHover are shared by most tests; looping tests rebuild the game or menu on every pass so no
 * state leaks between inputs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : EngineTest
{
    /// <summary>
    /// Adds "mouse 0" to Input.held only for a left click, so handlers that check the held button
    /// can tell the two cases apart. It runs frames while the button is held, then again after
    /// releasing it, so both the press and the release are processed.
    /// </summary>
    static void Click(GameObject button, bool leftButton = true)
    {
        if (leftButton) Input.held.Add("mouse 0");
        button.SendMessage("OnMouseDown");
        Frames();
        Input.held.Remove("mouse 0");
        Frames();
    }

    /// <summary>Hover hides the button with its sound, leaving shows it again.</summary>
    static void AssertHover(GameObject button, AudioClip sound)
    {
        button.SendMessage("OnMouseEnter");
        // The null-conditional makes the expected sound null when the button has no AudioSource;
        // the Mute test passes null for exactly that case.
        Assert.Equal((false, sound), (button.GetComponent<Renderer>().enabled, button.GetComponent<AudioSource>()?.played.Last()));
        button.SendMessage("OnMouseExit");
        Assert.True(button.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void ReplayButtonHoversAndReloadsTheGameOnClickReturnOrFire2()
    {
        // Each entry pairs an input with whether it should reload the game; a click without the
        // left button is expected to leave the replay button in place.
        foreach (var (input, reloads) in new (Action<GameObject>, bool)[]
                 {
                     (b => Click(b, false), false), (b => Click(b), true),
                     (b => Press("return"), true), (b => Press("Fire2"), true)
                 })
        {
            Game();
            var replay = UnityEngine.Object.Instantiate(Get<PlayerController>("Player1").ReplayNormal_Prefab);
            // Instantiating the replay prefab is expected to spawn exactly one hovered companion.
            Assert.Equal(1, Count("ReplayHovered(Clone)"));
            AssertHover(replay, replay.GetComponent<ReplayNormal>().hoversound);
            input(replay);
            // A reload keeps the scene at Game, but the replay object is no longer in
            // Engine.objects.
            Assert.Equal((Scenes.Game, !reloads), (Engine.scene, Engine.objects.Contains(replay)));
        }
    }

    [Fact]
    public void ScoreScreenExitGoesBackToTheMenuOnClickOrEscape()
    {
        foreach (var input in new Action<GameObject>[] { b => Click(b), b => Press("escape") })
        {
            Game();
            var exit = UnityEngine.Object.Instantiate(Get<PlayerController>("Player1").ExitButton_Prefab);
            AssertHover(exit, exit.GetComponent<ExitButtonScoreScreen>().hoversound);
            input(exit);
            Assert.Equal((Scenes.Menu, true), (Engine.scene, GameObject.Find("Play normal") != null));
        }
    }

    [Fact]
    public void PlayStartsTheGameTwoSecondsAfterTheClickAndTheStationFliesOff()
    {
        Engine.LoadScene(Scenes.Menu);
        Frames();
        var play = GameObject.Find("Play normal");
        var menu = play.GetComponent<GameMenu>();
        AssertHover(play, menu.hoversound);
        var station = GameObject.Find("SpaceStation").transform;
        var (x, scale) = (station.position.x, station.localScale.x);
        Click(play);
        Assert.Equal((menu.startsound, true, 0f), (play.GetComponent<AudioSource>().played.Last(), menu.spacestationmover, Get<AudioSource>("Main Camera").volume));
        // Click runs Frames twice, so the station has moved twice: x + 2 × 6.3/60 = x + 0.21, and
        // its scale has grown by 1.03², about 1.0609.
        Assert.Equal(x + 2 * 6.3f / 60, station.position.x, 4);
        Assert.Equal(scale * 1.03f * 1.03f, station.localScale.x, 4);
        // The two click frames plus 1.93 s stay just under the two-second delay. Adding 0.05 s
        // crosses it, so the scene changes only after the second Run.
        Engine.Run(1.93f);
        Assert.Equal(Scenes.Menu, Engine.scene);
        Engine.Run(0.05f);
        Assert.Equal(Scenes.Game, Engine.scene);
    }

    [Fact]
    public void InfoButtonOpensTheControlsOnClickOrEscape()
    {
        foreach (var input in new Action<GameObject>[] { b => Click(b), b => Press("escape") })
        {
            Engine.LoadScene(Scenes.Menu);
            var info = Scenes.Make("Info", 0, 0, typeof(Renderer), typeof(AudioSource), typeof(InfoButton));
            Frames();
            AssertHover(info, info.GetComponent<InfoButton>().hoversound);
            input(info);
            Assert.Equal("ControlScreen", Engine.scene);
        }
    }

    [Fact]
    public void ExitQuitsTwoAndAHalfSecondsAfterAClickOrAtOnceOnEscape()
    {
        Engine.LoadScene(Scenes.Menu);
        var exit = Scenes.Make("Exit", 0, 0, typeof(Renderer), typeof(AudioSource), typeof(ExitButton));
        Frames();
        AssertHover(exit, exit.GetComponent<ExitButton>().hoversound);
        Click(exit);
        // The 2.45 s and 0.05 s runs bracket the 2.5 s quit delay; the camera volume is already
        // zero while the quit is pending.
        Engine.Run(2.45f);
        Assert.Equal((false, 0f), (Application.quitRequested, Get<AudioSource>("Main Camera").volume));
        Engine.Run(0.05f);
        Assert.True(Application.quitRequested);

        // Escape and the Quitter's OnMouseDown are expected to quit at once, with no frames run.
        Engine.Reset();
        Scenes.Make("Exit", 0, 0, typeof(ExitButton));
        Press("escape");
        Assert.True(Application.quitRequested);

        Engine.Reset();
        Scenes.Make("Quit", 0, 0, typeof(Quitter)).SendMessage("OnMouseDown");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void MuteAndMuteOffSwapOnALeftClick()
    {
        var muteOnHover = Scenes.Prefab("MuteOnHover", typeof(MuteOnHover));
        var muteOffHover = Scenes.Prefab("MuteOffHover", typeof(MuteOffHover));
        var mutePrefab = Scenes.Prefab("Mute", typeof(Renderer), typeof(Mute));
        var muteOffPrefab = Scenes.Prefab("MuteOff", typeof(Renderer), typeof(MuteOff));
        (mutePrefab.GetComponent<Mute>().MuteOff_prefab, mutePrefab.GetComponent<Mute>().MuteOnHover_prefab) = (muteOffPrefab, muteOnHover);
        (muteOffPrefab.GetComponent<MuteOff>().MuteOn_prefab, muteOffPrefab.GetComponent<MuteOff>().MuteOffHover_prefab) = (mutePrefab, muteOffHover);
        var mute = UnityEngine.Object.Instantiate(mutePrefab);
        Frames();
        var hover = GameObject.Find("MuteOnHover(Clone)");
        Assert.NotNull(hover);
        AssertHover(mute, null);
        Click(mute, false);
        Assert.Contains(mute, Engine.objects);

        Click(mute);
        Assert.Empty(new[] { mute, hover }.Intersect(Engine.objects));
        var muteOff = GameObject.Find("MuteOff(Clone)");
        Assert.NotNull(muteOff.GetComponent<MuteOff>().cloneMuteOffHover);
        Click(muteOff);
        Assert.Equal((false, true), (Engine.objects.Contains(muteOff), GameObject.Find("Mute(Clone)") != null));

        var silent = GameObject.Find("Mute(Clone)");
        // With muteOn cleared, leaving the button no longer brings its renderer back.
        silent.GetComponent<Mute>().muteOn = false;
        silent.SendMessage("OnMouseEnter");
        silent.SendMessage("OnMouseExit");
        Assert.False(silent.GetComponent<Renderer>().enabled);

        // Destroy(null) must not throw. After a frame, the hover clone made before the "MuteOff"
        // object existed is gone, while the one made afterwards stays.
        var lone = UnityEngine.Object.Instantiate(muteOffHover);
        Scenes.Make("MuteOff", 0, 0);
        var kept = UnityEngine.Object.Instantiate(muteOffHover);
        UnityEngine.Object.Destroy(null);
        UnityEngine.Object.Destroy(hover);
        Frames();
        Assert.Equal((false, true), (Engine.objects.Contains(lone), Engine.objects.Contains(kept)));
    }

    [Fact]
    public void MenuObjectsBobAndTiltByTheirSines()
    {
        var movers = new (Type type, float bobRate, float bob, float tiltRate, float tilt)[]
        {
            (typeof(TitleMover), 0.1f, 0.5f, 0.04f, 0.15f), (typeof(PlayButtonMover), 0.05f, 0.3f, -0.02f, 0.15f),
            (typeof(InformationButtonMover), 0.05f, 0.3f, -0.015f, 0.15f), (typeof(MuteMover), 0.05f, 0.3f, -0.03f, 0.17f),
            (typeof(AugenrotiererMenu), 0, 0, -0.05f, 0.4f), (typeof(MonsterMoverMenu), 0.1f, 0.9f, -0.03f, 0.2f)
        };
        var objects = movers.Select(m => Scenes.Make(m.type.Name, 0, 0, m.type).transform).ToArray();
        Frames(60);
        for (var i = 0; i < movers.Length; i++)
        {
            var m = movers[i];
            var steps = Enumerable.Range(0, 60);
            // The expected height adds sin(k·rate)·bob/60 over the 60 frames k = 0..59. With a
            // zero bob rate and bob, AugenrotiererMenu stays at y = 0.
            Assert.Equal(steps.Sum(k => Math.Sin(k * m.bobRate) * m.bob / 60), objects[i].position.y, 0.003);
            // Tilt is summed in degrees and wrapped with +360 and %360 to match eulerAngles, which
            // reports z in the range 0–360.
            Assert.Equal((steps.Sum(k => Math.Sin(k * m.tiltRate) * m.tilt) + 360) % 360, objects[i].eulerAngles.z, 2);
        }

        var mute = objects[3];
        var start = mute.position;
        // The pointer sits 100 units to the right, so hovering pushes the mute button left by more
        // than 0.29.
        Input.mousePosition = start + new Vector3(100, 0, 0);
        mute.gameObject.SendMessage("OnMouseOver");
        Assert.True(mute.position.x < start.x - 0.29f);

        Scenes.Make("MonsterProjectilePosition", 3, 4);
        objects[5].gameObject.GetComponent<MonsterMoverMenu>().MonsterProjektil = Scenes.Prefab("MonsterProjektil");
        objects[5].gameObject.SendMessage("OnMouseDown");
        // The projectile spawns at the MonsterProjectilePosition object, at (3, 4).
        Assert.Equal((3f, 4f), (GameObject.Find("MonsterProjektil(Clone)").transform.position.x, GameObject.Find("MonsterProjektil(Clone)").transform.position.y));
    }

    [Fact]
    public void CameraShowsPixelsOneToOne()
    {
        Screen.height = 800;
        var camera = Scenes.Make("Main Camera", 0, 0, typeof(Camera), typeof(PixelsOneToOneOnScreen)).GetComponent<Camera>();
        Frames();
        // The orthographic size is half the screen height in pixels: 800 / 2 = 400.
        Assert.Equal(400, camera.orthographicSize);
    }
}
