/*
 * Connects on-screen arrow and jump buttons to the first Player found at Start, by setting its
 * public movement flags. Player's FixedUpdate then acts on them. Releases also reset the girl's
 * animator to idle and hide Grass.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class movebtn : MonoBehaviour
{
    Player player;
    public GameObject girl;
    private Animator animcontroller;

    public GameObject Grass;
    private Animator GrassAni;
    // Use this for initialization
    void Start()
    {
        player = FindObjectOfType<Player>();
        animcontroller = girl.GetComponent<Animator>();
        GrassAni = Grass.GetComponent<Animator>();

    }

    public void LeftArrow()
    {

        // One direction flag is always cleared when the other is set, so Player never gets both
        // from this script.
        player.moveright = false;
        player.moveleft = true;

    }
    public void RightArrow()
    {

        player.moveright = true;
        player.moveleft = false;

    }
    public void Jump()
    {
        player.jump = true;
    }
    /// <summary>
    /// Unlike Player's own exit handlers, this resets the animation to state 0 in either form.
    /// </summary>
    public void ReleaseLeftArrow()
    {
        player.moveleft = false;
        animcontroller.SetInteger("anim", 0);
        Grass.SetActive(false);
        UnityEngine.Debug.Log("Grass false");
    }
    public void ReleaseRightArrow()
    {
        player.moveright = false;
        animcontroller.SetInteger("anim", 0);
        Grass.SetActive(false);
    }
    public void ReleaseJump()
    {
        player.jump = false;
        animcontroller.SetInteger("anim", 0);
        Grass.SetActive(false);
    }
}
