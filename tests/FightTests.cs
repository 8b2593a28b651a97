/*
 * Checks the two fighters in the game scene: movement and gravity flips, shots and overheating,
 * hits from shots, bombs and explosions, and the end-of-game screens. Each test first calls Game,
 * which runs past the 3 s in which input is ignored. Presses go through Press, which holds an
 * input for one frame and releases it for one. Contacts are faked with Touch, which sends a
 * trigger message in both directions.
 */
using UnityEngine;
using Xunit;

public class FightTests : EngineTest
{
    [Fact]
    public void Player2MovesAndFlipsGravityOnlyWhenGroundedAndOncePerPress()
    {
        Game();
        // The ceiling at (4, -1) is the ground Player2 stands on. With the axis at 1 and w held,
        // Player2 moves at 6.5, jumps at 8 and faces right, and its y scale and gravity both flip
        // to -1.
        Ground("Ceiling", 4, -1);
        var player = Get<Player2Controller>("Player2");
        var body = player.GetComponent<Rigidbody2D>();
        Input.axes["HorizontalP2"] = 1;
        Input.held.Add("w");
        Frames(2);
        Assert.Equal((6.5f, 8f, true), (body.velocity.x, body.velocity.y, player.facingRightP2));
        Assert.Equal((-1f, -1f, -1f), (player.transform.localScale.x, player.transform.localScale.y, body.gravityScale));

        Input.held.Remove("w");
        // Lifted to y 3, away from the ground, Player2 cannot flip back with a new w press.
        player.transform.position = new Vector3(4, 3, 0);
        Press("w");
        Assert.Equal((-1f, -1f), (player.transform.localScale.y, body.gravityScale));
    }

    [Fact]
    public void ShotsFlyByFacingAndOverheatLocksFiring()
    {
        Game();
        var player = Get<PlayerController>("Player1");
        // Player1's shot starts at (-4.4, -2 + 1/8.5) and flies left at 14 with a mirrored x
        // scale. Each shot adds 0.23 to weaponoverheat.
        Press("Fire1");
        var shot = GameObject.Find("ProjectileA_Prefab(Clone)");
        Assert.Equal((-4.4f, -2 + 1 / 8.5f), (shot.transform.position.x, shot.transform.position.y));
        Assert.Equal((-14f, -1f), (shot.GetComponent<Rigidbody2D>().velocity.x, shot.transform.localScale.x));
        Assert.Equal(0.23f, player.weaponoverheat, 4);

        Input.axes["HorizontalP2"] = 1;
        // Facing right, Player2's shot from v starts at x 4.4 and flies at +14.
        Press("v");
        var shot2 = GameObject.Find("ProjectileA_PrefabP2(Clone)");
        Assert.Equal((4.4f, 14f), (shot2.transform.position.x, shot2.GetComponent<Rigidbody2D>().velocity.x));

        // Five shots would give 1.15, which is capped at 1. A sixth press fires nothing, so the
        // count stays at 5.
        for (var i = 0; i < 4; i++) Press("Fire1");
        Assert.Equal((1f, 5), (player.weaponoverheat, Count("ProjectileA_Prefab(Clone)")));
        Press("Fire1");
        // weaponoverheat stays at 1 for 45 frames and then drops to 0.99 on the next. Each
        // player's overheat bar shows the current value as its x scale. The shots are gone within
        // 2 s.
        Frames(45);
        Assert.Equal((1f, 5), (player.weaponoverheat, Count("ProjectileA_Prefab(Clone)")));
        Frames();
        Assert.Equal(0.99f, player.weaponoverheat, 4);
        Assert.Equal(player.weaponoverheat, Get<Transform>("OverheatBarP1").localScale.x);
        Assert.Equal(Get<Player2Controller>("Player2").weaponoverheat, Get<Transform>("OverheatBarP2").localScale.x);
        Engine.Run(2);
        Assert.Equal(0, Count("ProjectileA_Prefab(Clone)"));
    }

    [Fact]
    public void ShotHitsPlayersAndBombsCancelsShotsAndPassesTeleporters()
    {
        Game();
        Press("Fire1");
        Press("v");
        Press("b");
        var shot = GameObject.Find("ProjectileA_Prefab(Clone)");
        // The teleporter does not stop the shot. Hitting Player2 removes the shot and costs 1
        // health.
        Touch(shot, Scenes.Make("Teleporter1a", 0, 0, typeof(Collider2D)));
        Touch(shot, GameObject.Find("Player2"));
        // Player2's shot touching Player2's own bomb still makes one explosion, removes the bomb
        // and resets bombcounter2.
        Touch(GameObject.Find("ProjectileA_PrefabP2(Clone)"), GameObject.Find("BombeA_PrefabP2(Clone)"));
        Frames();
        Assert.Equal((Scenes.PlayerHealth - 1, 0), (Get<Player2Controller>("Player2").player2health, Count("ProjectileA_Prefab(Clone)")));
        Assert.Equal((1, 0, 0), (Count("Explosion(Clone)"), Count("BombeA_PrefabP2(Clone)"), Get<Player2Controller>("Player2").bombcounter2));

        Press("Fire1");
        Press("v");
        // Two shots that touch each other are both removed, and a shot touching a wall is removed
        // too.
        Touch(GameObject.Find("ProjectileA_Prefab(Clone)"), GameObject.Find("ProjectileA_PrefabP2(Clone)"));
        Frames();
        Assert.Equal((0, 0), (Count("ProjectileA_Prefab(Clone)"), Count("ProjectileA_PrefabP2(Clone)")));
        Press("Fire1");
        Touch(GameObject.Find("ProjectileA_Prefab(Clone)"), Scenes.Make("Wall", 0, 0, typeof(Collider2D)));
        Frames();
        Assert.Equal(0, Count("ProjectileA_Prefab(Clone)"));
    }

