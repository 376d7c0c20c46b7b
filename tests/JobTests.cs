/*
 * Each test drives the game's scenes through a simulated host. It puts the engine in a scene,
 * builds or wires the objects it needs, presses buttons, delivers contacts through SendMessage and
 * runs frames. It then checks the active scene, Loading.loadName, animator parameters and the
 * captured console log. Static state such as Loading.loadName, the CountFog counters, the Trigger
 * tutorial flags, Ani.Aninumber, Time.timeScale and held Input keys survives from one test to the
 * next. Tests run one at a time under the assembly setting, and most tests set the statics they
 * read before using them. Engine.Run counts frames at 50 per second, so Run(50) is one second of
 * play.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test for each job the game offers: the title, the loading screen, the cutscenes, the level
/// menu, the hero, each level and the parts they are built of.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void TitleStartPlaysTheIntroThenOpensTheLevelMenu()
    {
        Open("Title");
        // The start button alone does not switch scenes; the one frame that follows is what
        // reaches Loading.
        Object.FindObjectOfType<open>().startbtn();
        Engine.Frame();
        // The title queues cutscene 5 rather than a level; the cutscene table below maps 5 to
        // StartAnimation.mp4 and then to Start.
        Assert.Equal(("Loading", "Ani", 5), (Scene, Loading.loadName, Ani.Aninumber));
        // Each RunTo hop allows up to 20 frames, so a stalled step fails on the scene assert
        // instead of looping forever.
        RunTo("Ani");
        RunTo("Loading");
        Assert.Contains("Movie: StartAnimation.mp4", log.ToString());
        RunTo("Start");
        Assert.NotNull(Object.FindObjectOfType<StartBtn>());
    }

    [Fact]
    public void LoadingShowsProgressThenActivatesTheScene()
    {
        // The target is set before the Loading scene is built, because that scene reads it as the
        // scene to activate.
        Loading.loadName = "Start";
        Engine.Reset("Loading");
        Scenes.Build("Loading");
        var loading = Object.FindObjectOfType<Loading>();
        // Progress climbs by 25 points a frame: the first frame shows "0%" with fill 0, and the
        // fifth shows "100%" with fill 1.
        foreach (var percent in new[] { 0, 25, 50, 75, 100 })
        {
            // This check runs before every frame, including the fifth, so the switch to Start
            // happens during the same frame that shows 100%.
            Assert.Equal("Loading", Scene);
            Engine.Frame();
            Assert.Equal(percent + "%", loading.txtLoad.text);
            Assert.Equal(percent / 100f, loading.LoadingBar.fillAmount);
        }
        Assert.Equal("Start", Scene);
    }

    [Fact]
    public void CutscenesPlayTheirMovieAndLoadTheirLevel()
    {
        // Each entry gives a cutscene number, its movie and the level it leads to. Number 3 plays
        // Level03_1.mp4 but continues to Level03_2, not to a scene of the movie's name.
        foreach (var (number, movie, level) in new[] { (1, "Level01_1", "Level01"), (2, "Level02_1", "Level02"),
            (3, "Level03_1", "Level03_2"), (4, "Level04_1", "Level04_1"), (5, "StartAnimation", "Start") })
        {
            Ani.Aninumber = number;
            Open("Ani");
            RunTo("Loading");
            Assert.Contains("Movie: " + movie + ".mp4", log.ToString());
            RunTo(level);
        }
        // 0 is outside the table. The log is cleared first so the final check sees only this run:
        // ten frames later the scene is still Ani and no movie line appears.
        Ani.Aninumber = 0;
        log.GetStringBuilder().Clear();
        Open("Ani");
        Engine.Run(10);
        Assert.Equal("Ani", Scene);
        Assert.DoesNotContain("Movie", log.ToString());
    }

    [Fact]
    public void LevelMenuPagesPanelsSettingsAndLevelChoices()
    {
        Open("Start");
        var m = Object.FindObjectOfType<StartBtn>();
        var pages = new[] { m.Level1, m.Level2, m.Level3, m.Level4 };
        // Three right presses walk pages 0→1→2→3 and three left presses walk back to 0. After each
        // press exactly one page is active, and it must be the expected index.
        foreach (var (press, page) in new (Action, int)[] { (m.right1, 1), (m.right2, 2), (m.right3, 3), (m.left4, 2), (m.left3, 1), (m.left2, 0) })
        {
            press();
            Assert.Equal(new[] { pages[page] }, pages.Where(p => p.activeSelf));
        }
        // Each picture button opens its panel and hides its level group, and the matching back
        // button reverses both.
        foreach (var (pic, back, panel, group) in new (Action, Action, GameObject, GameObject)[] {
            (m.pic1, m.back1, m.panel_1, m.group1), (m.pic2, m.back2, m.panel_2, m.group2),
            (m.pic3, m.back3, m.panel_3, m.group3), (m.pic4, m.back4, m.panel_4, m.group4) })
        {
            pic();
            Assert.Equal((true, false), (panel.activeSelf, group.activeSelf));
            back();
            Assert.Equal((false, true), (panel.activeSelf, group.activeSelf));
        }
        // One second after the settings press, the level view is hidden, the settings view is
        // shown and m.Obj has slid to an x between 1 and 9.
        m.setting();
        Engine.Run(50);
        Assert.Equal((false, true), (m.Level.activeSelf, m.Setting.activeSelf));
        var towardB = m.Obj.transform.position.x;
        Assert.InRange(towardB, 1f, 9f);
        m.info();
        Assert.Equal((true, false), (m.Info.activeSelf, m.Setting.activeSelf));
        m.infoback();
        Assert.Equal((false, true), (m.Info.activeSelf, m.Setting.activeSelf));
        // A second settings press toggles back, and m.Obj must end at least 0.2 left of where the
        // first slide put it, but still above 0.1.
        m.setting();
        Engine.Run(50);
        Assert.Equal((true, false), (m.Level.activeSelf, m.Setting.activeSelf));
        Assert.InRange(m.Obj.transform.position.x, 0.1f, towardB - 0.2f);
        // The share button only writes the page it would open to the log, which is what the check
        // reads.
        m.FB();
        Assert.Contains("Open URL: http://www.facebook.com/examplegamepage/", log.ToString());

        // cho3_2 and cho4_2 map to null: pressing them loads nothing and the scene stays Start.
        foreach (var (choose, level) in new (Action, string)[] { (m.cho1, "Level01"), (m.cho2_1, "Level02"),
            (m.cho2_2, "Level02_2"), (m.cho3_1, "Level03_2"), (m.cho4_1, "Level04_1"), (m.cho3_2, null), (m.cho4_2, null) })
        {
            // Each choice starts from a fresh Start scene with loadName cleared, so an earlier
            // choice's load can't leak into the scene or the null check.
            Engine.Reset("Start");
            Loading.loadName = null;
            choose();
            Engine.Frame();
            Assert.Equal((level == null ? "Start" : "Loading", level), (Scene, Loading.loadName));
        }
    }

    [Fact]
    public void HeroWalksAndJumpsByKeysAndTouchButtons()
    {
        Level<Trigger4_1>("Level04_1");
        var body = Hero.GetComponent<Rigidbody2D>();
        // Left arrow gives x velocity -5 and girl animation 1. It also turns the hero 180° about
        // y, whose quaternion y component is 1, and shows the grass.
        Input.SetKey(KeyCode.LeftArrow, true);
        Engine.Frame();
        Assert.Equal((-5f, 1), (body.velocity.x, Girl));
        Assert.Equal(1f, Hero.transform.rotation.y, 3);
        Assert.True(Hero.Grass.activeSelf);
        Input.SetKey(KeyCode.LeftArrow, false);
        Input.SetKey(KeyCode.RightArrow, true);
        Engine.Frame();
        Assert.Equal((5f, 0f), (body.velocity.x, Hero.transform.rotation.y));
        Input.SetKey(KeyCode.RightArrow, false);
        // X gives y velocity 8, girl animation 2 and a JumpMusic line in the log.
        Input.SetKey(KeyCode.X, true);
        Engine.Frame();
        Assert.Equal((8f, 2), (body.velocity.y, Girl));
        Assert.Contains("Sound: JumpMusic", log.ToString());
        // With the hero lifted to y 5 and his velocity cleared, holding X for another frame adds
        // no upward speed.
        Hero.transform.position = new Vector3(0, 5, 0);
        Engine.Frame();
        body.velocity = default(Vector2);
        Engine.Frame();
        Assert.Equal(0f, body.velocity.y);
        Input.SetKey(KeyCode.X, false);

        Hero.transform.position = Vector3.zero;
        // The on-screen buttons set the same movement as the keys. A release takes effect at once:
        // girl 0 and grass hidden with no frame run.
        var buttons = Object.FindObjectOfType<movebtn>();
        buttons.LeftArrow();
        Engine.Frame();
        Assert.Equal((-5f, 1), (body.velocity.x, Girl));
        buttons.ReleaseLeftArrow();
        Assert.Equal((0, false), (Girl, Hero.Grass.activeSelf));
        // Right and jump pressed together in one frame give both speeds, (5, 8).
        buttons.RightArrow();
        buttons.Jump();
        Engine.Frame();
        Assert.Equal((5f, 8f), (body.velocity.x, body.velocity.y));
        buttons.ReleaseRightArrow();
        buttons.ReleaseJump();
        Assert.False(Hero.moveright || Hero.jump);

        // Each press/exit pair on the hero must reset the girl's animation to 0, even from the 1
        // set just before.
        foreach (var (press, exit) in new (Action, Action)[] { (Hero.leftPress, Hero.leftExit), (Hero.rightPress, Hero.rightExit), (Hero.jumpPress, Hero.jumpExit) })
        {
            Anim(Hero.girl).SetInteger("anim", 1);
            press();
            exit();
            Assert.Equal(0, Girl);
        }
    }

    [Fact]
    public void GirlAndLightSwapFormsAndGearColliders()
    {
        Level<Trigger4_1>("Level04_1");
        // Each gear parent must have exactly one child; Single throws otherwise.
        Collider2D Gear(GameObject parent) => parent.transform.Cast<Transform>().Single().GetComponent<Collider2D>();
        // The change button swaps to the light form. The girl is hidden with animation 3, the
        // button image shows, and the real gear's collider is turned off while the fake one's is
        // on.
        Hero.changebtnOnClick();
        Engine.Frame();
        Assert.Equal((true, false, 3), (Hero.light.activeSelf, Hero.girl.activeSelf, Girl));
        Assert.True(Hero.changebtnimage.activeSelf);
        Assert.Equal((false, true), (Gear(Hero.gearobj).enabled, Gear(Hero.gearfake).enabled));
        // With the ground check raised to y 5, the light form still jumps at 8.
        Hero.groundCheck.position = new Vector3(0, 5, 0);
        Engine.Frame();
        Input.SetKey(KeyCode.X, true);
        Engine.Frame();
        Assert.Equal(8f, Hero.GetComponent<Rigidbody2D>().velocity.y);
        Input.SetKey(KeyCode.X, false);

        // A second click restores the girl form and switches the two gear colliders back.
        Hero.changebtnOnClick();
        Engine.Frame();
        Assert.Equal((false, true, 0), (Hero.light.activeSelf, Hero.girl.activeSelf, Girl));
        Assert.False(Hero.changebtnimage.activeSelf);
        Assert.Equal((true, false), (Gear(Hero.gearobj).enabled, Gear(Hero.gearfake).enabled));
    }

    [Fact]
    public void PauseFreezesPlayAndLevelButtonsReload()
    {
        Level<Trigger4_1>("Level04_1");
        var hero = Hero;
        // The hero's gameobject is switched on first so the check that pausing hides it means
        // something.
        hero.gameobject.SetActive(true);
        // The push sets girl animation 8. While paused it must not time out, unlike the one-second
        // push tested below.
        Touch(hero, "gear", "pushgear");
        Input.SetKey(KeyCode.RightArrow, true);
        // With right held and time frozen, 100 frames leave x at 0.
        hero.pausebtnOnClick();
        Engine.Run(100);
        Assert.Equal((0f, 0f, 8), (Time.timeScale, hero.transform.position.x, Girl));
        Assert.Equal((true, false), (hero.pauseplane.activeSelf, hero.gameobject.activeSelf));
        // After unpausing, one second at the 5 units/second walking speed moves the hero about 5,
        // so x must pass 4.
        hero.pausebtnOnClick();
        Engine.Run(50);
        Assert.Equal((1f, 0), (Time.timeScale, Girl));
        Assert.Equal((false, true), (hero.pauseplane.activeSelf, hero.gameobject.activeSelf));
        Assert.True(hero.transform.position.x > 4);

        // renew reloads Level01 even from Level04_1, and it zeroes CountFog.count, which is set to
        // 3 here to prove the reset.
        CountFog.count = 3;
        hero.renew();
        Engine.Frame();
        Assert.Equal(("Loading", "Level01", 0), (Scene, Loading.loadName, CountFog.count));
        Loads("Start", hero.tomenu);
    }

    [Fact]
    public void PushingAGearPlaysThePushForOneSecond()
    {
        Level<Trigger4_1>("Level04_1");
        // Touching a pushgear disables that gear's collider, so the push can't retrigger while it
        // plays.
        var gear = Touch(Hero, "gear", "pushgear");
        Assert.Equal((8, false), (Girl, gear.GetComponent<Collider2D>().enabled));
        // 49 frames keep animation 8 and the 50th frame, one second in, returns it to 0.
        Engine.Run(49);
        Assert.Equal(8, Girl);
        Engine.Frame();
        Assert.Equal(0, Girl);
    }

    [Fact]
    public void CamerasFollowTheHeroAtTheirRates()
    {
        Engine.Reset("Level01");
        // The hero starts at (1, 1). The cameras start at x 2, 3, 4 and 5, all at y 3, and one
        // frame runs before the hero moves.
        var hero = Scenes.Obj("Player", 1, 1);
        GameObject Follower<T>(float x) where T : MonoBehaviour
        {
            var camera = Scenes.Obj(typeof(T).Name, x, 3);
            typeof(T).GetField("player").SetValue(camera.AddComponent<T>(), hero);
            return camera;
        }
        var cameras = new[] { Follower<CompleteCameraController>(2), Follower<BgCamera>(3), Follower<BgCamera02>(4), Follower<InfrontCamera>(5) };
        Engine.Frame();
        hero.transform.position = new Vector3(51, 1, 0);
        Engine.Frame();
        // After a 50-unit move, the main camera keeps its offset of 1 (51+1=52). The others land
        // at 3+0.1×50=8, 4+0.2×50=14 and 5+1.1×50=60. All of them keep y at 3.
        Assert.Equal(new[] { 52f, 8f, 14f, 60f }, cameras.Select(c => (float)Math.Round(c.transform.position.x, 3)));
        Assert.Equal(new[] { 3f, 3f, 3f, 3f }, cameras.Select(c => (float)Math.Round(c.transform.position.y, 3)));
    }

    [Fact]
    public void FlowersCountOnceOnTheLevel01Board()
    {
        Open("Level01");
        var board = Object.FindObjectOfType<CountFog>();
        var flowers = new[] { "Flower1", "Flower2", "Flower3" }.Select(GameObject.Find).ToArray();
        // A toucher of any other name neither counts nor disables the flower.
        Touch(flowers[2], "Stranger", message: "OnTriggerStay2D");
        Assert.Equal((0, true), (CountFog.count, flowers[2].GetComponent<Collider2D>().enabled));
        // Player, Girl and Light each count a flower and disable its collider. Only Girl and Light
        // set the flower's "change" bool.
        foreach (var (flower, toucher) in flowers.Zip(new[] { "Player", "Girl", "Light" }))
        {
            Touch(flower, toucher, message: "OnTriggerStay2D");
            Assert.False(flower.GetComponent<Collider2D>().enabled);
            Assert.Equal(toucher != "Player", Anim(flower).GetBool("change"));
        }
        Engine.Frame();
        // After the frame, count and score are both 3, the digit image is number[3], and the log
        // holds three Eat sounds (split pieces minus one).
        Assert.Equal((3, 3), (CountFog.count, CountFog.score));
        Assert.Same(board.number[3], board.image.sprite);
        Assert.Equal(3, log.ToString().Split("Sound: Eat").Length - 1);
        board.renew();
        Engine.Frame();
        Assert.Equal(("Loading", "Level01", 0, 0), (Scene, Loading.loadName, CountFog.count, CountFog.score));
        Loads("Level02", board.next);
    }

    [Fact]
    public void FirefliesCarryIntoTheTensAndEachLevelStartsAtZero()
    {
        foreach (var (suffix, level, next) in new[] { ("2", "Level02", "Level02_2"), ("2_2", "Level02_2", "Level03_2"), ("3_2", "Level03_2", "Start") })
        {
            // Board returns dynamic, so number, image, renew and the other members below are found
            // by name on whichever CountFog type the suffix picks.
            var board = Board(suffix, level);
            // A leftover tens value of 1 must be cleared by the board's first frame, so every
            // level starts at zero.
            Static(suffix, "countten", 1);
            Engine.Frame();
            Assert.Equal(0, Static(suffix, "countten"));
            // Count 9 plus one firefly carries: units go to 0 and tens to 1, and the two images
            // show number[0] and number2[1].
            Static(suffix, "count", 9);
            Touch(Firefly(suffix), "Player", message: "OnTriggerStay2D");
            Engine.Frame();
            Assert.Equal((0, 1), (Static(suffix, "count"), Static(suffix, "countten")));
            Assert.Same(board.number[0], board.image.sprite);
            Assert.Same(board.number2[1], board.image2.sprite);

            // renew reloads the same level. The rebuilt board then shows 0 in both counters and in
            // the tens image.
            board.renew();
            Engine.Frame();
            Assert.Equal(("Loading", level), (Scene, Loading.loadName));
            board = Board(suffix, level);
            Engine.Frame();
            Assert.Equal((0, 0), (Static(suffix, "count"), Static(suffix, "countten")));
            Assert.Same(board.number2[0], board.image2.sprite);
            board.next();
            Assert.Equal(next, Loading.loadName);
            // The Level02 board is not checked for a Menu button; the other two must load Start
            // through it.
            if (suffix == "2") continue;
            Loading.loadName = null;
            board.Menu();
            Engine.Frame();
            Assert.Equal(("Loading", "Start"), (Scene, Loading.loadName));
        }
    }

    [Fact]
    public void Level01GearsWitheredPassAndDeath()
    {
        Open("Level01");
        var t = Hero.GetComponent<Trigger>();
        // Pushing gear07 drives gear12's Trigger11. gear14 drives both gear13 and gear13_2 with
        // Trigger14. gear11_collider drives gear17's Trigger17.
        Assert.True(Anim(Touch(t, "gear07")).GetBool("Push") && Anim(t.gear12).GetBool("Trigger11"));
        Assert.True(Anim(Touch(t, "gear14")).GetBool("Push") && Anim(t.gear13).GetBool("Trigger14") && Anim(t.gear13_2).GetBool("Trigger14"));
        Touch(t, "gear11_collider");
        Assert.True(Anim(t.gear17).GetBool("Trigger17"));
        // A withered flower sets girl 5 and LightSave 1 and hides the flower. One second later
        // both animations are back to 0.
        var withered = Touch(t, "flower", "Withered");
        Assert.Equal((5, 1, false), (Girl, Anim(t.light).GetInteger("LightSave"), withered.activeSelf));
        Engine.Run(50);
        Assert.Equal((0, 0), (Girl, Anim(t.light).GetInteger("LightSave")));

        // The script's object is switched on again, because the pass check expects it to be hidden
        // afterwards.
        t.gameObject.SetActive(true);
        // Score 9 shows all three stars on the pass panel. The pass also stops the hero, disables
        // Player and shows the score digit.
        CountFog.score = 9;
        Hero.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        Touch(t, "pass");
        Assert.Equal((3, true, false, false), (Shown(t.star1, t.star2, t.star3), t.passpanel.activeSelf, t.gameObject.activeSelf, Hero.enabled));
        Assert.Equal((default(Vector2), true), (Hero.GetComponent<Rigidbody2D>().velocity, t.scoremunber.enabled));
        Assert.True(Anim(t.PassComplete).GetBool("complete") && Anim(t.PassWord).GetBool("word") && !Anim(t.Dark1).GetBool("Dark"));
        // The Dark and Light bools are not set at the pass itself; they are set within the
        // following two seconds.
        Engine.Run(100);
        Assert.True(Anim(t.Dark1).GetBool("Dark") && Anim(t.Dark3).GetBool("Dark") && Anim(t.Light1).GetBool("Light") && Anim(t.Light3).GetBool("Light"));

        var girl = Anim(Hero.girl);
        // Level01 stays for 149 frames after the pit and reloads on the 150th. The girl's animator
        // is captured beforehand so animation 4 and the light's "dead" can be read after.
        DiesAndReloads(t, "Level01", 3);
        Assert.Equal((4, true), (girl.GetInteger("anim"), Anim(t.light).GetBool("dead")));
        Assert.Contains("Sound: DeathMusic", log.ToString());
        Loads("Level02", t.nevt01);
    }

    [Fact]
    public void TutorialStepsOpenAndCloseTheirPanels()
    {
        // These static tutorial flags persist between tests, so each is set before the level
        // opens.
        Trigger.t04 = true;
        Trigger.t06 = Trigger.t08 = Trigger.t10 = false;
        Open("Level01");
        var t = Hero.GetComponent<Trigger>();
        // teach03 on its own enables its image. Run in order, teach01, teach02 and teach03 disable
        // all three images and leave tea02obj and tea03obj shown.
        t.teach03();
        Assert.True(t.tea03.enabled);
        t.teach01();
        t.teach02();
        t.teach03();
        Assert.Equal((false, false, false, true, true), (t.tea01.enabled, t.tea02.enabled, t.tea03.enabled, t.tea02obj.activeSelf, t.tea03obj.activeSelf));
        // teach06 depends on Trigger.t06: while it is false teach06 enables tea06, and once it is
        // true teach06 disables tea06 and shows tea07obj.
        t.teach06();
        Assert.True(t.tea06.enabled);
        Trigger.t06 = true;
        t.teach06();
        Assert.Equal((false, true), (t.tea06.enabled, t.tea07obj.activeSelf));
        foreach (var button in new[] { t.teabtn1, t.teabtn7, t.teabtn8, t.teabtn9 }) button.SetActive(true);
        t.tea1();
        t.tea7();
        // tea8 and tea9 each restore time to 1 from 0, and the four tutorial buttons are all
        // hidden afterwards.
        Time.timeScale = 0;
        t.tea8();
        Assert.Equal(1f, Time.timeScale);
        Time.timeScale = 0;
        t.tea9();
        Assert.Equal((1f, 0), (Time.timeScale, Shown(t.teabtn1, t.teabtn7, t.teabtn8, t.teabtn9)));

        Assert.False(Touch(t, "Tea04_Trigger").GetComponent<Collider2D>().enabled);
        Assert.True(t.tea04obj.activeSelf);
        // tea07 reacts to a Light contact: it hides its image and sets Trigger.t08.
        var tea07 = Scenes.Wire(Scenes.Obj("tea07").AddComponent<tea07>());
        Touch(tea07.gameObject, "Light");
        Assert.Equal((false, true), (tea07.tea07img.enabled, Trigger.t08));
        Touch(t, "Tea08_Trigger");
        Assert.Equal((true, false, false), (t.tea08obj.activeSelf, t.tea01.enabled, t.tea07.enabled));
        Touch(t, "Tea08_After");
        Assert.Equal((false, true), (t.tea08.enabled, Trigger.t10));
        Touch(t, "Tea09_Trigger");
        Touch(t, "Tea10_Trigger");
        Assert.Equal((true, true), (t.tea09obj.activeSelf, t.tea10obj.activeSelf));
        Engine.Frame();
        Assert.Equal((true, false), (t.tea10ani1.activeSelf, t.tea10ani2.activeSelf));
        // tea10ani1 shows on the first frame and tea10ani2 replaces it 101 frames later, a little
        // over two seconds.
        Engine.Run(101);
        Assert.Equal((false, true), (t.tea10ani1.activeSelf, t.tea10ani2.activeSelf));
        var tea10 = Scenes.Wire(Scenes.Obj("tea10").AddComponent<tea10>());
        tea10.tea10obj.SetActive(true);
        // A Girl contact on tea10 stops both animations, hides the panel and clears Trigger.t10.
        Touch(tea10.gameObject, "Girl");
        Assert.Equal((false, false, false, false), (tea10.tea10ani1.enabled, tea10.tea10ani2.enabled, tea10.tea10obj.activeSelf, Trigger.t10));

        // Teaching advances one panel per call: tea01 to tea02, tea02 to tea03, then tea03 closes.
        var teaching = Scenes.Wire(Scenes.Obj("Teaching").AddComponent<Teaching>());
        teaching.tea01.SetActive(true);
        teaching.teach01();
        Assert.Equal((false, true), (teaching.tea01.activeSelf, teaching.tea02.activeSelf));
        teaching.teach02();
        Assert.Equal((false, true), (teaching.tea02.activeSelf, teaching.tea03.activeSelf));
        teaching.teach03();
        Assert.False(teaching.tea03.activeSelf);

        // t06 starts false so the second tutorial drag can be seen setting it.
        Trigger.t06 = false;
        // One second after the first tutorial gear is dragged, tea04 is off, the gear is hidden
        // and tea05obj and gear01_2 show.
        var first = GearDrag<Drag1>("tea01gear01_1");
        first.tea01gear01.SetActive(true);
        Engine.Run(50);
        Assert.Equal((false, false, true, true), (first.tea04.enabled, first.tea01gear01.activeSelf, first.tea05obj.activeSelf, first.gear01_2.activeSelf));
        var second = GearDrag<Drag1>("tea01gear01_2");
        Engine.Run(50);
        // The second drag hides the tea05_2 hint and tea05, sets t06 and shows tea06obj and the
        // change button.
        Assert.Equal((false, false, true, true, true), (second.tea05_2obj.GetComponent<Renderer>().enabled, second.tea05.enabled, Trigger.t06, second.tea06obj.activeSelf, second.changebtn.activeSelf));

        var hint = Scenes.Wire(Scenes.Obj("tea05_2").AddComponent<tea05_2>());
        // A collision with gear01clone hides the same hint as the second drag.
        hint.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Scenes.Obj("gear01clone")));
        Assert.Equal((false, false), (hint.tea05_2obj.GetComponent<Renderer>().enabled, hint.tea05.enabled));
    }

    [Fact]
    public void Level02GearsWitheredPassAndDeath()
    {
        var t = Level<Trigger2>("Level02");
        Assert.True(Anim(Touch(t, "gear03")).GetBool("Push") && Anim(t.gear02).GetBool("Trigger02") && Anim(t.gear02_2).GetBool("Trigger02"));
        // gear02_2 tilted 40° must be upright again after one frame.
        t.gear02_2.transform.rotation = Quaternion.Euler(0, 0, 40);
        Engine.Frame();
        Assert.Equal(Quaternion.identity, t.gear02_2.transform.rotation);
        Touch(t, "gear05_collider");
        Assert.True(Anim(t.gear05).GetBool("Trigger05"));
        Assert.False(Touch(t, "flower", "Withered").activeSelf);
        Assert.Equal((5, 1), (Girl, Anim(t.light).GetInteger("LightSave")));
        // score2 of 10 gives three stars and both score digits. This level reloads one second
        // after the pit, the 50th frame.
        CountFog2.score2 = 10;
        Touch(t, "pass");
        Assert.Equal((3, true, true, true), (Shown(t.star1, t.star2, t.star3), t.passpanel.activeSelf, t.scoremunber.enabled, t.scoremunber2.enabled));
        DiesAndReloads(t, "Level02", 1);
        Loads("Level02", t.renew);
    }

    [Fact]
    public void Level02_2GearsPassAndDeath()
    {
        var t = Level<Trigger2_2>("Level02_2");
        Touch(t, "gear03");
        Assert.True(Anim(t.gear02).GetBool("gear02") && Anim(t.gear02_2).GetBool("gear02"));
        Engine.Frame();
        // One frame after gear03, gear02_2's quaternion z is sin 7.5°. That is a 15° turn about z,
        // since z equals sin(angle/2).
        Assert.Equal(Math.Sin(7.5 * Math.PI / 180), t.gear02_2.transform.rotation.z, 4);
        Touch(t, "gear04_collider");
        // gear04 starts one second after its collider is touched: false after 49 frames, true on
        // the 50th.
        Engine.Run(49);
        Assert.False(Anim(t.gear04).GetBool("Trigger04"));
        Engine.Frame();
        Assert.True(Anim(t.gear04).GetBool("Trigger04"));
        Touch(t, "gear05_collider");
        Assert.True(Anim(t.gear05).GetBool("Trigger05"));
        Assert.False(Touch(t, "flower", "Withered").activeSelf);
        CountFog2_2.score2_2 = 8;
        Touch(t, "pass");
        Assert.Equal((3, true, true), (Shown(t.star1, t.star2, t.star3), t.passpanel.activeSelf, t.scoremunber.enabled));
        // Dying clears both Level02_2 counters; count is set to 8 here so the reset shows.
        CountFog2_2.count2_2 = 8;
        DiesAndReloads(t, "Level02_2", 3);
        Assert.Equal((0, 0), (CountFog2_2.count2_2, CountFog2_2.score2_2));
        Loads("Level02_2", t.renew);
        Loads("Level03_2", t.next03_2);
    }

    [Fact]
    public void Level03_2SpringsGearsBoxPassAndDeath()
    {
        var t = Level<Trigger3_2>("Level03_2");
        // With spring 100, each spring collider sets the y velocity to 2 from rest. The velocity
        // is cleared before each touch so every spring is measured alone.
        t.spring = 100;
        var body = Hero.GetComponent<Rigidbody2D>();
        foreach (var spring in new[] { "gear02_collider", "gear03_collider", "gear03clone_collider" })
        {
            body.velocity = default(Vector2);
            Touch(t, spring);
            Assert.Equal(2f, body.velocity.y, 4);
        }
        Assert.True(Anim(Touch(t, "gear06")).GetBool("Push") && Anim(t.gear05).GetBool("Trigger05"));
        Assert.True(Anim(Touch(t, "gear13_collider")).GetBool("Push") && Anim(t.gear15).GetBool("Trigger15"));
        Assert.True(Anim(Touch(t, "gear17_collider")).GetBool("Push") && Anim(t.gear18).GetBool("Trigger18"));
        Touch(t, "crate", "box");
        Assert.Equal(6, Girl);
        Touch(t, "gear", "pushgear");
        Assert.Equal(8, Girl);
        Assert.False(Touch(t, "flower", "Withered").activeSelf);
        Assert.Equal((1, 5), (Anim(t.light).GetInteger("LightSave"), Girl));
        CountFog3_2.score3_2 = 5;
        // respawndelay runs for just over five seconds (251 frames). It then zeroes score3_2 and
        // re-enables the hero.
        t.StartCoroutine("respawndelay");
        Engine.Run(251);
        Assert.Equal((0, true), (CountFog3_2.score3_2, Hero.enabled));

        // With these scores the pass shows three stars and both digits. CountFog2.score2 is set to
        // 0 so only the values given here count.
        CountFog3_2.score3_2 = 10;
        CountFog2_2.score2_2 = 8;
        CountFog2.score2 = 0;
        Touch(t, "pass");
        Assert.Equal((3, true, true, true), (Shown(t.star1, t.star2, t.star3), t.passpanel.activeSelf, t.scoremunber.enabled, t.scoremunber2.enabled));
        DiesAndReloads(t, "Level03_2", 3);
        Loads("Level03_2", t.renew);
        Loads("Level04_1", t.next);
    }

    [Fact]
    public void Level04_1GearsBoxDeathAndTheEnd()
    {
        var t = Level<Trigger4_1>("Level04_1");
        // The movie trigger only plays the description movie, which the log records.
        Touch(t, "MovieTrigger");
        Assert.Contains("Movie: Level04-2-Description.mp4", log.ToString());
        // Each pushed gear drives a list of animator bools. gear10 and gear13 reuse gear02,
        // gear02_2 and gear09 with other bool names.
        foreach (var (gear, driven) in new[] {
            ("gear04", new[] { (t.gear02, "gear04"), (t.wheel01, "wheel01") }),
            ("gear06", new[] { (t.gear02_2, "gear02_2"), (t.wheel02, "wheel02") }),
            ("gear10", new[] { (t.gear02, "gear04_2"), (t.wheel03, "wheel01"), (t.gear09, "gear09") }),
            ("gear13", new[] { (t.gear02_2, "gear02_6"), (t.wheel04, "wheel02"), (t.gear09, "gear09_2") }) })
        {
            Assert.True(Anim(Touch(t, gear)).GetBool("Push"));
            Assert.All(driven, d => Assert.True(Anim(d.Item1).GetBool(d.Item2)));
        }
        Touch(t, "gear05_collider");
        Assert.True(Anim(t.gear05).GetBool("gear05"));
        var box = Touch(t, "crate", "box");
        Assert.Equal(6, Girl);
        // Leaving a box ends the girl's box animation, 6, and returns her to 0.
        Hero.gameObject.SendMessage("OnTriggerExit2D", box.GetComponent<Collider2D>());
        Assert.Equal(0, Girl);
        DiesAndReloads(t, "Level04_1", 3);
        Loads("Level04_1", t.renew);
        // The pass plays TheEnd.mp4 and sets Start as the load target in the same call, with no
        // frame run.
        Touch(t, "pass");
        Assert.Contains("Movie: TheEnd.mp4", log.ToString());
        Assert.Equal("Start", Loading.loadName);
        Loads("Start", t.Menu);
    }

    [Fact]
    public void DraggingAGearShowsItsMirroredClone()
    {
        // Drag and Drag1 must behave alike, so both are driven through GearDrag and read by
        // reflection.
        foreach (var start in new Func<MonoBehaviour>[] { () => GearDrag<Drag>("gear02"), () => GearDrag<Drag1>("gear02") })
        {
            var drag = start();
            var clone = (GameObject)drag.GetType().GetField("gear02clone").GetValue(drag);
            var girl = Anim((GameObject)drag.GetType().GetField("Girl").GetValue(drag));
            // With the pointer moved from x 2 to x 3, the clone is active at (1, 1, 3) and the
            // girl plays animation 7.
            Assert.Equal((true, 1f, 1f, 3f), (clone.activeSelf, clone.transform.position.x, clone.transform.position.y, clone.transform.position.z));
            Assert.Equal(7, girl.GetInteger("anim"));
            // After release, animation 7 lasts one more frame and drops to 0 on the second.
            Input.SetMouseButton(0, false);
            Engine.Frame();
            Assert.Equal(7, girl.GetInteger("anim"));
            Engine.Frame();
            Assert.Equal(0, girl.GetInteger("anim"));
        }
    }

    /// <summary>A layer-8 gear at (2, 1) carrying the drag script T, held and dragged once to (3, 1).</summary>
    static T GearDrag<T>(string name) where T : MonoBehaviour
    {
        Engine.Reset("Level01");
        // The camera carries the MainCamera tag, which lets the drag script find the main camera.
        var camera = Scenes.Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var gear = Thing(name);
        gear.transform.position = new Vector3(2, 1, 0);
        gear.layer = 8;
        var drag = gear.AddComponent<T>();
        // The drag script's gear02 field points at its own object, and layer 8 marks it as a
        // draggable gear.
        typeof(T).GetField("gear02").SetValue(drag, gear);
        Scenes.Wire(drag);
        Engine.Frame();
        // The press lands on the gear at (2, 1). One drag message at (3, 1) follows, with no frame
        // after it, so the caller sees the drag's immediate result.
        Input.mousePosition = new Vector3(2, 1, 0);
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Input.mousePosition = new Vector3(3, 1, 0);
        gear.SendMessage("OnMouseDrag", null);
        return drag;
    }

    [Fact]
    public void MovingPlatformCarriesThePlayerAndLetsHimGo()
    {
        Engine.Reset("Level04_1");
        var platform = Scenes.Obj("Platform").AddComponent<MovingPlatform>();
        var world = Scenes.Obj("World");
        var rider = Scenes.Obj("Player", 1, 1, world);
        rider.tag = "Player";
        rider.AddComponent<TransformState>();
        var crate = Scenes.Obj("crate", 2, 1, world);
        // Only the object tagged Player is parented to the platform; the crate stays under World.
        foreach (var thing in new[] { rider, crate }) platform.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(thing));
        Assert.Equal((platform.transform, world.transform), (rider.transform.parent, crate.transform.parent));
        platform.transform.position = new Vector3(5, 0, 0);
        // The rider keeps its local offset, so moving the platform to (5, 0) puts him at (6, 1).
        Assert.Equal((6f, 1f), (rider.transform.position.x, rider.transform.position.y));
        // Leaving returns him to World and keeps his world x of 6.
        platform.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(rider));
        Assert.Same(world.transform, rider.transform.parent);
        Assert.Equal(6f, rider.transform.position.x);
    }

    [Fact]
    public void BoxesStopInTheBlackFogUntilThreeSecondsAfterLeaving()
    {
        Engine.Reset("Level03_2");
        var fog = Scenes.Obj("BlackFog").AddComponent<BlackFog>();
        Touch(fog.gameObject, "barrel", message: "OnTriggerStay2D");
        var box = Touch(fog.gameObject, "crate", "box", "OnTriggerStay2D");
        // A barrel writes no "barrel" line to the log, while a box in the fog gets "stop".
        Assert.Equal((true, false), (Anim(box).GetBool("stop"), log.ToString().Contains("barrel\n")));
        fog.gameObject.SendMessage("OnTriggerExit2D", box.GetComponent<Collider2D>());
        // After the box leaves, "stop" holds for 149 frames and clears on the 150th, three
        // seconds.
        Engine.Run(149);
        Assert.True(Anim(box).GetBool("stop"));
        Engine.Frame();
        Assert.False(Anim(box).GetBool("stop"));
    }

    [Fact]
    public void Gear05StaysUprightInGround22AndGear14BlowsTheFog()
    {
        Engine.Reset("Level04_1");
        var gear = Scenes.Obj("gear05").AddComponent<gear05>();
        Engine.Frame();
        // In contact with ground22, gear05 is forced upright every frame.
        Touch(gear.gameObject, "ground22");
        gear.transform.rotation = Quaternion.Euler(0, 0, 30);
        Engine.Frame();
        Assert.Equal(Quaternion.identity, gear.transform.rotation);
        // The exit is sent from a fresh object that is also named ground22. After it, a 30° tilt
        // stays.
        gear.gameObject.SendMessage("OnTriggerExit2D", Thing("ground22").GetComponent<Collider2D>());
        gear.transform.rotation = Quaternion.Euler(0, 0, 30);
        Engine.Frame();
        Assert.NotEqual(Quaternion.identity, gear.transform.rotation);

        var boom = Scenes.Wire(Thing("gear14").AddComponent<Boom_4_1_gear14>());
        boom.fog.SetActive(true);
        // Only gear01 clears the fog and sets the "destory" bool; gear02 leaves the fog active.
        Touch(boom.gameObject, "gear02");
        Assert.True(boom.fog.activeSelf);
        Touch(boom.gameObject, "gear01");
        Assert.Equal((false, true), (boom.fog.activeSelf, Anim(boom.gameObject).GetBool("destory")));
    }

    [Fact]
    public void InvisibleTurnsOffOutOfSightAndOnInSight()
    {
        Engine.Reset("Level01");
        var script = Scenes.Obj("Tree").AddComponent<Invisible>();
        // The script turns itself off when out of sight and back on when seen again.
        script.gameObject.SendMessage("OnBecameInvisible", null);
        Assert.False(script.enabled);
        script.gameObject.SendMessage("OnBecameVisible", null);
        Assert.True(script.enabled);
    }
}
