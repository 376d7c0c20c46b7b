/*
 * When an object named "gear01" enters this trigger, hides the assigned fog object and fires the
 * "destory" trigger on this object's own Animator.
 */
using UnityEngine;

public class Boom_4_1_gear14 : MonoBehaviour
{
    public GameObject fog;
    Animator anifog;

    void Start()
    {

    }
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.name == "gear01")
        {
            fog.SetActive(false);
            gameObject.GetComponent<Animator>().SetTrigger("destory");

        }
    }
}