    [Fact]
    public void DeathShowsTheWinnersScreenOnceAndHealthBarsFollow()
    {
        Game();
        var player1 = Get<PlayerController>("Player1");
        var player2 = Get<Player2Controller>("Player2");
        // With the axis at 1, both health bars get x scale -1. Player1's bar turns back to 1 when
        // its axis goes to -1.
        Input.axes["Horizontal"] = Input.axes["HorizontalP2"] = 1;
        Frames();
        Assert.Equal((-1f, Scenes.PlayerHealth), (Get<Transform>("HealthP1").localScale.x, Get<Animator>("HealthP1").GetInteger("Health")));
        Assert.Equal(-1f, Get<Transform>("HealthP2").localScale.x);
        Input.axes["Horizontal"] = -1;
        Frames();
        Assert.Equal(1f, Get<Transform>("HealthP1").localScale.x);
        Input.axes["Horizontal"] = 1;
        // Hitting Player1 as many times as PlayerHealth marks it dead, sets the animator's Health
        // to 0 and plays GetHit.
        for (var i = 0; i < Scenes.PlayerHealth; i++) player1.getHit();
        Assert.Equal((true, 0f), (player1.isdead, player1.anim.GetFloat("Health")));
        Assert.Contains(player1.GetHit, player1.GetComponent<AudioSource>().played);
        // Three frames later the dead player no longer moves or faces right, and Player2 has
        // wonGame. Exactly one P2Wins screen appears, along with one ReplayNormal, two
        // ReplayHovered and one ExitButton.
        Frames(3);
        Assert.Equal((0f, false), (player1.GetComponent<Rigidbody2D>().velocity.x, player1.facingRight));
        Assert.Equal((0, true), (Get<Animator>("HealthP1").GetInteger("Health"), player2.wonGame));
        Assert.Equal((1, 0, 0), (Count("P2Wins(Clone)"), Count("P1Wins(Clone)"), Count("Draw(Clone)")));
        Assert.Equal((1, 2, 1), (Count("ReplayNormal(Clone)"), Count("ReplayHovered(Clone)"), Count("ExitButton(Clone)")));
        // Once the game is over, a hit on Player2 no longer costs health.
        player2.getHit();
        Frames();
        Assert.Equal((Scenes.PlayerHealth, Scenes.PlayerHealth), (player2.player2health, Get<Animator>("HealthP2").GetInteger("Health")));

        Game();
        // Both players are set to 1 health and hit in the same frame. This shows a Draw screen and
        // no win screen.
        Get<PlayerController>("Player1").player1health = Get<Player2Controller>("Player2").player2health = 1;
        Get<PlayerController>("Player1").getHit();
        Get<Player2Controller>("Player2").getHit();
        Frames();
        Assert.Equal((0, 0), (Count("P2Wins(Clone)"), Count("P1Wins(Clone)")));
        Assert.Equal((1, 1, 1), (Count("Draw(Clone)"), Count("ReplayNormal(Clone)"), Count("ExitButton(Clone)")));
    }

    [Fact]
    public void BombIsThrownByFacingAndGravityWithinItsLimits()
    {
        Game();
        var player = Get<PlayerController>("Player1");
        // Two presses close together throw only one bomb, which flies at (-16, 6).
        Press("Fire2");
        Press("Fire2");
        var bomb = GameObject.Find("BombeA_Prefab(Clone)");
        Assert.Equal((1, -16f, 6f), (player.bombcounter, bomb.GetComponent<Rigidbody2D>().velocity.x, bomb.GetComponent<Rigidbody2D>().velocity.y));
        // A third throw after 1 s raises the counter to 2. A fourth after another second adds
        // nothing, so two bombs is the limit.
        Engine.Run(1);
        Press("Fire2");
        Engine.Run(1);
        Press("Fire2");
        Assert.Equal((2, 2), (player.bombcounter, Count("BombeA_Prefab(Clone)")));

        var level = Scenes.Make("Level", -4.5f, -2, typeof(Collider2D));
        var planter = GameObject.Find("Bombplanter2");
        // While Bombplanter2 stays in contact with Level, pressing b throws no bomb.
        Touch(planter, level, "OnTriggerStay2D");
        Engine.Run(1);
        Press("b");
        Assert.Equal(0, Count("BombeA_PrefabP2(Clone)"));
        Touch(planter, level, "OnTriggerExit2D");
        Ground("Ceiling", 4, -1);
        Input.axes["HorizontalP2"] = 1;
        // Upside down and moving at 6.5, Player2 throws at 6.5 + 16 to the right and -6
        // vertically. The bomb takes gravity scale -1 and a flipped y scale.
        Press("w");
        Press("b");
        var bomb2 = GameObject.Find("BombeA_PrefabP2(Clone)");
        Assert.Equal((6.5f + 16, -6f), (bomb2.GetComponent<Rigidbody2D>().velocity.x, bomb2.GetComponent<Rigidbody2D>().velocity.y));
        Assert.Equal((-1f, -1f), (bomb2.GetComponent<Rigidbody2D>().gravityScale, bomb2.transform.localScale.y));
    }

