/*
 * Counts a firefly pickup. When an object named Player, Girl or Light stays inside this trigger,
 * it plays the pickup clip through FogGroup's AudioSource and turns off its own collider. It then
 * adds one to CountFog2's static score and ones digit, carrying into the tens digit after 9. The
 * Girl and Light branches also fire the change trigger on this object's Animator.
 */
using UnityEngine;

public class Fog2 : MonoBehaviour {				//分數的計數效果

	private CountFog count;
	public AudioClip Eat;						//螢火蟲
	private AudioSource eat;

	public GameObject FogGroup;						//螢火蟲
	private Animator flower;						//小花

	void Start () {
		eat = FogGroup.GetComponent <AudioSource> ();
	}
	void Update () {
		
	}

	void OnTriggerStay2D(Collider2D col){				//碰觸到螢火蟲物件後
		print (col.gameObject.name);
		if (col.gameObject.name == "Player") {			//碰觸到玩家物件時
			eat.PlayOneShot (Eat, 0.9f);				//螢火蟲音樂
			Debug.Log ("Fog Destroy");					//debog吃到螢火蟲
			// OnTriggerStay2D repeats on each physics step while the objects overlap. Without
			// turning off the collider, every step would add another point.
			this.gameObject.GetComponent<Collider2D>().enabled = false;	//螢火蟲關掉CircleCollider2D避免重複加分的問題
			CountFog2.count2 ++;						//讓計分板數字+
			CountFog2.score2 ++;						//分數+
			// Example: count2 at 9 becomes 10, is reset to 0, and countten2 goes up by one.
			if (CountFog2.count2 > 9) {					//個位數計分板數字超過
				CountFog2.count2 = 0;					//個位數計分板數字歸0
				CountFog2.countten2++;					//十位數計分板數字切換成下個數字
			}
		}
		if (col.gameObject.name == "Girl") {		//小花動畫
			flower = this.GetComponent <Animator>();
			this.gameObject.GetComponent<Collider2D> ().enabled = false;//螢火蟲關掉CircleCollider2D避免重複加分的問題
			flower.SetTrigger ("change");
			eat.PlayOneShot (Eat, 0.9f);
			Debug.Log ("Fog Destroy");
			CountFog2.count2 ++;
			CountFog2.score2 ++;
			if (CountFog2.count2 > 9) {
				CountFog2.count2 = 0;
				CountFog2.countten2++;
			}
		}
		if (col.gameObject.name == "Light") {
			flower = this.GetComponent <Animator>();
			this.gameObject.GetComponent<Collider2D> ().enabled = false;//螢火蟲關掉CircleCollider2D避免重複加分的問題
			flower.SetTrigger ("change");
			eat.PlayOneShot (Eat, 0.9f);
			Debug.Log ("Fog Destroy");
			CountFog2.count2 ++;
			CountFog2.score2 ++;
			if (CountFog2.count2 > 9) {
				CountFog2.count2 = 0;
				CountFog2.countten2++;
			}
		}
	}
}
