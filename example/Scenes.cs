// The host's part: builds the objects each scene would hold, with the public fields wired as the
// Unity inspector would. Scene files are not written; this stands in for them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The layer of the ground that the hero's ground check looks for.</summary>
    public const int GroundLayer = 9;

    /// <summary>Builds the named scene's objects; a scene the example does not play stays empty.</summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Title": new GameObject("Title").AddComponent<open>(); break;
            case "Loading": Wire(new GameObject("Loading").AddComponent<Loading>()); break;
            case "Ani": new GameObject("Ani").AddComponent<Ani>(); break;
            case "Start": Menu(); break;
            case "Level01": Level01(); break;
        }
    }

    public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        if (parent) obj.transform.SetParent(parent.transform);
        return obj;
    }

    /// <summary>
    /// Fills each public field the scene left empty with an object of the field's name: a hidden
    /// GameObject with an Animator, an AudioSource, a collider and a renderer, a Transform, an Image,
    /// a Text, an AudioClip, or ten digit sprites.
    /// </summary>
    public static T Wire<T>(T script) where T : MonoBehaviour
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            if (field.GetValue(script) != null) continue;
            var t = field.FieldType;
            if (t == typeof(GameObject))
            {
                var obj = Obj(field.Name);
                obj.AddComponent<Animator>();
                obj.AddComponent<AudioSource>();
                obj.AddComponent<Collider2D>();
                obj.AddComponent<SpriteRenderer>();
                obj.SetActive(false);
                field.SetValue(script, obj);
            }
            else if (t == typeof(Transform)) field.SetValue(script, Obj(field.Name).transform);
            else if (t == typeof(Image)) field.SetValue(script, Obj(field.Name).AddComponent<Image>());
            else if (t == typeof(Text)) field.SetValue(script, Obj(field.Name).AddComponent<Text>());
            else if (t == typeof(AudioClip)) field.SetValue(script, new AudioClip(field.Name));
            else if (t == typeof(Sprite[])) field.SetValue(script, Enumerable.Range(0, 10).Select(i => new Sprite(field.Name + i)).ToArray());
        }
        return script;
    }

    /// <summary>
    /// The hero on the Floor (a wide circle whose top is half a unit below him): Player with its Girl
    /// and Light, ground checks at his feet, a gear under gearobj and one under gearfake, and the
    /// touch buttons (movebtn).
    /// </summary>
    public static Player Hero(float x = 0)
    {
        var floor = Obj("Floor", x, -10001);
        floor.layer = GroundLayer;
        floor.AddComponent<Collider2D>().radius = 10000.5f;

        var hero = Obj("Player", x, 0);
        hero.tag = "Player";
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<Collider2D>();
        var player = hero.AddComponent<Player>();
        player.player = hero;
        player.girl = Actor("Girl", hero);
        player.light = Actor("Light", hero);
        player.light.SetActive(false);
        player.movespeed = 5;
        player.jumpheight = 8;
        player.groundCheckRadius = 0.2f;
        player.whatIsGround = 1 << GroundLayer;
        player.groundCheck = Obj("groundCheck", x, -0.5f, hero).transform;
        player.lightgroundCheck = Obj("lightgroundCheck", x, -0.5f, hero).transform;
        player.gearobj = Obj("gearobj");
        Obj("gear01", 0, 0, player.gearobj).AddComponent<Collider2D>();
        player.gearfake = Obj("gearfake");
        Obj("gear01fake", 0, 0, player.gearfake).AddComponent<Collider2D>();
        player.gameobject = Obj("gameobject");
        Wire(player);

        var buttons = Obj("Buttons").AddComponent<movebtn>();
        buttons.girl = player.girl;
        buttons.Grass = player.Grass;
        return player;
    }

    static GameObject Actor(string name, GameObject hero)
    {
        var actor = Obj(name, hero.transform.position.x, 0, hero);
        actor.AddComponent<Animator>();
        actor.AddComponent<Collider2D>();
        return actor;
    }

    /// <summary>The main camera, following the hero from ten units back.</summary>
    public static GameObject MainCamera(Player hero)
    {
        var camera = Obj("Main Camera", hero.transform.position.x, 1);
        camera.transform.position += new Vector3(0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CompleteCameraController>().player = hero.gameObject;
        return camera;
    }

    /// <summary>The level menu as it opens: page 1 of the level list, each page's buttons shown.</summary>
    static void Menu()
    {
        var menu = new GameObject("Menu").AddComponent<StartBtn>();
        menu.PathA = Obj("PathA");
        menu.PathB = Obj("PathB", 10);
        menu.Obj = Obj("Obj");
        Wire(menu);
        foreach (var shown in new[] { menu.Level, menu.Level1, menu.group1, menu.group2, menu.group3, menu.group4 }) shown.SetActive(true);
    }

    /// <summary>Level01: the hero with its Trigger, the flower board, three flowers, the camera and the goal.</summary>
    static void Level01()
    {
        var hero = Hero();
        var trigger = hero.gameObject.AddComponent<Trigger>();
        trigger.girl = hero.girl;
        trigger.light = hero.light;
        trigger.gameObject = Obj("LightSource");
        Wire(trigger);
        Wire(Obj("Board").AddComponent<CountFog>());
        for (int i = 0; i < 3; i++)
        {
            var flower = Obj("Flower" + (i + 1), 2 + 3 * i);
            flower.AddComponent<Collider2D>();
            flower.AddComponent<Animator>();
            Wire(flower.AddComponent<Fog>());
        }
        MainCamera(hero);
        Obj("pass", 12).AddComponent<Collider2D>();
    }
}
