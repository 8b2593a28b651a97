/*
 * Drives the arena hazards (the door and its monster, bouncers, the eye ring, meteors, drops,
 * sliding platforms) and the level helpers (teleporters, the console, the level boundary,
 * followers and countdowns). Each test builds objects with Scenes.Make or Scenes.Prefab and then
 * steps the engine in 1/60 s frames. Timed checks go through RunTo and Until, which step frames
 * until a time or a condition is reached, so asserts land just before or just after a scheduled
 * event. Most tests with random spawns seed Random through InitState so that draws and positions
 * repeat between runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ArenaTests : EngineTest
{
    /// <summary>
    /// Builds a door with a Rigidbody2D, an AudioSource and a DoorMover, and gives it a Monster
    /// prefab placed at local y -3. The door test relies on that height when it checks that the
    /// monster has risen above -3.
    /// </summary>
    static DoorMover LeftDoor()
    {
        var door = Scenes.Make("LeftDoor", 0, 0, typeof(Rigidbody2D), typeof(AudioSource), typeof(DoorMover)).GetComponent<DoorMover>();
        door.Monster = Scenes.Prefab("Monster", typeof(AudioSource), typeof(MonsterMover));
        door.Monster.transform.localPosition = new Vector3(0, -3, 0);
        return door;
    }

    /// <summary>
    /// The target time is still capped by Until's default of 30 s, so a target more than 30 s ahead
    /// stops early without failing.
    /// </summary>
    static void RunTo(float time) => Until(() => Time.time >= time);

    /// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
    static void Until(System.Func<bool> condition, float seconds = 30)
    {
        // The end time is fixed once from the starting time, and the condition is checked before
        // each frame, so no frame runs if it already holds. For example, Until(c, 0.1f) started at
        // 10.95 s runs at most about six frames.
        for (var end = Time.time + seconds; !condition() && Time.time < end;) Frames();
    }

    /// <summary>
    /// Rounds the z angle to two decimals before taking % 360, so an angle that reads as 359.996
    /// becomes 360 and then 0, and two equal rotations compare exactly.
    /// </summary>
    static float Z(Transform transform) => (float)System.Math.Round(transform.eulerAngles.z, 2) % 360;

    [Fact]
    public void DangerSpawnerSendsBouncersThatKeepTheirSpeedAndHitFiveTimes()
    {
        Game();
        // Seed 3 fixes where the proxy spawns, which is why its y can be checked against a short
        // list of exact values.
        Random.InitState(3);
        var door = LeftDoor();
        var bouncer = Scenes.Prefab("Bouncer", typeof(Rigidbody2D), typeof(AudioSource), typeof(Collider2D), typeof(Bouncer));
        bouncer.GetComponent<Bouncer>().ballspeed = 2;
        var proxy = Scenes.Prefab("BouncerProxy", typeof(AudioSource), typeof(ProxyDestroyer));
        proxy.GetComponent<ProxyDestroyer>().Bouncer = bouncer;
        var spawner = Scenes.Make("DangerSpawner", 0, 0, typeof(DangerSpawner)).GetComponent<DangerSpawner>();
        (spawner.BouncerProxy, spawner.ballspawn) = (proxy, true);
        Frames();
        // Pushes letztesOeffnen far ahead and forces monsteractive true, then checks that no proxy
        // appears during a 10.5 s run while the monster is active.
        door.letztesOeffnen = 1e6f;
        door.monsteractive = true;
        Engine.Run(10.5f);
        Assert.Equal(0, Count("BouncerProxy(Clone)"));
        door.monsteractive = false;
        // Resets letzterSpawn to the current time so the wait for the next proxy is measured from
        // here. The window of 5 to 10.02 s leaves about one frame of slack at the upper end.
        var start = spawner.letzterSpawn = Time.time;
        Until(() => Count("BouncerProxy(Clone)") > 0);
        Assert.InRange(Time.time - start, 5, 10.02f);
        // With seed 3, the first proxy's y has to be one of these four exact values.
        Assert.Contains(GameObject.Find("BouncerProxy(Clone)").transform.position.y, new[] { 2.678447f, 0.9114331f, -1.003367f, -2.806471f });

        // Waits up to 3.1 s for the proxy to turn into a bouncer. The extra frame lets the proxy's
        // removal take effect before its count is checked.
        Until(() => Count("Bouncer(Clone)") > 0, 3.1f);
        Frames();
        Assert.Equal(0, Count("BouncerProxy(Clone)"));
        var ball = GameObject.Find("Bouncer(Clone)");
        var body = ball.GetComponent<Rigidbody2D>();
        // The prefab's ballspeed of 2 shows up as the magnitude of the x velocity. The sign is not
        // checked.
        Assert.Equal(2f, Mathf.Abs(body.velocity.x));
        // The velocity is overwritten with (-0.5, 1.2). One frame later each component is back at
        // magnitude 2 with its sign kept, giving (-2, 2).
        body.velocity = new Vector2(-0.5f, 1.2f);
        Frames();
        Assert.Equal((-2f, 2f), (body.velocity.x, body.velocity.y));
        // The collisions are sent directly, first with Floor and then with Player2. They must play
        // bounce1 and then bounce2 in that order, and each hit on Player2 costs 5 health.
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Floor")));
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Player2")));
        var bounce = ball.GetComponent<Bouncer>();
        Assert.Equal(new[] { bounce.bounce1, bounce.bounce2 }, ball.GetComponent<AudioSource>().played);
        Assert.Equal(Scenes.PlayerHealth - 5, Get<Player2Controller>("Player2").player2health);
        // The bouncer must still exist 9.9 s later and be gone within another 0.1 s.
        AssertRemovedBetween(ball, 9.9f, 0.1f);
    }

    [Fact]
    public void DoorOpensEvery11SecondsAndTheMonsterComesEveryOtherTime()
    {
        // No game scene is loaded here, so only the door and its monster prefab take part.
        var door = LeftDoor();
        // At 10.95 s the door is not yet opening, and it starts within the next 0.1 s, so the
        // first opening comes at about 11 s.
        Engine.Run(10.95f);
        Assert.False(door.oeffnend);
        Until(() => door.oeffnend, 0.1f);
        var opened = Time.time;
        var body = door.GetComponent<Rigidbody2D>();
        // The first opening sets monsteractive, spawns exactly one monster and moves the door
        // right at about 0.4 to 0.44.
        Assert.Equal((true, 1), (door.monsteractive, Count("Monster(Clone)")));
        Assert.InRange(body.velocity.x, 0.4f, 0.44f);
        var shakes = new HashSet<float>();
        // Collects the y velocity over six frames. The set must be exactly {0.7, -0.7}, so the
        // door shakes between these two values and uses no others.
        for (var i = 0; i < 6; i++, shakes.Add(body.velocity.y)) Frames();
        Assert.Equal(new HashSet<float> { 0.7f, -0.7f }, shakes);

        var monster = GameObject.Find("Monster(Clone)").GetComponent<MonsterMover>();
        var played = monster.GetComponent<AudioSource>().played;
        // Just before 1 s after spawntime the monster has risen above -3 and played nothing. Just
        // after 1 s it has played monsterroar and only that.
        RunTo(monster.spawntime + 0.98f);
        Assert.Equal((true, 0), (monster.transform.position.y > -3, played.Count));
        RunTo(monster.spawntime + 1.02f);
        Assert.Equal(new[] { monster.monsterroar }, played);
        // The opening lasts about 4.5 s. Once it ends the door rests at x 1.75 with no x velocity.
        RunTo(opened + 4.48f);
        Assert.True(door.oeffnend);
        RunTo(opened + 4.52f);
        Assert.Equal((false, 1.75f, 0f), (door.oeffnend, door.transform.position.x, body.velocity.x));
        // The second opening, about 11 s after the first, moves the door back left but spawns no
        // new monster. The count stays at one.
        RunTo(opened + 11.1f);
        Assert.Equal(1, Count("Monster(Clone)"));
        Assert.InRange(body.velocity.x, -0.4f, -0.36f);
        // At 13 s after spawning, the monster's last sound is monsterlaugh and up is set. From 14
        // s on, its y falls from one frame to the next.
        RunTo(monster.spawntime + 13.02f);
        Assert.Equal((monster.monsterlaugh, true), (played.Last(), monster.up));
        RunTo(monster.spawntime + 14.02f);
        var y = monster.transform.position.y;
        Frames();
        Assert.True(monster.transform.position.y < y);
        // monsteractive clears at about 17 s after spawning, and the monster is removed at about
        // 18 s.
        RunTo(monster.spawntime + 16.98f);
        Assert.True(door.monsteractive);
        RunTo(monster.spawntime + 17.02f);
        Assert.False(door.monsteractive);
        RunTo(monster.spawntime + 17.98f);
        Assert.Equal(1, Count("Monster(Clone)"));
        RunTo(monster.spawntime + 18.02f);
        Assert.Equal(0, Count("Monster(Clone)"));
        // The third opening, about 22 s after the first, spawns a new monster, which gives the
        // every-other-opening pattern.
        RunTo(opened + 22.1f);
        Assert.Equal(1, Count("Monster(Clone)"));
    }

    [Fact]
    public void CameraShakesOnlyWhileTheDoorOpens()
    {
        // While oeffnend is false, the main camera stays at 0 and the rumble camera keeps its 30
        // degrees. Setting oeffnend gives the main camera 0.5 and resets the rumble camera to 0.
        // Within five frames after clearing it, the rumble camera's angle is no longer 0.
        var door = LeftDoor();
        var shaker = Scenes.Make("Main Camera", 0, 0, typeof(CameraShaker)).transform;
        var rumble = Scenes.Make("Rumble Camera", 0, 0, typeof(RumbleScriptCamera)).transform;
        rumble.rotation = Quaternion.Euler(0, 0, 30);
        Frames(3);
        Assert.Equal((0f, 30f), (Z(shaker), Z(rumble)));
        door.oeffnend = true;
        Frames();
        Assert.Equal((0.5f, 0f), (Z(shaker), Z(rumble)));
        door.oeffnend = false;
        Frames(5);
        Assert.NotEqual(0f, Z(rumble));
    }

    [Fact]
    public void EyeRingSpinsThenFiresEveryFourthFrameReversesAndStopsAt500()
    {
        Game();
        // Seed 5 fixes drehdauer and the turning direction. Auge and MonsterProjectilePosition are
        // created because the ring looks them up, and the projectile position sits at y -1.
        Random.InitState(5);
        Scenes.Make("Auge", 0, 0, typeof(Collider2D));
        Scenes.Make("MonsterProjectilePosition", 0, -1);
        var ring = Scenes.Make("Ring", 0, 0, typeof(AugendreherUndSchiesser)).GetComponent<AugendreherUndSchiesser>();
        ring.MonsterProjektil = Scenes.Prefab("MonsterProjektil", typeof(Rigidbody2D), typeof(Collider2D), typeof(MonsterProjektilSkript));
        Frames();
        // After one frame the angle minus 0.6 times drehrichtung must be a multiple of 90. Adding
        // 360 keeps the value positive before the %. For example, with drehrichtung -1 and z
        // 269.4: 269.4 + 0.6 + 360 = 630, and 630 % 90 = 0.
        Assert.Equal(0, System.Math.Round(Z(ring.transform) - 0.6f * ring.drehrichtung + 360) % 90);
        Assert.InRange(ring.drehdauer, 4, 5);
        Until(() => ring.shotcount == 1);
        // The first shot comes 0.3 to 0.32 s after the spin of drehdauer ends.
        Assert.InRange(Time.time - ring.spawntime, ring.drehdauer + 0.3f, ring.drehdauer + 0.32f);
        var shots = new List<int>();
        // The count is read before each frame. The sequence 1,1,1,1,2,2,2,2 shows that one
        // projectile is added every fourth frame.
        for (var i = 0; i < 8; i++, Frames()) shots.Add(Count("MonsterProjektil(Clone)"));
        Assert.Equal(new[] { 1, 1, 1, 1, 2, 2, 2, 2 }, shots);
        Until(() => ring.shotcount == 70);
        var z = Z(ring.transform);
        Frames();
        // By the 70th shot the ring turns 2 degrees per frame, compared to two decimals.
        Assert.Equal(2, System.Math.Abs(Z(ring.transform) - z), 2);
        var direction = ring.drehrichtung;
        Until(() => ring.shotcount == 100);
        Assert.Equal(-direction, ring.drehrichtung);
        // After shot 500 the component removes itself on the next frame.
        Until(() => ring.shotcount == 500);
        Frames();
        Assert.Null(ring.GetComponent<AugendreherUndSchiesser>());

        // The newest projectile flies straight down at 20. The last projectile touches both Auge
        // and the bomb, so three distinct projectiles are touched. The count drops by three, one
        // explosion appears, the bomb is gone and Player1 loses 1 health.
        var projectiles = Engine.objects.FindAll(o => o.name == "MonsterProjektil(Clone)");
        var velocity = projectiles[^1].GetComponent<Rigidbody2D>().velocity;
        Assert.Equal((0f, -20f), (velocity.x, velocity.y));
        Touch(projectiles[^1], GameObject.Find("Auge"));
        Press("Fire2");
        Touch(projectiles[^1], GameObject.Find("BombeA_Prefab(Clone)"));
        Touch(projectiles[^2], GameObject.Find("Player1"));
        Touch(projectiles[^3], GameObject.Find("Floor"));
        var count = Count("MonsterProjektil(Clone)");
        Frames();
        Assert.Equal((count - 3, 1, 0), (Count("MonsterProjektil(Clone)"), Count("Explosion(Clone)"), Count("BombeA_Prefab(Clone)")));
        Assert.Equal(Scenes.PlayerHealth - 1, Get<PlayerController>("Player1").player1health);
        // Any projectiles still flying are gone within 5 s.
        Engine.Run(5);
        Assert.Equal(0, Count("MonsterProjektil(Clone)"));
    }

    [Fact]
    public void MeteorsComeInWavesAndFallDiagonally()
    {
        // The loop records only meteors not seen before, because seen.Add returns false for
        // repeats. Each group is stored with the time of the frame in which it first appeared.
        Random.InitState(7);
        var spawner = Scenes.Make("MeteorSpawner", 0, 0, typeof(MeteorSpawner)).GetComponent<MeteorSpawner>();
        spawner.Meteor = Scenes.Prefab("Meteor", typeof(Meteormover));
        var waves = new List<(float time, List<Vector3> spawned)>();
        var seen = new HashSet<GameObject>();
        Frames();
        while (Time.time < 40)
        {
            Frames();
            var spawned = Engine.objects.Where(o => o.name == "Meteor(Clone)" && seen.Add(o)).Select(o => o.transform.position).ToList();
            if (spawned.Count > 0) waves.Add((Time.time, spawned));
        }
        // The first wave arrives at 5 to 5.05 s. By 40 s there are at least six waves of one or
        // two meteors, spaced 4 to 6.05 s apart. Every spawn position has whole-number
        // coordinates, with x in 2..16 and y in 9..11.
        Assert.InRange(waves[0].time, 5, 5.05f);
        Assert.True(waves.Count >= 6);
        Assert.All(waves, w => Assert.InRange(w.spawned.Count, 1, 2));
        Assert.Contains(waves, w => w.spawned.Count == 2);
        Assert.All(waves.Zip(waves.Skip(1)), p => Assert.InRange(p.Second.time - p.First.time, 4, 6.05f));
        Assert.All(waves.SelectMany(w => w.spawned), p => Assert.True(p.x >= 2 && p.x <= 16 && p.y >= 9 && p.y <= 11 && p.x % 1 == 0 && p.y % 1 == 0));

        // A meteor made at the origin moves equally in x and y each frame and has size =
        // localScale.y in 0.8..1.9. Its per-second speed, step.x times 60, lies between -14·size
        // and -10·size.
        var meteor = Scenes.Make("Meteor", 0, 0, typeof(Meteormover));
        Frames();
        var size = meteor.transform.localScale.y;
        Assert.InRange(size, 0.8f, 1.9f);
        var step = meteor.transform.position;
        Assert.Equal((step.x, -size), (step.y, meteor.transform.localScale.x));
        Assert.InRange(step.x * 60, -14 * size - 1e-3f, -10 * size + 1e-3f);
        // Its x scale stays at -size through frame 10, where x is 10 steps from the start, and
        // flips to +size on frame 11. It is removed 2.8 to 2.85 s later.
        Frames(9);
        Assert.Equal(-size, meteor.transform.localScale.x);
        Assert.Equal(10 * step.x, meteor.transform.position.x, 4);
        Frames();
        Assert.Equal(size, meteor.transform.localScale.x);
        AssertRemovedBetween(meteor, 2.8f, 0.05f);
    }

    [Fact]
    public void DropsFallNearTheSpawnerAndStopOnlyOnGround()
    {
        // The spawner sits at (5, 5). Each drop appears at y 5, within 0.05 of x 5. Over 20 s
        // there are at least five drops, with gaps of 1.5 to 3.52 s between them.
        Random.InitState(11);
        var spawner = Scenes.Make("DropSpawner", 5, 5, typeof(Dropspawnerscript)).GetComponent<Dropspawnerscript>();
        spawner.Waterdrop = Scenes.Prefab("Waterdrop", typeof(Animator), typeof(Rigidbody2D), typeof(Collider2D), typeof(DropScript));
        var spawns = new List<(float time, Vector3 position)>();
        var seen = new HashSet<GameObject>();
        while (Time.time < 20)
        {
            Frames();
            spawns.AddRange(Engine.objects.Where(o => o.name == "Waterdrop(Clone)" && seen.Add(o)).Select(o => (Time.time, o.transform.position)));
        }
        Assert.True(spawns.Count >= 5);
        Assert.All(spawns, s => Assert.True(s.position.y == 5 && s.position.x >= 4.95f && s.position.x <= 5.05f));
        Assert.All(spawns.Zip(spawns.Skip(1)), p => Assert.InRange(p.Second.time - p.First.time, 1.5f, 3.52f));

        var drop = Scenes.Make("Waterdrop", 0, 5, typeof(Animator), typeof(Rigidbody2D), typeof(Collider2D), typeof(DropScript));
        // The drop falls 0.15 per frame, from 5 to 4.7 in two frames. Touching the untagged Rock
        // does not stop it, so it reaches 4.55 on the next frame.
        Frames(2);
        Assert.Equal(4.7f, drop.transform.position.y, 4);
        Touch(drop, Scenes.Make("Rock", 0, 4, typeof(Collider2D)));
        Frames();
        Assert.Equal(4.55f, drop.transform.position.y, 4);
        // Only a contact with an object tagged "ground" holds the drop at 4.55 and sets the
        // Animator's Dropped flag. The drop is gone from the engine by the sixth frame after that
        // contact.
        var ground = Scenes.Make("Ground", 0, 4, typeof(Collider2D));
        ground.tag = "ground";
        Touch(drop, ground);
        Frames(5);
        Assert.Equal((4.55f, true), ((float)System.Math.Round(drop.transform.position.y, 4), drop.GetComponent<Animator>().GetBool("Dropped")));
        Frames();
        Assert.DoesNotContain(drop, Engine.objects);
    }

    [Fact]
    public void PlatformsSlideWhenTheirRandomValueIsBelowHalf()
    {
        Random.InitState(13);
        var generator = Scenes.Make("Level", 0, 0, typeof(RandomGenerator)).GetComponent<RandomGenerator>();
        // ausfahrrandom1 is still 0 before 5 s, and ausfahrrandom4 holds a nonzero draw by 5.5 s.
        // The value read at 6.02 s stays the same through 14.98 s and has changed by 15.02 s.
        RunTo(4.98f);
        Assert.Equal(0, generator.ausfahrrandom1);
        RunTo(5.5f);
        var drawn = generator.ausfahrrandom4;
        RunTo(6.02f);
        var kept = generator.ausfahrrandom4;
        Assert.NotEqual(0, drawn);
        RunTo(14.98f);
        Assert.Equal(kept, generator.ausfahrrandom4);
        RunTo(15.02f);
        Assert.NotEqual(kept, generator.ausfahrrandom4);

        // The engine is reset so the platforms start with the generator. The five mover types
        // stand at x 0..4 and y 2.
        Engine.Reset();
        generator = Scenes.Make("Level", 0, 0, typeof(RandomGenerator)).GetComponent<RandomGenerator>();
        RunTo(1);
        var types = new[] { typeof(PlatformMover), typeof(PlatformMover2), typeof(PlatformMover3), typeof(PlatformMover4), typeof(PlatformMoverTest) };
        var bodies = types.Select((t, i) => Scenes.Make(t.Name, i, 2, typeof(Rigidbody2D), typeof(AudioSource), t).GetComponent<Rigidbody2D>()).ToArray();
        // The values are overwritten before the 9 s check. The resulting pattern 0.4, 0, 0.4, 0,
        // 0.4 has the movers reading 0.49 and 0.1 sliding, while 0.5 and 0.9 stay still.
        RunTo(8);
        (generator.ausfahrrandom1, generator.ausfahrrandom2, generator.ausfahrrandom3, generator.ausfahrrandom4) = (0.49f, 0.5f, 0.1f, 0.9f);
        RunTo(9.05f);
        Assert.Equal(new[] { 0.4f, 0, 0.4f, 0, 0.4f }, bodies.Select(b => b.velocity.x));
        // PlatformMover is lifted to y 7 and is back at y 2 by 10.98 s. The fifth body is shifted
        // 0.8 right. By 11.1 s every body has stopped, and the fifth ends at (4.8, 2).
        bodies[0].transform.position = new Vector3(1, 7, 0);
        bodies[4].transform.position += new Vector3(0.8f, 0, 0);
        RunTo(10.98f);
        Assert.Equal(new[] { 0.4f, 0, 0.4f, 0, 0.4f }, bodies.Select(b => b.velocity.x));
        Assert.Equal(2f, bodies[0].transform.position.y);
        RunTo(11.1f);
        Assert.All(bodies, b => Assert.Equal(0, b.velocity.x));
        Assert.Equal((4.8f, 2f), (bodies[4].transform.position.x, bodies[4].transform.position.y));

        RunTo(16.5f);
        (generator.ausfahrrandom1, generator.ausfahrrandom2, generator.ausfahrrandom3, generator.ausfahrrandom4) = (0, 0, 0, 0);
        // With every value at 0 all five platforms slide, alternating left and right. The fifth
        // body, displaced to (3.9, 2.3), ends at (4, 2), and PlatformMover plays hydraulic.
        RunTo(17.05f);
        Assert.Equal(new[] { -0.4f, 0.4f, -0.4f, 0.4f, -0.4f }, bodies.Select(b => b.velocity.x));
        bodies[4].transform.position = new Vector3(3.9f, 2.3f, 0);
        RunTo(19.1f);
        Assert.Equal((4f, 2f), (bodies[4].transform.position.x, bodies[4].transform.position.y));
        Assert.Contains(bodies[0].GetComponent<PlatformMover>().hydraulic, bodies[0].GetComponent<AudioSource>().played);
    }

    [Fact]
    public void TeleporterMovesPlayersOncePerTenthOfASecondAndNeverShotsOrPlanters()
    {
        Game();
        // Each touched object is moved by the teleporter's (2, 1). The player is touched twice but
        // moves only once, ending at (-2, -1). The rock moves twice from the origin to (4, 2). The
        // object named as a monster projectile and Bombplanter1 stay where they are.
        var teleporter = Scenes.Make("Teleporter1a", 0, 0, typeof(Collider2D), typeof(Teleporter)).GetComponent<Teleporter>();
        (teleporter.newX, teleporter.newY) = (2, 1);
        var player = GameObject.Find("Player1").transform;
        var rock = Scenes.Make("Rock", 0, 0, typeof(Collider2D)).transform;
        var shot = Scenes.Make("MonsterProjektil(Clone)", 0, 0, typeof(Collider2D)).transform;
        foreach (var other in new[] { player, player, rock, rock, shot, GameObject.Find("Bombplanter1").transform })
            Touch(teleporter.gameObject, other.gameObject);
        Assert.Equal((-2f, -1f), (player.position.x, player.position.y));
        Assert.Equal((4f, 2f, 0f), (rock.position.x, rock.position.y, shot.position.x));
        Assert.Equal(-4.5f, GameObject.Find("Bombplanter1").transform.position.x);
        // Five frames later the player is still held back. After the sixth frame a touch moves it
        // from -2 to 0. A second teleporter touched right after that also leaves it at 0.
        Frames(5);
        Touch(teleporter.gameObject, player.gameObject);
        Assert.Equal(-2f, player.position.x);
        Frames();
        Touch(teleporter.gameObject, player.gameObject);
        Assert.Equal(0f, player.position.x);
        var back = Scenes.Make("Teleporter1b", 0, 0, typeof(Collider2D), typeof(Teleporter)).GetComponent<Teleporter>();
        (back.newX, back.newY) = (-2, -1);
        Touch(back.gameObject, player.gameObject);
        Assert.Equal(0f, player.position.x);
    }

    [Fact]
    public void ConsoleTogglesForEachPlayerOnly()
    {
        Game();
        var console = Scenes.Make("ConsoleTrigger", 0, 0, typeof(Collider2D), typeof(ConsoleScript1)).GetComponent<ConsoleScript1>();
        // Player1 switches the console on and Player2 switches it off. Floor changes nothing.
        Touch(console.gameObject, GameObject.Find("Player1"));
        Assert.True(console.active);
        Touch(console.gameObject, GameObject.Find("Floor"));
        Assert.True(console.active);
        Touch(console.gameObject, GameObject.Find("Player2"));
        Assert.False(console.active);
    }

    [Fact]
    public void LevelBoundaryDestroysWhatLeavesAndFreesBombSlots()
    {
        Game();
        // Press("Fire2") and Press("b") each throw one bomb. Leaving the boundary through
        // OnTriggerExit2D removes both bombs and the floor, and both bomb counters drop back to 0.
        Press("Fire2");
        Press("b");
        var boundary = Scenes.Make("LevelDestroyer", 0, 0, typeof(Collider2D), typeof(LevelDestroyerScript));
        var leaving = new[] { GameObject.Find("BombeA_Prefab(Clone)"), GameObject.Find("BombeA_PrefabP2(Clone)"), GameObject.Find("Floor") };
        foreach (var gone in leaving) Touch(boundary, gone, "OnTriggerExit2D");
        Frames();
        Assert.Empty(leaving.Intersect(Engine.objects));
        Assert.Equal((0, 0), (Get<PlayerController>("Player1").bombcounter, Get<Player2Controller>("Player2").bombcounter2));
    }

    [Fact]
    public void FollowersKeepTheirOffsetToTheTaggedPlayer()
    {
        // Only the scene is loaded, not the 3 s lead-in. After one frame each follower sits at its
        // player's position plus (1, -1).
        Engine.LoadScene(Scenes.Game);
        var follower = Scenes.Make("Planter1", 0, 0, typeof(FollowPlayer)).GetComponent<FollowPlayer>();
        var follower2 = Scenes.Make("Planter2", 0, 0, typeof(FollowPlayer2)).GetComponent<FollowPlayer2>();
        follower.offset = follower2.offset = new Vector3(1, -1, 0);
        GameObject.FindGameObjectWithTag("Player1").transform.position = new Vector3(3, 3, 0);
        GameObject.Find("Player2").transform.position = new Vector3(-3, 3, 0);
        Frames();
        Assert.Equal((4f, 2f), (follower.transform.position.x, follower.transform.position.y));
        Assert.Equal((-2f, 2f), (follower2.transform.position.x, follower2.transform.position.y));
    }

    [Fact]
    public void CountdownDestroyerRemovesItsObjectAfterThreeSeconds()
    {
        var countdown = Scenes.Make("Countdown", 0, 0, typeof(CountdownDestroyer));
        // After its first frame the countdown object lasts 2.9 more seconds and is gone within
        // another 0.1 s.
        Frames();
        AssertRemovedBetween(countdown, 2.9f, 0.1f);
    }
}
