/*
 * Drives the player character's reactions in a level: each trigger it enters is matched by tag or
 * by object name to set the girl's "anim" integer, push it upward, fire gear animations, start
 * death, or finish the level. Start must run first, since it caches the audio sources, Rigidbody2D
 * and Animators the handlers use. Timed steps run as coroutines started by name. Finishing calls
 * getscore, which freezes the player, shows the pass panel and awards stars from the static
 * CountFog3_2.score3_2, while renew and next leave through the Loading scene by setting
 * Loading.loadName.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Trigger3_2 : MonoBehaviour
{
    /// <summary>
    /// Found once in Start with FindObjectOfType, so the scene is expected to hold one Player;
    /// getscore and respawndelay freeze it through this reference.
    /// </summary>
    Player player;

    public GameObject passpanel;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject playpanel;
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
    public Image scoremunber2;

    Animator BGAni;
    Animator WordAni;
    Animator ComplAni;
    Animator Dark1Ani;
    Animator Dark2Ani;
    Animator Dark3Ani;
    Animator Light1Ani;
    Animator Light2Ani;
    Animator Light3Ani;

    int i;

    public float speed = 0.2f;

    Quaternion quate = Quaternion.identity;
    /// <summary>
    /// Public, but Start overwrites it with this object's own Rigidbody2D.
    /// </summary>
    public Rigidbody2D rb;
    public float spring;

    public Transform start;
    public GameObject gear05;
    Animator anim05;
    public GameObject gear15;
    Animator anim15;
    public GameObject gear18;
    Animator anim18;

    Animator gear06Ani;
    Animator gear13Ani;
    Animator gear17Ani;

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
        // Every lookup below assumes the assigned object carries that component.
        Handheld.PlayFullScreenMovie("Level03_1.mp4", Color.black, FullScreenMovieControlMode.Minimal);
        player = FindObjectOfType<Player>();
        deathmusic = DeathObject.GetComponent<AudioSource>();
        countmusic = CountObject.GetComponent<AudioSource>();
        bgmmusic = BgmObject.GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody2D>();
        animcontroller = girl.GetComponent<Animator>();
        lightAni = light.GetComponent<Animator>();
        BGAni = PassBG.GetComponent<Animator>();
        WordAni = PassWord.GetComponent<Animator>();
        ComplAni = PassComplete.GetComponent<Animator>();
    }

    void Update()
    {
    }

    /// <summary>
    /// Each test below is a separate if, not an else-if, so one collider can match both a tag test
    /// and a name test and run both branches in this order.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "pushgear")
        {
            // Value 8 is the push pose; the pushgear coroutine returns it to 0 after one second.
            animcontroller.SetInteger("anim", 8);
            StartCoroutine("pushgear");
        }

        if (col.gameObject.tag == "Withered")
        {
            Debug.Log("wiithered");
            // Value 5 with LightSave 1 plays the save effect, which lightsave clears a second
            // later; deactivating the collider's object keeps it from triggering again.
            animcontroller.SetInteger("anim", 5);
            lightAni.SetInteger("LightSave", 1);
            StartCoroutine("lightsave");
            col.gameObject.SetActive(false);
        }

        if (col.gameObject.tag == "box")
        {
            // Value 6 stays until another trigger changes it; this class does not clear it on
            // exit.
            animcontroller.SetInteger("anim", 6);
        }

        // Any tag but "box", "pushgear" and "Withered" resets the animation to 0; pushgear and
        // Withered reset it themselves one second later.
        if (col.gameObject.tag != "box" && col.gameObject.tag != "pushgear" && col.gameObject.tag != "Withered")
        {
            animcontroller.SetInteger("anim", 0);
        }

        if (col.gameObject.name == "gear02_collider")
        {
            // Pushes along this object's local up axis, scaled by spring; the same push is
            // repeated for both gear03 colliders.
            rb.AddForce(transform.up * spring);
            Debug.Log("gear02_collider");
        }
        if (col.gameObject.name == "gear03_collider")
        {
            rb.AddForce(transform.up * spring);
            Debug.Log("gear03_collider");
        }
        if (col.gameObject.name == "gear03clone_collider")
        {
            rb.AddForce(transform.up * spring);
            Debug.Log("gear03clone_collider");
        }
        if (col.gameObject.name == "gear06")
        {
            // The touched gear plays its own Push animation and drives a linked gear elsewhere:
            // gear06 moves gear05, gear13 moves gear15 and gear17 moves gear18.
            gear06Ani = col.GetComponent<Animator>();
            gear06Ani.SetTrigger("Push");

            anim05 = this.gear05.GetComponent<Animator>();
            anim05.SetTrigger("Trigger05");
        }
        if (col.gameObject.name == "gear13_collider")
        {
            gear13Ani = col.GetComponent<Animator>();
            gear13Ani.SetTrigger("Push");

            anim15 = gear15.GetComponent<Animator>();
            anim15.SetTrigger("Trigger15");
        }
        if (col.gameObject.name == "gear17_collider")
        {
            gear17Ani = col.GetComponent<Animator>();
            gear17Ani.SetTrigger("Push");

            anim18 = gear18.GetComponent<Animator>();
            anim18.SetTrigger("Trigger18");
        }

        if (col.gameObject.tag == "death"){
            // Value 4 is the death pose; the death coroutine reloads Level03_2 through the Loading
            // scene three seconds later.
            animcontroller.SetInteger("anim", 4);
            lightAni.SetBool("dead", true);
            StartCoroutine("death");
            Debug.Log("Dead");
        }

        if (col.gameObject.name == "pass")
        {
            getscore();
            Debug.Log("pass");
            scoremunber.enabled = true;
            scoremunber2.enabled = true;
        }
    }

    public IEnumerator respawndelay()
    {
        player.enabled = false;
        player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        yield return new WaitForSeconds(5);
        player.transform.position = start.position;
        CountFog3_2.count3_2 = 0;
        CountFog3_2.score3_2 = 0;
        player.enabled = true;
    }

    IEnumerator lightsave()
    {
        yield return new WaitForSeconds(1);
        Debug.Log("EndSave");
        lightAni.SetInteger("LightSave", 0);
        animcontroller.SetInteger("anim", 0);
    }
    /// <summary>
    /// loadName is set after LoadScene is called; this still takes effect because
    /// SceneManager.LoadScene finishes the switch on the next frame, after this line has run.
    /// </summary>
    public IEnumerator death()
    {
        deathmusic.PlayOneShot(DeathMusic, 0.9F);
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("Loading");
        Loading.loadName = "Level03_2";
    }

    /// <summary>
    /// Disabling the girl's Animator stops her animation where it is while the pass panel plays.
    /// </summary>
    void getscore()
    {
        countmusic.PlayOneShot(CountMusic, 0.9F);
        bgmmusic.PlayOneShot(BgmMusic, 0.1F);
        player.enabled = false;
        player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        animcontroller.enabled = false;
        passpanel.SetActive(true);
        BGAni.SetTrigger("Bg");
        StartCoroutine("passani");

        // Three stars need CountFog3_2.score3_2 to be exactly 10; a value above 10 falls through
        // to the two-star test.
        if (CountFog3_2.score3_2 == 10)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
        }
        else if (CountFog3_2.score3_2 >= 4)
        {
            // A score of 7 reaches this branch and shows two stars.
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(false);
        }
        else
        {
            // Any score below 4, including 0, still shows one star, so star1 is active in every
            // branch.
            star1.SetActive(true);
            star2.SetActive(false);
            star3.SetActive(false);
        }
    }
    /// <summary>
    /// Looks up the six star-slot Animators each time it runs, plays the complete and word
    /// animations at once, and fires Dark and Light on all three slots after a two-second gap.
    /// </summary>
    IEnumerator passani()
    {
        Dark1Ani = Dark1.GetComponent<Animator>();
        Dark2Ani = Dark2.GetComponent<Animator>();
        Dark3Ani = Dark3.GetComponent<Animator>();
        Light1Ani = Light1.GetComponent<Animator>();
        Light2Ani = Light2.GetComponent<Animator>();
        Light3Ani = Light3.GetComponent<Animator>();
        ComplAni.SetTrigger("complete");
        WordAni.SetTrigger("word");
        yield return new WaitForSeconds(2);
        Dark1Ani.SetTrigger("Dark");
        Dark2Ani.SetTrigger("Dark");
        Dark3Ani.SetTrigger("Dark");
        Light1Ani.SetTrigger("Light");
        Light2Ani.SetTrigger("Light");
        Light3Ani.SetTrigger("Light");
    }

    IEnumerator pushgear()
    {
        yield return new WaitForSeconds(1);
        animcontroller.SetInteger("anim", 0);
    }

    /// <summary>
    /// renew replays Level03_2 and next moves on to Level04_1; both set Time.timeScale back to 1 so
    /// the new scene does not start paused or slowed.
    /// </summary>
    public void renew()
    {
        SceneManager.LoadScene("Loading");
        Loading.loadName = "Level03_2";
        Time.timeScale = 1;
    }

    public void next()
    {
        Loading.loadName = "Level04_1";
        SceneManager.LoadScene("Loading");
        Time.timeScale = 1;
    }

}
