// The example: plays the game from the title to Level01's stars on the engine stand-in, doing the
// host's part: it builds each scene (Scenes), presses the buttons and keys, and delivers the
// contacts the physics engine would. Its own lines start with ">>".
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static string Scene => SceneManager.GetActiveScene().name;

    static int Main()
    {
        Engine.OnSceneLoad = scene =>
        {
            Console.WriteLine(">> scene: " + scene + (scene == "Loading" ? " (loading " + Loading.loadName + ")" : ""));
            Scenes.Build(scene);
        };
        Engine.Reset("Title");
        Scenes.Build("Title");
        Engine.Frame();
        Console.WriteLine(">> title: start button");
        UnityEngine.Object.FindObjectOfType<open>().startbtn();
        if (!RunTo("Start")) return 1;

        Console.WriteLine(">> level menu: cho1");
        UnityEngine.Object.FindObjectOfType<StartBtn>().cho1();
        if (!RunTo("Level01")) return 1;

        var hero = UnityEngine.Object.FindObjectOfType<Player>();
        var camera = Camera.main.transform;
        var flowers = Enumerable.Range(1, 3).Select(i => GameObject.Find("Flower" + i)).ToList();
        var goal = GameObject.Find("pass");
        Input.SetKey(KeyCode.RightArrow, true);
        for (int frame = 1; hero.transform.position.x < goal.transform.position.x; frame++)
        {
            Engine.Frame();
            foreach (var flower in flowers.Where(f => Touches(hero, f)))
                flower.SendMessage("OnTriggerStay2D", hero.girl.GetComponent<Collider2D>());
            if (frame % 20 == 0)
                Console.WriteLine($">> hero at {hero.transform.position}, camera at {camera.position}, flowers {CountFog.score}");
        }
        Input.SetKey(KeyCode.RightArrow, false);
        Console.WriteLine(">> hero reaches the goal");
        hero.gameObject.SendMessage("OnTriggerEnter2D", goal.GetComponent<Collider2D>());
        Engine.Run(110);
        var trigger = hero.GetComponent<Trigger>();
        var stars = new[] { trigger.star1, trigger.star2, trigger.star3 }.Count(s => s.activeSelf);
        Console.WriteLine($">> score {CountFog.score}, {stars} star(s) shown, pass panel shown: {trigger.passpanel.activeSelf}");
        return 0;
    }

    /// <summary>A contact as the physics engine finds it: an enabled collider within half a unit.</summary>
    static bool Touches(Player hero, GameObject other) =>
        other.GetComponent<Collider2D>().enabled && Math.Abs(hero.transform.position.x - other.transform.position.x) < 0.5f;

    /// <summary>Runs frames, printing the loading screen's progress, until the scene is the one named.</summary>
    static bool RunTo(string scene)
    {
        for (int i = 0; i < 100 && Scene != scene; i++)
        {
            var loading = UnityEngine.Object.FindObjectOfType<Loading>();
            Engine.Frame();
            if (loading is not null) Console.WriteLine(">> loading " + loading.txtLoad.text);
        }
        return Scene == scene;
    }
}
