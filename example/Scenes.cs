// The host's part, which Unity plays for the game: the objects that the scenes need, named, tagged and layered as the
// scripts look them up, with blank placeholders for art and sound.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Keys for Engine.Register; a scene loaded under any other name is emptied and nothing is
    /// built in it.
    /// </summary>
    public const string Menu = "Game_Menu", Game = "Scene1_ProjektA_GravityFighter";
    public const int PlayerHealth = 6;

    public static void Register()
    {
        // Must run before the first LoadScene, which builds a scene only when a builder is
        // registered under its name.
        Engine.Register(Menu, BuildMenu);
        Engine.Register(Game, BuildGame);
    }

    /// <summary>An object in the scene with the components, each AudioClip field given a placeholder clip named after it.</summary>
    public static GameObject Make(string name, float x, float y, params Type[] components)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        foreach (var type in components)
        {
            // AddComponent does not run Awake; that happens on the next Engine.Frame, or at once
            // for copies made by Instantiate.
            var component = made.AddComponent(type);
            // GetFields returns public fields only, so a non-public AudioClip field stays null; a
            // public field named F gets a clip named F, and that name is what Program prints for a
            // played clip.
            foreach (var field in type.GetFields().Where(f => f.FieldType == typeof(AudioClip)))
                field.SetValue(component, new AudioClip(field.Name));
        }
        return made;
    }

    /// <summary>
    /// Built at the origin and then removed from Engine.objects, so Frame never runs its scripts;
    /// only copies made by Instantiate do.
    /// </summary>
    public static GameObject Prefab(string name, params Type[] components) => Engine.Prefab(Make(name, 0, 0, components));

    static void BuildMenu()
    {
        Make("Main Camera", 0, 0, typeof(Camera), typeof(AudioSource));
        Make("Play normal", 0, 0, typeof(Renderer), typeof(AudioSource), typeof(GameMenu));
        Make("SpaceStation", 5, 2, typeof(SpaceStationMover));
    }

    static void BuildGame()
    {
        var floor = Make("Floor", 0, -3, typeof(Collider2D));
        // NameToLayer hands out the next free number on first use: if only "Default" (0) is known
        // yet, "Ground" becomes 1.
        floor.layer = LayerMask.NameToLayer("Ground");
        // Linecast treats a collider as a box of its scale around the position, so the floor spans
        // x −10 to 10 and y −3.5 to −2.5.
        floor.transform.localScale = new Vector3(20, 1, 1);

        var explosion = Prefab("Explosion", typeof(Collider2D), typeof(Explosion));
        var bomb1 = Prefab("BombeA_Prefab", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(AudioSource), typeof(Bombe));
        // Instantiate copies components member by member, so the fields set on these prefabs below
        // reach every bomb spawned from them.
        var bomb2 = Prefab("BombeA_PrefabP2", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(AudioSource), typeof(Bombe2));
        (bomb1.GetComponent<Bombe>().ExplosionBoom, bomb1.GetComponent<Bombe>().scharfZeit) = (explosion, 1);
        (bomb2.GetComponent<Bombe2>().ExplosionBoom, bomb2.GetComponent<Bombe2>().scharfZeit) = (explosion, 1);
        var hovered = Prefab("ReplayHovered", typeof(Renderer));
        var replay = Prefab("ReplayNormal", typeof(Renderer), typeof(AudioSource), typeof(Collider2D), typeof(ReplayNormal));
        replay.GetComponent<ReplayNormal>().ReplayHovered_Prefab = hovered;
        var exit = Prefab("ExitButton", typeof(Renderer), typeof(AudioSource), typeof(Collider2D), typeof(ExitButtonScoreScreen));
        // One set of replay, exit and result prefabs is given to both players below.
        var (p1Wins, p2Wins, draw) = (Prefab("P1Wins", typeof(Renderer)), Prefab("P2Wins", typeof(Renderer)), Prefab("Draw", typeof(Renderer)));

        var player1 = Player("Player1", -4, typeof(PlayerController)).GetComponent<PlayerController>();
        (player1.player1health, player1.maxBombs, player1.BombeA_Prefab) = (PlayerHealth, 2, bomb1);
        player1.ProjectileA_Prefab = Prefab("ProjectileA_Prefab", typeof(Rigidbody2D), typeof(Collider2D), typeof(Projectile));
        (player1.ReplayNormal_Prefab, player1.ReplayHovered_Prefab, player1.ExitButton_Prefab) = (replay, hovered, exit);
        (player1.P1wins, player1.P2wins, player1.draw) = (p1Wins, p2Wins, draw);

        var player2 = Player("Player2", 4, typeof(Player2Controller)).GetComponent<Player2Controller>();
        (player2.player2health, player2.maxBombs, player2.BombeA_Prefab) = (PlayerHealth, 2, bomb2);
        player2.ProjectileA_PrefabP2 = Prefab("ProjectileA_PrefabP2", typeof(Rigidbody2D), typeof(Collider2D), typeof(Projectile2));
        (player2.ReplayNormal_Prefab, player2.ReplayHovered_Prefab, player2.ExitButton_Prefab) = (replay, hovered, exit);
        (player2.P1wins, player2.P2wins, player2.draw) = (p1Wins, p2Wins, draw);

        Make("Bombplanter1", -4.5f, -2, typeof(Collider2D), typeof(BombAllower));
        Make("Bombplanter2", 4.5f, -2, typeof(Collider2D), typeof(BombAllower2));
        Make("HealthP1", -6, 4, typeof(Animator), typeof(HealthP1));
        Make("HealthP2", 6, 4, typeof(Animator), typeof(HealthP2));
        Make("OverheatBarP1", -6, 3.5f, typeof(OverheatBarScript));
        Make("OverheatBarP2", 6, 3.5f, typeof(OverheatBarScriptP2));
    }

    /// <summary>A tagged player whose two ground checks stand below its feet.</summary>
    static GameObject Player(string name, float x, Type controller)
    {
        // At y −2 the player's unit box spans −2.5 to −1.5, so its bottom edge sits exactly on the
        // floor's top edge.
        var player = Make(name, x, -2, typeof(Animator), typeof(AudioSource), typeof(Rigidbody2D), typeof(Collider2D), controller);
        player.tag = name;
        // The parent setter keeps the world point, so this check ends at local (−0.3, −0.6, 0)
        // under the player; at y −2.6 it lies 0.1 inside the floor box, so a Linecast ending there
        // against the Ground layer hits the floor.
        Make("groundCheck", x - 0.3f, -2.6f).transform.parent = player.transform;
        Make("groundCheck2", x + 0.3f, -2.6f).transform.parent = player.transform;
        return player;
    }
}
