/*
 * Turns a fog into a pickup. On the first physics frame that the Player, Girl or Light object
 * overlaps it, it plays the Eat clip through FogGroup's audio source. It then disables its own
 * collider so it counts once, and adds one to CountFog.count and CountFog.score.
 */
using UnityEngine;

public class Fog : MonoBehaviour {
    CountFog count;
    public AudioClip Eat;
    AudioSource eat;
    public GameObject FogGroup;
    Animator flower;
    // Use this for initialization
    void Start()
    {
        eat = FogGroup.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerStay2D(Collider2D col)
    {
        print(col.gameObject.name);
        // The Player branch plays no animation, while Girl and Light also fire this object's
        // change trigger.
        if (col.gameObject.name == "Player")
        {
            eat.PlayOneShot(Eat, 0.9F);
            Debug.Log("Fog Destroy");
            GetComponent<Collider2D>().enabled = false;
            // count also picks CountFog's displayed sprite.
            CountFog.count += 1;
            CountFog.score += 1;
            print(CountFog.count);
        }
        if (col.gameObject.name == "Girl")
        {
            flower = GetComponent<Animator>();
            GetComponent<Collider2D>().enabled = false;
            flower.SetTrigger("change");
            eat.PlayOneShot(Eat, 0.9F);
            Debug.Log("Fog Destroy");
            CountFog.count += 1;
            CountFog.score += 1;
            print(CountFog.count);
        }
        if (col.gameObject.name == "Light")
        {
            flower = GetComponent<Animator>();
            GetComponent<Collider2D>().enabled = false;
            flower.SetTrigger("change");
            eat.PlayOneShot(Eat, 0.9F);
            Debug.Log("Fog Destroy");
            CountFog.count += 1;
            CountFog.score += 1;
            print(CountFog.count);
        }


    }

}
