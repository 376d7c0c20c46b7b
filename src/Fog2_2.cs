/*
 * Counts a firefly pickup for CountFog2_2's counters. An object named Player, Girl or Light
 * staying in the trigger plays the clip from FogGroup's AudioSource and turns off this collider.
 * It then adds one to the score and ones digit, carrying into tens after 9. For Girl and Light, it
 * also fires this object's change animation.
 */
using UnityEngine;

public class Fog2_2 : MonoBehaviour {		//分數的計數效果

	private CountFog count;
	public AudioClip Eat;					//螢火蟲
	private AudioSource eat;

	public GameObject FogGroup;				//螢火蟲
	private Animator flower;				//小花

	void Start () {
		eat = FogGroup.GetComponent <AudioSource> ();
	}
	void Update () {

	}

	void OnTriggerStay2D(Collider2D col){			//碰觸到螢火蟲物件後
		print (col.gameObject.name);
		if (col.gameObject.name == "Player") {		//碰觸到玩家物件時
			eat.PlayOneShot (Eat, 0.9f);			//螢火蟲音樂
			Debug.Log ("Fog Destroy");				//debog吃到螢火蟲
			// The stay callback fires on every physics step during overlap, so turning off the
			// collider stops a single pickup from scoring again.
			this.gameObject.GetComponent<Collider2D>().enabled = false;		//螢火蟲關掉CircleCollider2D避免重複加分的問題
			CountFog2_2.count2_2 ++;				//讓計分板數字+
			CountFog2_2.score2_2 ++;				//分數+
			// Example: ones at 9 becomes 10, so it goes back to 0 and the tens counter goes from 0
			// to 1, which shows 10.
			if (CountFog2_2.count2_2 > 9) {			//個位數計分板數字超過
				CountFog2_2.count2_2 = 0;			//個位數計分板數字歸0
				CountFog2_2.countten2_2++;			//十位數計分板數字切換成下個數字
			}
		}
		if (col.gameObject.name == "Girl") {		//小花動畫
			flower = this.GetComponent <Animator>();
			this.gameObject.GetComponent<Collider2D> ().enabled = false;	//螢火蟲關掉CircleCollider2D避免重複加分的問題
			flower.SetTrigger ("change");
			eat.PlayOneShot (Eat, 0.9f);
			Debug.Log ("Fog Destroy");
			CountFog2_2.count2_2 ++;
			CountFog2_2.score2_2 ++;
			if (CountFog2_2.count2_2 > 9) {
				CountFog2_2.count2_2 = 0;
				CountFog2_2.countten2_2++;
			}
		}
		if (col.gameObject.name == "Light") {
			flower = this.GetComponent <Animator>();
			this.gameObject.GetComponent<Collider2D> ().enabled = false;	//螢火蟲關掉CircleCollider2D避免重複加分的問題
			flower.SetTrigger ("change");
			eat.PlayOneShot (Eat, 0.9f);
			Debug.Log ("Fog Destroy");
			CountFog2_2.count2_2 ++;
			CountFog2_2.score2_2 ++;
			if (CountFog2_2.count2_2 > 9) {
				CountFog2_2.count2_2 = 0;
				CountFog2_2.countten2_2++;
			}
		}
	}
}
