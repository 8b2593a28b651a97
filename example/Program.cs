// The start: plays Unity's part at 60 frames a second, from the menu to the score screen and back into the game,
// printing what the scripts did.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// One frame of 1/60 s; Engine.Frame adds it to the clock that Time.time and
    /// Time.timeSinceLevelLoad read.
    /// </summary>
    const float Dt = 1 / 60f;

    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(Scenes.Menu);
        // LoadScene only builds the objects; this first frame runs their Awake and Start, and one
        // Update, before anything is looked up or clicked.
        Engine.Frame(Dt);
        Console.WriteLine($"Loaded {Engine.scene}: {string.Join(", ", Engine.objects.Select(o => o.name))}");

        var play = GameObject.Find("Play normal");
        // No pointer is tracked, so hover and click reach the menu script only as messages sent by
        // hand.
        play.SendMessage("OnMouseEnter");
        Console.WriteLine($"Hover on Play normal: shown {play.GetComponent<Renderer>().enabled}, played {Played(play)}");
        // Held across the next frame only; the previous frame did not hold it, so
        // GetMouseButtonDown(0) is true in that frame.
        Input.held.Add("mouse 0");
        play.SendMessage("OnMouseDown");
        Console.Write($"Click at {Time.time:F2} s: ");
        Engine.Frame(Dt);
        Input.held.Remove("mouse 0");
        Console.WriteLine($"played {Played(play)}, spacestationmover {play.GetComponent<GameMenu>().spacestationmover}, " +
                          $"Main Camera volume {GameObject.Find("Main Camera").GetComponent<AudioSource>().volume}");
        while (Engine.scene == Scenes.Menu) Engine.Frame(Dt);
        Console.WriteLine($"Loaded {Engine.scene} at {Time.time:F2} s");

        while (Time.timeSinceLevelLoad <= 3) Engine.Frame(Dt);
        var player1 = GameObject.Find("Player1").GetComponent<PlayerController>();
        var player2 = GameObject.Find("Player2").GetComponent<Player2Controller>();
        Input.axes["Horizontal"] = 1;
        Engine.Frame(Dt);
        Input.axes["Horizontal"] = 0;
        Console.WriteLine($"Player 1 turns: facing right {player1.facingRight}, x velocity {player1.GetComponent<Rigidbody2D>().velocity.x:F2}");

        while (!player2.isdead)
        {
            // At heat 1 or more no shot is pressed; frames run until heat falls below 1, and the
            // wait is measured.
            if (player1.weaponoverheat >= 1)
            {
                var locked = Time.time;
                while (player1.weaponoverheat >= 1) Engine.Frame(Dt);
                Console.WriteLine($"Player 1 overheated, waited {Time.time - locked:F2} s, heat {player1.weaponoverheat:F2}");
            }
            // Press for one frame, then release for one: without the released frame Fire1 would
            // stay in Input.previous and the next Add would give no GetButtonDown edge.
            Input.held.Add("Fire1");
            Engine.Frame(Dt);
            Input.held.Remove("Fire1");
            Engine.Frame(Dt);
            foreach (var shot in Engine.objects.Where(o => o.name == "ProjectileA_Prefab(Clone)").ToList())
            {
                // Nothing detects contacts, so both sides of the hit are sent by hand: player 2
                // gets the shot's collider, and the shot gets player 2's.
                player2.gameObject.SendMessage("OnTriggerEnter2D", shot.GetComponent<Collider2D>());
                shot.SendMessage("OnTriggerEnter2D", player2.GetComponent<Collider2D>());
                Console.WriteLine($"Shot at {shot.GetComponent<Rigidbody2D>().velocity.x:F0} hits Player 2: health {player2.player2health}, " +
                                  $"dead {player2.isdead}, Player 1 heat {player1.weaponoverheat:F2}");
            }
        }

        var before = Engine.objects.ToList();
        Engine.Frame(Dt);
        Console.WriteLine($"End screen: {string.Join(", ", Engine.objects.Except(before).Select(o => o.name))}; " +
                          $"Player 1 won {player1.wonGame}, played {Played(player1.gameObject)}");

        // Input.GetKey(KeyCode.Return) looks up the lowercased name "return", so this one string
        // also answers the key code.
        Input.held.Add("return");
        Engine.Frame(Dt);
        Console.WriteLine($"Return: loaded {Engine.scene} again with {Engine.objects.Count} objects, " +
                          $"time since load {Time.timeSinceLevelLoad:F2} s");
    }

    /// <summary>
    /// Name of the last clip the object's AudioSource recorded, or null when it has recorded none.
    /// </summary>
    static string Played(GameObject source) => source.GetComponent<AudioSource>().played.LastOrDefault()?.name;
}