    [Fact]
    public void BombSticksArmsAndExplodes()
    {
        Game();
        Press("Fire2");
        var bomb = GameObject.Find("BombeA_Prefab(Clone)");
        // A bomb that touched Level sticks there. Moved away, it is back at x -4.4 with no fall
        // after one frame, and it explodes within 12 s, resetting the counter.
        Touch(bomb, Scenes.Make("Level", 0, 0, typeof(Collider2D)));
        bomb.transform.position = new Vector3(9, 9, 0);
        Frames();
        Assert.Equal((-4.4f, 0f), (bomb.transform.position.x, bomb.GetComponent<Rigidbody2D>().velocity.y));
        Engine.Run(12);
        Assert.Equal((0, 1, 0), (Count("BombeA_Prefab(Clone)"), Count("Explosion(Clone)"), Get<PlayerController>("Player1").bombcounter));

        Press("Fire2");
        bomb = GameObject.Find("BombeA_Prefab(Clone)");
        var platform = Scenes.Make("MovingPlatformLeft", 0, 0, typeof(Rigidbody2D), typeof(Collider2D));
        platform.GetComponent<Rigidbody2D>().velocity = new Vector2(0.4f, 0);
        // On a moving platform the bomb takes the platform's x velocity of 0.4. Its y returns to
        // -2 + 1/8.5 despite being shifted up 1.
        Touch(bomb, platform);
        bomb.transform.position += new Vector3(0, 1, 0);
        Frames();
        Assert.Equal((0.4f, 0f, -2 + 1 / 8.5f), (bomb.GetComponent<Rigidbody2D>().velocity.x, bomb.GetComponent<Rigidbody2D>().velocity.y, bomb.transform.position.y));

        Engine.Run(1);
        Press("Fire2");
        var sticky = Engine.objects.FindLast(o => o.name == "BombeA_Prefab(Clone)");
        var player2 = GameObject.Find("Player2");
        // A bomb stuck to Player2 follows Player2 to (1, 2). A stay contact does not set it off at
        // first, but does after 1 s.
        Touch(sticky, player2);
        player2.transform.position = new Vector3(1, 2, 0);
        Frames();
        Assert.Equal((1f, 2f), (sticky.transform.position.x, sticky.transform.position.y));
        Touch(sticky, player2, "OnTriggerStay2D");
        Frames();
        Assert.Contains(sticky, Engine.objects);
        Engine.Run(1);
        Touch(sticky, player2, "OnTriggerStay2D");
        Frames();
        // IndexOf returns -1 for a removed object, so adding 1 turns absence into 0.
        Assert.Equal((0, 1), (Engine.objects.IndexOf(sticky) + 1, Get<PlayerController>("Player1").bombcounter));

        Engine.Run(1);
        Press("Fire2");
        Press("b");
        // Two bombs from different players that touch both explode and free both players' slots.
        Touch(Engine.objects.FindLast(o => o.name == "BombeA_Prefab(Clone)"), GameObject.Find("BombeA_PrefabP2(Clone)"));
        Frames();
        Assert.Equal((2, 1, 0), (Count("Explosion(Clone)"), Get<PlayerController>("Player1").bombcounter, Get<Player2Controller>("Player2").bombcounter2));
    }

    [Fact]
    public void ExplosionHitsWhatItTouchesThenFades()
    {
        Game();
        Press("Fire2");
        // The explosion is cloned straight from the bomb prefab. Touching it costs Player2 1
        // health and sets off the thrown bomb, which gives two explosions and frees the slot.
        var explosion = Object.Instantiate(Get<PlayerController>("Player1").BombeA_Prefab.GetComponent<Bombe>().ExplosionBoom);
        Frames();
        Touch(explosion, GameObject.Find("Player2"));
        Touch(explosion, GameObject.Find("BombeA_Prefab(Clone)"));
        Frames(5);
        Assert.Equal((Scenes.PlayerHealth - 1, 2, 0), (Get<Player2Controller>("Player2").player2health, Count("Explosion(Clone)"), Get<PlayerController>("Player1").bombcounter));
        // The collider is removed after the sixth frame, and the explosion itself is gone 0.68 to
        // 0.69 s later.
        Assert.NotNull(explosion.GetComponent<Collider2D>());
        Frames();
        Assert.Null(explosion.GetComponent<Collider2D>());
        AssertRemovedBetween(explosion, 0.68f, 0.01f);
    }
}
