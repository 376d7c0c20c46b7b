/*
 * Counts a firefly pickup for CountFog3_2's counters in the same way as Fog2_2. Contact by Player,
 * Girl or Light plays the clip, turns off this collider so it scores only once, adds one to the
 * score and ones digit, and carries into tens after 9.
 */
using UnityEngine;

public class Fog3_2 : MonoBehaviour {

	private CountFog count;
	public AudioClip Eat;
	private AudioSource eat;

	public GameObject FogGroup;
	private Animator flower;

	void Start () {
		eat = FogGroup.GetComponent <AudioSource> ();
	}

	void Update () {

	}

	void OnTriggerStay2D(Collider2D col){
		print (col.gameObject.name);
		if (col.gameObject.name == "Player") {
			eat.PlayOneShot (Eat, 0.9f);
			Debug.Log ("Fog Destroy");
			// Turning it off stops the per-step stay callback from adding more points.
			this.gameObject.GetComponent<Collider2D>().enabled = false;
			CountFog3_2.count3_2 ++;
			CountFog3_2.score3_2 ++;
			// Example: 9 goes up to 10, which becomes 0 plus one ten.
			if (CountFog3_2.count3_2 > 9) {
				CountFog3_2.count3_2 = 0;
				CountFog3_2.countten3_2++;
			}
		}
		if (col.gameObject.name == "Girl") {
			flower = this.GetComponent <Animator>();
			this.gameObject.GetComponent<Collider2D> ().enabled = false;
			flower.SetTrigger ("change");
			eat.PlayOneShot (Eat, 0.9f);
			Debug.Log ("Fog Destroy");
			CountFog3_2.count3_2 ++;
			CountFog3_2.score3_2 ++;
			if (CountFog3_2.count3_2 > 9) {
				CountFog3_2.count3_2 = 0;
				CountFog3_2.countten3_2++;
			}
		}
		if (col.gameObject.name == "Light") {
			flower = this.GetComponent <Animator>();
			this.gameObject.GetComponent<Collider2D> ().enabled = false;
			flower.SetTrigger ("change");
			eat.PlayOneShot (Eat, 0.9f);
			Debug.Log ("Fog Destroy");
			CountFog3_2.count3_2 ++;
			CountFog3_2.score3_2 ++;
			if (CountFog3_2.count3_2 > 9) {
				CountFog3_2.count3_2 = 0;
				CountFog3_2.countten3_2++;
			}
		}
	}
}
