/*
 * Moves a 2D character that has two forms, chosen by changebutton: the girl form when false and
 * the light form when true. Each frame, Update first calls change() to swap which gear colliders
 * are active for the current form, then samples onGround from that form's ground-check point.
 * FixedUpdate reads the arrow and X keys and the moveleft, moveright and jump flags that movebtn
 * holds, and writes Rigidbody2D velocity, animator and grass-animation state. Public OnClick
 * handlers switch form, pause through Time.timeScale, and leave through the Loading scene. A
 * trigger tagged pushgear plays a one-second animation from a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    /// <summary>
    /// rb is replaced in Start by this object's own Rigidbody2D, so whatever the inspector holds
    /// here is not used. movespeed is written straight into velocity.x and jumpheight into
    /// velocity.y.
    /// </summary>
    public Rigidbody2D rb;
    public float movespeed;
    public float jumpheight;
    /// <summary>
    /// Set and cleared by movebtn's press and release handlers; they stay true while a button is
    /// held, so FixedUpdate applies them on every physics step.
    /// </summary>
    public bool moveright, moveleft;
    public bool jump;
    /// <summary>
    /// Ground probe point for the girl form; lightgroundCheck below is the probe for the light
    /// form.
    /// </summary>
    public Transform groundCheck;
    public Transform lightgroundCheck;
    public float groundCheckRadius;
    public LayerMask whatIsGround;
    /// <summary>
    /// Recomputed every Update from the probe of the current form; FixedUpdate reads whatever value
    /// the last frame left.
    /// </summary>
    private bool onGround;
    private bool lightonGround;
    public GameObject player;
    private SpriteRenderer render;
    /// <summary>
    /// True means the light form. It is read by change(), Update, FixedUpdate and the exit
    /// handlers, and flipped only by changebtnOnClick.
    /// </summary>
    public bool changebutton;
    public bool pausebutton;
    private bool leftbtn;
    private bool rightbtn;
    private bool jumpbtn;
    private Animator animcontroller;
    public GameObject pauseplane;
    public GameObject gameobject;
    private bool isground;
    public GameObject girl;
    public GameObject light;
    Vector2 RayPos;
    Vector2 WorldPos;
    public int anim;
    /// <summary>
    /// Parents whose children's Collider2D components change() swaps: gearobj's children collide in
    /// the girl form and gearfake's children in the light form.
    /// </summary>
    public GameObject gearobj;
    public GameObject gearfake;
    //Audio
    public AudioClip JumpMusic;
    private AudioSource jumpmusic;
    public GameObject JumpObject;
    public AudioClip BtnMusic;
    private AudioSource btnmusic;
    public GameObject BtnObject;
    public AudioClip ChanMusic;
    private AudioSource Chanmusic;

    //cjange lightgirl image
    public GameObject changebtnimage;

    public GameObject Grass;
    private Animator GrassAni;


    /// <summary>
    /// Reused to set facing: a Y euler angle of 180 mirrors the character to face left, and 0 faces
    /// right.
    /// </summary>
    Quaternion quate = Quaternion.identity;
    void Start()
    {
        // Time.timeScale is global and outlives scene loads, so it is reset here in case the scene
        // is entered while paused.
        Time.timeScale = 1;
        render = player.gameObject.GetComponent<SpriteRenderer>();
        animcontroller = girl.GetComponent<Animator>();
        UnityEngine.Debug.Log(animcontroller);
        rb = GetComponent<Rigidbody2D>();
        GrassAni = Grass.GetComponent<Animator>();

        jumpmusic = JumpObject.GetComponent<AudioSource>();
        btnmusic = BtnObject.GetComponent<AudioSource>();
    }
    private Vector3 GetWorldPos(Vector2 screenPos)
    {
        Camera c = Camera.main;
        // Depth is the z distance from camera to player. For example, with the player at z 0 and
        // the camera at z -10, the depth is 10, so the world point lands on the player's plane.
        return c.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, Mathf.Abs(player.transform.position.z - c.transform.position.z)));
    }

    void Update()
    {
        // Runs before the ground probe so that the colliders already match the current form.
        change();
        if (changebutton)
        {
           
            // OverlapCircle returns a collider or null, and the assignment turns that into true or
            // false. Only one of these two exclusive branches runs each frame.
            onGround = Physics2D.OverlapCircle(lightgroundCheck.position, groundCheckRadius, whatIsGround); //OverlapCircle(endpoint, radius, layer)
        }

        if (!changebutton)
        {
            onGround = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, whatIsGround); //OverlapCircle(endpoint, radius, layer)
        }
        print(onGround + "_onGround");

    }
    void FixedUpdate()
    {
        // Light form: the animation is held at state 3 and the grass animation is turned off on
        // every step, and there is no facing flip.
        if (changebutton)
        {
            animcontroller.SetInteger("anim", 3);
            GrassAni.SetBool("Grass", false);
            UnityEngine.Debug.Log("Grass false");
            if (Input.GetKey(KeyCode.LeftArrow))
            {

                rb.velocity = new Vector2(-movespeed, rb.velocity.y);

            }
            if (Input.GetKey(KeyCode.RightArrow))
            {

                rb.velocity = new Vector2(movespeed, rb.velocity.y);

            }
            // Holding X keeps re-applying the jump, and replaying the sound, on each physics step
            // while onGround is still true from the last Update.
            if (Input.GetKey(KeyCode.X))
            {
                UnityEngine.Debug.Log("light jump");
                if (onGround)
                {

                    jumpmusic.PlayOneShot(JumpMusic, 0.9f);
                    UnityEngine.Debug.Log("light jump onGround");
                    rb.velocity = new Vector2(rb.velocity.x, jumpheight);
                }



            }
            if (jump)
            {
                UnityEngine.Debug.Log("light jump");
                if (onGround)
                {
                    jumpmusic.PlayOneShot(JumpMusic, 0.9f);
                    UnityEngine.Debug.Log("light jump onGround");
                    rb.velocity = new Vector2(rb.velocity.x, jumpheight);
                }
            }

            // The flags are checked after the keyboard, so the last velocity write wins. For
            // example, with Left Arrow held and moveright set, the character moves right.
            if (moveright)
            {
                if (!onGround)
                {
                    rb.velocity = new Vector2(movespeed, rb.velocity.y);
                    // Inside FixedUpdate, Time.deltaTime is the fixed timestep. At 0.02 s this
                    // moves the character 0.01 units down per airborne step, on top of gravity.
                    player.transform.Translate(Vector3.down * Time.deltaTime/2);
                }
                rb.velocity = new Vector2(movespeed, rb.velocity.y);

            }

            if (moveleft)
            {
                if (!onGround)
                {
                    rb.velocity = new Vector2(-movespeed, rb.velocity.y);
                    player.transform.Translate(Vector3.down * Time.deltaTime/2);

                }
                rb.velocity = new Vector2(-movespeed, rb.velocity.y);

            }
           
        }

        // Girl form: the arrows also turn the character to face the way it moves, set walk state
        // 1, and show the grass animation.
        if (!changebutton)
        {
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                if (transform.rotation.y != 180)
                {
                    quate.eulerAngles = new Vector3(0, 180f, 0);
                    player.transform.rotation = quate;
                }
                animcontroller.SetInteger("anim", 1);
                Grass.SetActive(true);
                GrassAni.SetBool("Grass", true);

                rb.velocity = new Vector2(-movespeed, rb.velocity.y);

            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                if (transform.rotation.y != 0)
                {
                    quate.eulerAngles = new Vector3(0, 0f, 0);
                    player.transform.rotation = quate;
                }
                animcontroller.SetInteger("anim", 1);
                Grass.SetActive(true);
                GrassAni.SetBool("Grass", true);
                rb.velocity = new Vector2(movespeed, rb.velocity.y);

            }
            if (Input.GetKey(KeyCode.X))
            {

                if (onGround)
                {
                    
                    jumpmusic.PlayOneShot(JumpMusic, 0.9f);
                    // State 2 is set only on a grounded jump. The grass animation stops because
                    // the character leaves the floor.
                    animcontroller.SetInteger("anim", 2);
                    GrassAni.SetBool("Grass", false);

                    rb.velocity = new Vector2(rb.velocity.x, jumpheight);
                }



            }
            if (jump)
            {
                UnityEngine.Debug.Log("jump");
                if (onGround)
                {
                    UnityEngine.Debug.Log("jump onGround");
                    animcontroller.SetInteger("anim", 2);
                    GrassAni.SetBool("Grass", false);
                    rb.velocity = new Vector2(rb.velocity.x, jumpheight);
                    jumpmusic.PlayOneShot(JumpMusic, 0.9f);
                }
            }

            if (moveright)
            {
                if (transform.rotation.y != 0)
                {
                    quate.eulerAngles = new Vector3(0, 0f, 0);
                    player.transform.rotation = quate;
                }

                if (!onGround)
                {
                    animcontroller.SetInteger("anim", 1);
                    Grass.SetActive(true);
                    GrassAni.SetBool("Grass", true);
                    rb.velocity = new Vector2(movespeed, rb.velocity.y);
                    player.transform.Translate(Vector3.down * Time.deltaTime/2);
                }
                animcontroller.SetInteger("anim", 1);
                Grass.SetActive(true);
                GrassAni.SetBool("Grass", true);
                rb.velocity = new Vector2(movespeed, rb.velocity.y);

            }



            if (moveleft)
            {
                if (transform.rotation.y != 180)
                {
                    quate.eulerAngles = new Vector3(0, 180f, 0);
                    player.transform.rotation = quate;
                }
                if (!onGround)
                {
                    animcontroller.SetInteger("anim", 1);
                    Grass.SetActive(true);
                    GrassAni.SetBool("Grass", true);
                    rb.velocity = new Vector2(-movespeed, rb.velocity.y);
                    player.transform.Translate(Vector3.down * Time.deltaTime/2);

                }
                animcontroller.SetInteger("anim", 1);
                Grass.SetActive(true);
                GrassAni.SetBool("Grass", true);
                rb.velocity = new Vector2(-movespeed, rb.velocity.y);

            }
        }
    }



    /// <summary>
    /// Plays the switch sound, then toggles the form. It shows light or girl, so exactly one of the
    /// two is active, and resets the animator state to match.
    /// </summary>
    public void changebtnOnClick()
    {
        btnmusic.PlayOneShot(ChanMusic, 0.9f);
        if (!changebutton)
        {
            changebutton = true;
            animcontroller.SetInteger("anim", 3);
            GrassAni.SetBool("Grass", false);
            light.SetActive(true);
            girl.SetActive(false);
            
            
        }
        else if (changebutton)
        {
            changebutton = false;
            animcontroller.SetInteger("anim", 0);
            GrassAni.SetBool("Grass", false);
            light.SetActive(false);
            girl.SetActive(true);
        }
    }
    /// <summary>
    /// Setting timeScale to 0 stops FixedUpdate, so all movement halts while Update and UI input
    /// keep running. gameobject and pauseplane are always shown opposite to each other.
    /// </summary>
    public void pausebtnOnClick()
    {
    
        btnmusic.PlayOneShot(BtnMusic, 0.9f);
        if (!pausebutton)
        {
            Time.timeScale = 0;
            pausebutton = true;
            gameobject.SetActive(false);
            pauseplane.SetActive(true);
        }
        else if (pausebutton)
        {
            Time.timeScale = 1;
            pausebutton = false;
            pauseplane.SetActive(false);
            gameobject.SetActive(true);

        }


    }


    /// <summary>
    /// Runs every frame, so any change made elsewhere to the enabled state of these children's
    /// colliders is overwritten on the next frame. Every child of both parents needs a Collider2D,
    /// or GetComponent returns null and the loop throws.
    /// </summary>
    private void change()
    {

        if (changebutton)
        {

            changebtnimage.SetActive(true);
            foreach (Transform gear in gearobj.transform)
            {

                gear.GetComponent<Collider2D>().enabled = false;
            }

            foreach (Transform gear in gearfake.transform)
            {

                gear.GetComponent<Collider2D>().enabled = true;
            }

        }
        else if (!changebutton)
        {

            changebtnimage.SetActive(false);
            foreach (Transform gear in gearobj.transform)
            {

                gear.GetComponent<Collider2D>().enabled = true;
            }
            foreach (Transform gear in gearfake.transform)
            {

                gear.GetComponent<Collider2D>().enabled = false;
            }
        }
    }
    public void renew()
    {
        btnmusic.PlayOneShot(BtnMusic, 0.9f);
        // LoadScene takes effect on the next frame, so the loadName and count assignments below
        // still run before the switch. timeScale is restored because a pause may have set it to 0.
        SceneManager.LoadScene("Loading");
        Loading.loadName = "Level01";
        Time.timeScale = 1;
        CountFog.count = 0;
    }

    /// <summary>
    /// leftbtn and rightbtn are kept mutually exclusive: pressing one clears the other.
    /// </summary>
    public void leftPress()
    {
        btnmusic.PlayOneShot(BtnMusic, 0.9f);
        leftbtn = true;
        rightbtn = false;

    }
    public void rightPress()
    {
        btnmusic.PlayOneShot(BtnMusic, 0.9f);
        rightbtn = true;
        leftbtn = false;

    }
    public void jumpPress()
    {

        jumpbtn = true;
    }
    /// <summary>
    /// The animation returns to idle state 0 only in the girl form; the light form keeps state 3.
    /// </summary>
    public void leftExit()
    {

        leftbtn = false;
        if (!changebutton)
        {
            animcontroller.SetInteger("anim", 0);
        }
    }
    public void rightExit()
    {

        rightbtn = false;
        if (!changebutton)
        {
            animcontroller.SetInteger("anim", 0);
            GrassAni.SetBool("Grass", false);
        }
    }
    public void jumpExit()
    {

        jumpbtn = false;
        if (!changebutton)
        {
            animcontroller.SetInteger("anim", 0);
            GrassAni.SetBool("Grass", false);
        }
    }

    public void tomenu()
    {
        SceneManager.LoadScene("Loading");
        Loading.loadName = "Start";
        Time.timeScale = 1;
    }

    /// <summary>
    /// The pushgear collider is disabled so that it fires only once. The coroutine is started by
    /// its method name, so the name must match pushgear below.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "pushgear")
        {
            animcontroller.SetInteger("anim", 8);
            UnityEngine.Debug.Log("pushgear");
           col.gameObject.GetComponent<Collider2D>().enabled = false;
            StartCoroutine("pushgear");
        }
    }

    void OnTriggerStay2D(Collider2D col)  // 要有ttrigger
    {
        if (col.gameObject.name == "Floor")
        {
            // Matches on the exact object name Floor, not on a tag or layer.
            isground = true;
        }

    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.name == "Floor")
        {
            isground = false;
        }
    }
    IEnumerator pushgear()
    {
        // WaitForSeconds uses scaled time, so a pause delays the return to idle state 0.
        yield return new WaitForSeconds(1);
        animcontroller.SetInteger("anim", 0);
    }

}
