/*
 * Handles the player character's triggers in a level: tags and object names pick the girl's "anim"
 * value, gear and wheel animations, cutscene movies, death, or the ending. As in the other trigger
 * handler, Start caches the lookups the handlers rely on, timed steps run as coroutines started by
 * name, and every exit goes through the Loading scene via Loading.loadName.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Trigger4_1 : MonoBehaviour {
    Player player;

    int i;

    public float speed = 0.2f;

    Quaternion quate = Quaternion.identity;
    public Rigidbody2D rb;
    public float spring;

    public Transform start;
    public GameObject gear02;
    Animator anim02;
    public GameObject wheel01;
    Animator aniwheel01;
    public GameObject gear02_2;
    Animator anim02_2;
    public GameObject wheel02;
    Animator aniwheel02;
    public GameObject wheel03;
    Animator aniwheel03;
    public GameObject wheel04;
    Animator aniwheel04;
    public GameObject gear09;
    Animator anim09;

    Animator gear04Ani;
    Animator gear06Ani;
    Animator gear10Ani;
    Animator gear13Ani;

    public GameObject gear05;
    Animator anim05;

    public AudioClip DeathMusic;
    private AudioSource deathmusic;
    public GameObject DeathObject;

    public AudioClip CountMusic;
    private AudioSource countmusic;
    public GameObject CountObject;

    public AudioClip BgmMusic;
    private AudioSource bgmmusic;
    public GameObject BgmObject;


    public GameObject girl;
    public GameObject light;
    Animator animcontroller;
    Animator lightAni;

    void Start()
    {
        Handheld.PlayFullScreenMovie("Level04_1.mp4", Color.black, FullScreenMovieControlMode.Minimal);
        player = FindObjectOfType<Player>();
        deathmusic = DeathObject.GetComponent<AudioSource>();
        countmusic = CountObject.GetComponent<AudioSource>();
        bgmmusic = BgmObject.GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody2D>();
        animcontroller = girl.GetComponent<Animator>();
        lightAni = light.GetComponent<Animator>();
    }

    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D col)
    {

        // Hidden shows no playback controls, unlike the Minimal mode used for the intro movie in
        // Start.
        if (col.gameObject.name == "MovieTrigger")
        {
            Handheld.PlayFullScreenMovie("Level04-2-Description.mp4", Color.black, FullScreenMovieControlMode.Hidden); 
        }

        if (col.gameObject.tag == "Withered")
        {
            animcontroller.SetInteger("anim", 5);
            lightAni.SetInteger("LightSave", 1);
            StartCoroutine("lightsave");
            col.gameObject.SetActive(false);
        }

        // Value 6 is cleared back to 0 by OnTriggerExit2D when the box is left; other triggers
        // here do not reset anim on enter.
        if (col.gameObject.tag == "box")
        {
            animcontroller.SetInteger("anim", 6);
        }

        // gear04 and gear10 both drive gear02, and gear06 and gear13 both drive gear02_2, each
        // with its own trigger name, so the linked gear plays a different animation depending on
        // which gear was touched.
        if (col.gameObject.name == "gear04")
        {
            gear04Ani = col.GetComponent<Animator>();
            gear04Ani.SetTrigger("Push");

            anim02 = gear02.GetComponent<Animator>();
            anim02.SetTrigger("gear04");

            aniwheel01 = wheel01.GetComponent<Animator>();
            aniwheel01.SetTrigger("wheel01");
        }

        if (col.gameObject.name == "gear05_collider")
        {
            anim05 = this.gear05.GetComponent<Animator>();
            anim05.SetTrigger("gear05");
        }

        if (col.gameObject.name == "gear06")
        {
            gear06Ani = col.GetComponent<Animator>();
            gear06Ani.SetTrigger("Push");
            anim02_2 = gear02_2.GetComponent<Animator>();
            anim02_2.SetTrigger("gear02_2");

            aniwheel02 = wheel02.GetComponent<Animator>();
            aniwheel02.SetTrigger("wheel02");
        }

    
        if (col.gameObject.name == "gear10")
        {
            gear10Ani = col.GetComponent<Animator>();
            gear10Ani.SetTrigger("Push");
            anim02 = gear02.GetComponent<Animator>();
            anim02.SetTrigger("gear04_2");

            aniwheel03 = wheel03.GetComponent<Animator>();
            // wheel03 is fired with the same trigger name as wheel01, and wheel04 below with
            // wheel02's, so those Animators must define those trigger names.
            aniwheel03.SetTrigger("wheel01");

            anim09 = gear09.GetComponent<Animator>();
            anim09.SetTrigger("gear09");
        }
        if (col.gameObject.name == "gear13")
        {
            gear13Ani = col.GetComponent<Animator>();
            gear13Ani.SetTrigger("Push");
            anim02_2 = gear02_2.GetComponent<Animator>();
            anim02_2.SetTrigger("gear02_6");

            aniwheel04 = wheel04.GetComponent<Animator>();
            aniwheel04.SetTrigger("wheel02");

            anim09 = gear09.GetComponent<Animator>();
            anim09.SetTrigger("gear09_2");
        }

        // The death coroutine replays this same level, Level04_1, through the Loading scene three
        // seconds later.
        if (col.gameObject.tag == "death"){
            animcontroller.SetInteger("anim", 4);
            lightAni.SetBool("dead", true);
            StartCoroutine("death");
            Debug.Log("Dead");
        }

        if (col.gameObject.name == "pass")
        {
            // The ending movie is started first, then Menu sends the game to the Start scene
            // through Loading.
            Handheld.PlayFullScreenMovie("TheEnd.mp4", Color.black, FullScreenMovieControlMode.Hidden);
            Menu();
        }

    }

    /// <summary>
    /// Only box clears anim on exit, returning the girl from the value-6 pose to 0.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "box")
        {
            animcontroller.SetInteger("anim", 0);
        }
    }

    /// <summary>
    /// Clears the CountFog2 counters only after the five-second wait, just before Player is enabled
    /// again.
    /// </summary>
    public IEnumerator respawndelay()
    {
        player.enabled = false;
        player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        yield return new WaitForSeconds(5);
        player.transform.position = start.position;
        CountFog2.count2 = 0;
        CountFog2.score2 = 0;
        player.enabled = true;
    }

    /// <summary>
    /// One second after a Withered pickup, turns the light effect off and returns the girl to anim
    /// 0.
    /// </summary>
    IEnumerator lightsave()
    {
        yield return new WaitForSeconds(1);
        Debug.Log("EndSave");
        lightAni.SetInteger("LightSave", 0);
        animcontroller.SetInteger("anim", 0);
    }
    public IEnumerator death()
    {
        deathmusic.PlayOneShot(DeathMusic, 0.9F);
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("Loading");
        Loading.loadName = "Level04_1";
    }

    /// <summary>
    /// Menu and renew both set Time.timeScale back to 1; Menu leads to the Start scene and renew
    /// replays Level04_1.
    /// </summary>
    public void Menu()
    {
        SceneManager.LoadScene("Loading");
        Loading.loadName = "Start";
        Time.timeScale = 1;
    }
    public void renew()
    {
        SceneManager.LoadScene("Loading");
        Loading.loadName = "Level04_1";
        Time.timeScale = 1;
    }

}
