using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the host's part, as the example does: it builds the objects a scene holds
/// (Scenes), runs frames and delivers contacts. The game's console output goes to <see cref="log"/>.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        System.Console.SetOut(log);
        Engine.OnSceneLoad = Scenes.Build;
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Opens a scene as the game would find it after loading, and runs its first frame.</summary>
    protected static void Open(string scene)
    {
        Engine.Reset(scene);
        Scenes.Build(scene);
        Engine.Frame();
    }

    protected static void RunTo(string scene)
    {
        for (int i = 0; i < 20 && Scene != scene; i++) Engine.Frame();
        Assert.Equal(scene, Scene);
    }

    /// <summary>A scene with the hero (Player) carrying the level's script T, wired to his girl and light.</summary>
    protected static T Level<T>(string scene) where T : MonoBehaviour
    {
        Engine.Reset(scene);
        var hero = Scenes.Hero();
        var script = hero.gameObject.AddComponent<T>();
        typeof(T).GetField("girl").SetValue(script, hero.girl);
        typeof(T).GetField("light").SetValue(script, hero.light);
        Scenes.Wire(script);
        Engine.Frame();
        return script;
    }

    protected static Player Hero => Object.FindObjectOfType<Player>();
    protected static Animator Anim(GameObject obj) => obj.GetComponent<Animator>();
    protected static int Girl => Anim(Hero.girl).GetInteger("anim");

    /// <summary>An object with a collider and an Animator, as the things the hero touches are.</summary>
    protected static GameObject Thing(string name, string tag = "Untagged")
    {
        var thing = Scenes.Obj(name);
        thing.tag = tag;
        thing.AddComponent<Collider2D>();
        thing.AddComponent<Animator>();
        return thing;
    }

    /// <summary>Delivers what the physics engine would: a contact with a thing of that name.</summary>
    protected static GameObject Touch(GameObject who, string name, string tag = "Untagged", string message = "OnTriggerEnter2D")
    {
        var thing = Thing(name, tag);
        who.SendMessage(message, thing.GetComponent<Collider2D>());
        return thing;
    }

    protected static GameObject Touch(Component who, string name, string tag = "Untagged") => Touch(who.gameObject, name, tag);

    /// <summary>A button that goes through Loading to the level.</summary>
    protected static void Loads(string level, System.Action button)
    {
        Loading.loadName = null;
        button();
        Assert.Equal(level, Loading.loadName);
    }

    /// <summary>Touches a death pit: the level stays for that many seconds, then reloads through Loading.</summary>
    protected static void DiesAndReloads(Component level, string scene, int seconds)
    {
        Touch(level, "pit", "death");
        Engine.Run(seconds * 50 - 1);
        Assert.Equal(scene, Scene);
        Engine.Frame();
        Assert.Equal(("Loading", scene), (Scene, Loading.loadName));
    }

    /// <summary>How many of the objects are shown, such as the stars of a pass panel.</summary>
    protected static int Shown(params GameObject[] objects) => objects.Count(o => o.activeSelf);

    /// <summary>A Level02-style flower board for the suffix ("2", "2_2", "3_2"), in a freshly opened level.</summary>
    protected static dynamic Board(string suffix, string level)
    {
        Engine.Reset(level);
        return Scenes.Wire((MonoBehaviour)Scenes.Obj("Board").AddComponent(Game("CountFog" + suffix)));
    }

    protected static GameObject Firefly(string suffix)
    {
        var firefly = Thing("Firefly");
        Scenes.Wire((MonoBehaviour)firefly.AddComponent(Game("Fog" + suffix)));
        Engine.Frame();
        return firefly;
    }

    static System.Type Game(string name) => typeof(Player).Assembly.GetType(name);

    /// <summary>Reads or sets a board's static counter, such as countten for CountFog2_2.countten2_2.</summary>
    protected static int Static(string suffix, string counter, int? value = null)
    {
        var field = Game("CountFog" + suffix).GetField(counter + suffix);
        if (value != null) field.SetValue(null, value.Value);
        return (int)field.GetValue(null);
    }
}
