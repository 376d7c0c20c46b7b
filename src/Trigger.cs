/*
 * Sits on the character and reacts to the trigger colliders it enters, choosing by name or tag. It
 * opens and closes tutorial images, fires gear and light animations, and runs the death and
 * level-complete sequences. Tutorial steps advance through bool flags, some of them static so
 * Drag1 can flip them, and Update also reads CountFog.count. Start caches the Player, audio
 * sources and animators that the later methods use. Reaching the pass object freezes the player
 * and awards one to three stars from CountFog.score.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class Trigger : MonoBehaviour {
    /// <summary>
    /// Found with FindObjectOfType in Start, and disabled and re-enabled to freeze or move the
    /// character.
    /// </summary>
    Player player; //角色資料
    public GameObject girl; //角色動畫
    public GameObject light; //燈光動畫
    public GameObject passpanel;
    /// <summary>
    /// This public field hides the inherited gameObject property, so gameObject below means the
    /// assigned object, not this one.
    /// </summary>
    public GameObject gameObject;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject PassBG;
    public GameObject PassWord;
    public GameObject PassComplete;
    public GameObject Dark1;
    public GameObject Dark2;
    public GameObject Dark3;
    public GameObject Light1;
    public GameObject Light2;
    public GameObject Light3;
    public Image scoremunber;
    Animator BGAni;
    Animator WordAni;
    Animator ComplAni;
    Animator Dark1Ani;
    Animator Dark2Ani;
    Animator Dark3Ani;
    Animator Light1Ani;
    Animator Light2Ani;
    Animator Light3Ani;
    Animator player6;
    public Transform start;

    public GameObject gear12;
    Animator ani11; //齒輪動畫
    Animator gear07Ani; //齒輪動畫
    Animator gear14Ani; //齒輪動畫
    public GameObject gear13; //齒輪動畫
    public GameObject gear13_2; //齒輪動畫

    Animator ani14_2; //齒輪動畫
    Animator ani14; //齒輪動畫
    public GameObject gear17; //齒輪動畫
    Animator ani17; //齒輪動畫

    public AudioClip DeathMusic; //死亡音樂
    AudioSource deathmusic;
    public GameObject DeathObject;

    public AudioClip CountMusic; //通關音樂
    AudioSource countmusic;
    public GameObject CountObject;

    public AudioClip BgmMusic; //背景音樂
    AudioSource bgmmusic;
    public GameObject BgmObject;

    // 教學tut4
    public static bool t04 = true;

    Animator animcontroller; //動畫控制
    Animator lightAni; //動畫控制

    //教學
    public GameObject teabtn1; //換按鈕
    public GameObject teabtn7; //換按鈕
    Animator btn7_2;
    public GameObject teabtn8; //換按鈕
    public GameObject teabtn9; //換按鈕

    public Image tea01;
    public Image tea02;
    public Image tea03;
    public Image tea04;
    public Image tea05;
    public Image tea06;
    public Image tea07;
    public Image tea08;
    public Image tea09;
    public GameObject tea02obj;
    public GameObject tea03obj;
    public GameObject tea04obj;
    public GameObject tea07obj;
    public GameObject tea08obj; 
    public GameObject tea09obj;
    public GameObject tea10obj; //教學10
    public GameObject tea10ani1; //教學10ani
    public GameObject tea10ani2; //教學10ani
    bool t02;
    bool t03;
    bool t05;
    /// <summary>
    /// Static so Drag1 can open the sixth step; teach06 does nothing until it is true.
    /// </summary>
    public static bool t06;
    public static bool t08;
    bool t09;
    public static bool t10;
    bool t01 = true;
    /// <summary>
    /// Picks which tutorial-10 image Update shows; the two tea10 coroutines flip it.
    /// </summary>
    bool t10_ani = true;

    // Use this for initialization

    void Start()
    {
        //找到角色屬性
        player = FindObjectOfType<Player>();

        //死亡音樂
        deathmusic = DeathObject.GetComponent<AudioSource>();

        //通關音樂
        countmusic = CountObject.GetComponent<AudioSource>();

        //背景音樂
        bgmmusic = BgmObject.GetComponent<AudioSource>();

        animcontroller = girl.GetComponent<Animator>(); //動畫控制
        lightAni = light.GetComponent<Animator>(); //燈光動畫控制

        // Plays the intro movie full screen on black with minimal controls.
        Handheld.PlayFullScreenMovie("Level01_1.mp4", Color.black, FullScreenMovieControlMode.Minimal);  //播放影片

        BGAni = PassBG.GetComponent<Animator>();
        WordAni = PassWord.GetComponent<Animator>();
        ComplAni = PassComplete.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Once the first fog is collected while t09 holds, this closes hint 9 and starts tutorial
        // 10; clearing t09 makes it run once.
        if (t09 && CountFog.count == 1)
        {
            t09 = false;
            tea09.enabled = false; //關閉視角外操作
            t10 = true; //啟用tut10
        }
        if (t10)
        {
            // On each frame that t10 holds, this shows one image and starts a two-second coroutine
            // that flips t10_ani, so the images swap about every two seconds.
            if (t10_ani)
            {
                tea10ani1.SetActive(true);
                tea10ani2.SetActive(false);
                StartCoroutine("tea10ani");
               
            }
            else
            {
                tea10ani1.SetActive(false);
                tea10ani2.SetActive(true);
                StartCoroutine("tea10ani_2");
            }
            
        }
    }

    /// <summary>
    /// Every check is its own if, so a collider whose name and tag both match runs each matching
    /// branch.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        //教學04
        if (col.gameObject.name == "Tea04_Trigger" && t04)
        {
            // Disabling the trigger's collider shows this hint only on the first entry.
            col.gameObject.GetComponent<Collider2D>().enabled = false;
            tea04obj.SetActive(true);
        }

        //教學08
        if (col.gameObject.name == "Tea08_Trigger")
        {
            // These hints close on entering Tea08_Trigger whatever t08 is; the eighth hint opens
            // only when t08 is true.
            tea01.enabled = false; //關閉視角外操作
            tea02.enabled = false; //關閉視角外操作
            tea03.enabled = false; //關閉視角外操作
            tea04.enabled = false; //關閉視角外操作
            tea05.enabled = false; //關閉視角外操作
            tea06.enabled = false; //關閉視角外操作
            tea07.enabled = false; //關閉視角外操作

            if (t08)
            {
                col.gameObject.GetComponent<Collider2D>().enabled = false;
                tea08obj.SetActive(true);
            }
           
        }
        //教學8
        if (col.gameObject.name == "Tea08_After")
        {
            tea08.enabled = false; //關閉視角外操作
            t10 = true; //啟用tut10
        }

         
        //教學09
        if (col.gameObject.name == "Tea09_Trigger")
        {
            if (t09 = true)
            {
                col.gameObject.GetComponent<Collider2D>().enabled = false;
                tea09obj.SetActive(true);
                
            }
        }


        //教學10
        if (col.gameObject.name == "Tea10_Trigger")
        {

            // Starts the image swap and shows tea10obj, then disables the trigger so the hint
            // shows once.
            t10 = true;
            if (true)
            {
                col.gameObject.GetComponent<Collider2D>().enabled = false;
                tea10obj.SetActive(true);
            }
        }

        if (col.gameObject.tag == "pushgear")
        {
            animcontroller.SetInteger("anim", 5);
        }

        if (col.gameObject.tag == "Withered")
        {
            // lightsave puts LightSave and anim back to 0 after one second, and hiding the object
            // stops it firing again.
            animcontroller.SetInteger("anim", 5);
            lightAni.SetInteger("LightSave", 1);
            StartCoroutine("lightsave");
            col.gameObject.SetActive(false);
        }

        if (col.gameObject.name == "gear07")
        {
            // Pushing gear07 plays its Push trigger and sets Trigger11 on gear12's animator;
            // gear14 and gear11_collider below drive other gears the same way.
            gear07Ani = col.GetComponent<Animator>();
            gear07Ani.SetTrigger("Push");

            ani11 = gear12.GetComponent<Animator>();
            ani11.SetTrigger("Trigger11");
        }

        if (col.gameObject.name == "gear14")
        {
            gear14Ani = col.GetComponent<Animator>();
            gear14Ani.SetTrigger("Push");

            ani14 = gear13.GetComponent<Animator>();
            ani14.SetTrigger("Trigger14");

            ani14_2 = gear13_2.GetComponent<Animator>();
            ani14_2.SetTrigger("Trigger14");

        }

        if (col.gameObject.name == "gear11_collider")
        {
            ani17 = gear17.GetComponent<Animator>();
            ani17.SetTrigger("Trigger17");

        }

        if (col.gameObject.tag == "death")
        {
            // death plays its sound now and loads the Loading scene three seconds later, while
            // anim 4 and the light's dead flag play the death animations.
            StartCoroutine("death");
            animcontroller.SetInteger("anim", 4);
            Debug.Log("Dead");
            lightAni.SetBool("dead", true);
        }

        if (col.gameObject.name == "pass")
        {
            // getscore freezes the character and builds the pass panel before the score number
            // image appears.
            getscore();
            Debug.Log("pass");
            scoremunber.enabled = true;
        }

    }
 

   

    IEnumerator respawndelay()
    {
        // Velocity is cleared at once. After five seconds the Player component is turned off while
        // the position jumps to start and both fog counters reset.
        player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        yield return new WaitForSeconds(5f);
        player.enabled = false;
        player.transform.position = start.position;
        CountFog.count = 0;
        CountFog.score = 0;
        player.enabled = true;
    }

    IEnumerator lightsave()
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("EndSave");
        lightAni.SetInteger("LightSave", 0);
        animcontroller.SetInteger("anim", 0);

    }

    public IEnumerator death()
    {

        deathmusic.PlayOneShot(DeathMusic, 0.9F);
        yield return new WaitForSeconds(3f);
        // Sends the game to the Loading scene with loadName set to Level01.
        SceneManager.LoadScene("Loading");
        Loading.loadName = "Level01";
    }
  

    //指定到結束地點,獲得獎杯.
    void getscore()
    {
        countmusic.PlayOneShot(CountMusic, 0.9F);
        bgmmusic.PlayOneShot(BgmMusic, 0.1F);
        // Disabling Player and zeroing velocity keep the character at the goal while the panel
        // plays.
        player.enabled = false;
        player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        animcontroller.enabled = false;
        gameObject.SetActive(false);
        passpanel.SetActive(true);
        BGAni.SetTrigger("Bg");
        StartCoroutine("passani");
        // Exactly 9 gives three stars, 5 to 8 gives two, and anything else gives one; a score of 3
        // shows only star1.
        if (CountFog.score == 9)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
        }
        else if (CountFog.score >= 5)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(false);
        }
        else
        {
            star1.SetActive(true);
            star2.SetActive(false);
            star3.SetActive(false);
        }
    }

    /// <summary>
    /// Fires complete and word at once, then after two seconds the Dark and Light triggers on all
    /// six animators.
    /// </summary>
    public IEnumerator passani()
    {
        Dark1Ani = Dark1.GetComponent<Animator>();
        Dark2Ani = Dark2.GetComponent<Animator>();
        Dark3Ani = Dark3.GetComponent<Animator>();
        Light1Ani = Light1.GetComponent<Animator>();
        Light2Ani = Light2.GetComponent<Animator>();
        Light3Ani = Light3.GetComponent<Animator>();

        ComplAni.SetTrigger("complete");
        WordAni.SetTrigger("word");
        yield return new WaitForSeconds(2f);
        Dark1Ani.SetTrigger("Dark");
        Dark2Ani.SetTrigger("Dark");
        Dark3Ani.SetTrigger("Dark");
        Light1Ani.SetTrigger("Light");
        Light2Ani.SetTrigger("Light");
        Light3Ani.SetTrigger("Light");

    }
    public void nevt01()
    {
        Loading.loadName = "Level02";
        SceneManager.LoadScene("Loading");
    }

    public void tea1() //教學換btm
    {
        teabtn1.SetActive(false);
    }
    public void tea7() //教學換btm
    {
        teabtn7.SetActive(false);
    }
    public void tea8() //教學換btm
    {
        teabtn8.SetActive(false);
        // tea8 and tea9 also set time scale back to 1 so the game runs at normal speed after the
        // hint.
        Time.timeScale = 1;
    }
    public void tea9() //教學換btm
    {
        teabtn9.SetActive(false);
        Time.timeScale = 1;
    }
    //教學1
    public void teach01()
    {
        // The t01, t02 and t03 flags chain the first three steps, so each button works only once
        // and only after the previous step.
        if (t01)
        {
            tea01.enabled = false; //關閉視角外操作
            tea02obj.SetActive(true);
            t01 = false;
            t02 = true;
        }
    }
    //教學2
    public void teach02()
    {
        if (t02)
        {
            tea02.enabled = false; //關閉視角外操作
            tea03obj.SetActive(true);
            t02 = false;
            t03 = true;
        }

    }
    //教學3
    public void teach03()
    {
        // Works only after teach02 has set t03.
        if (t03)
        {
            tea03.enabled = false; //關閉視角外操作
        }

    }

    //教學06
    public void teach06()
    {

        // Works only once Drag1 has set t06 at the end of its drag tutorial.
        if (t06)
        {
            tea06.enabled = false; //關閉視角外操作
            tea07obj.SetActive(true);
        }

    }
    IEnumerator tea10ani()
    {
        // After two seconds, lets Update show the second tutorial-10 image.
        yield return new WaitForSeconds(2f);
        t10_ani = false;

    }
    IEnumerator tea10ani_2()
    {
        yield return new WaitForSeconds(2f);
        t10_ani = true;
    }

}
