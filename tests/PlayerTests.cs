/*
 * Checks Player1's walking, facing, walk sound and gravity flips in the game scene, including that
 * input does nothing during the first 3 s.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : EngineTest
{
    [Fact]
    public void Player1MovesAndFlipsGravityOncePerPress()
    {
        Engine.LoadScene(Scenes.Game);
        Ground("Ceiling", -4, -1);
        var player = Get<PlayerController>("Player1");
        var body = player.GetComponent<Rigidbody2D>();
        Input.axes["Horizontal"] = 1;
        // At 2.95 s the held axis is still ignored. By 3.02 s Player1 walks at 6.5, faces right
        // and plays SoundGehen.
        Engine.Run(2.95f);
        Assert.Equal((0f, 1f, false), (body.velocity.x, player.transform.localScale.x, player.facingRight));

        Engine.Run(0.07f);
        Assert.Equal((6.5f, -1f, true), (body.velocity.x, player.transform.localScale.x, player.facingRight));
        Assert.Equal((1f, true), (player.anim.GetFloat("Speed"), player.anim.GetBool("Ground")));
        Assert.Contains(player.SoundGehen, player.GetComponent<AudioSource>().played);

        // An axis value of 0.2 gives no x velocity. Holding Jump on the ceiling flips gravity and
        // jumps at 8.
        Input.axes["Horizontal"] = 0.2f;
        Input.held.Add("Jump");
        Frames();
        Assert.Equal((0f, 8f), (body.velocity.x, body.velocity.y));
        Assert.Equal((-1f, -1f, true), (player.transform.localScale.y, body.gravityScale, player.facingUp));

        Frames();
        Assert.Equal(-1f, body.gravityScale);
        // Jump held over a second frame does not flip back. Only after a release does a new hold
        // flip gravity back, with a y velocity of -8.
        Press("Jump");
        Input.held.Add("Jump");
        Frames();
        Assert.Equal((1f, 1f, -8f), (player.transform.localScale.y, body.gravityScale, body.velocity.y));
    }
}
