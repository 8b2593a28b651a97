using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, with the example's scenes registered.</summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        Scenes.Register();
    }

    protected static void Frames(int count = 1)
    {
        for (var i = 0; i < count; i++) Engine.Frame(1 / 60f);
    }

    /// <summary>Holds the button or key for one frame, then releases it for one.</summary>
    protected static void Press(string name)
    {
        Input.held.Add(name);
        Frames();
        Input.held.Remove(name);
        Frames();
    }

    protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>The example's game scene, past the 3 s in which input is ignored.</summary>
    protected static void Game()
    {
        Engine.LoadScene(Scenes.Game);
        Engine.Run(3.02f);
    }

    /// <summary>Delivers a trigger message both ways, as Unity's physics would on a contact.</summary>
    protected static void Touch(GameObject a, GameObject b, string message = "OnTriggerEnter2D")
    {
        a.SendMessage(message, b.GetComponent<Collider2D>());
        b.SendMessage(message, a.GetComponent<Collider2D>());
    }

    /// <summary>The object is still there after the first span of seconds and gone after the second.</summary>
    protected static void AssertRemovedBetween(GameObject removed, float stillThere, float gone)
    {
        Engine.Run(stillThere);
        Assert.Contains(removed, Engine.objects);
        Engine.Run(gone);
        Assert.DoesNotContain(removed, Engine.objects);
    }

    protected static int Count(string name) => Engine.objects.FindAll(o => o.name == name).Count;

    protected static GameObject Ground(string name, float x, float y)
    {
        var ground = Scenes.Make(name, x, y, typeof(Collider2D));
        ground.layer = LayerMask.NameToLayer("Ground");
        return ground;
    }
}
