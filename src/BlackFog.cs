/*
 * Stops box-tagged objects from rolling while they overlap this trigger by setting the stop flag
 * on their Animator, and clears that flag three seconds after they leave.
 */
using UnityEngine;
using System.Collections;

public class BlackFog : MonoBehaviour {//當箱子碰到此物件箱子會停止滾動
	private Animator ani;

	void Start () {
		
	}
	void Update () {
		
	}

	void OnTriggerStay2D(Collider2D col){			//在此範圍中
		if (col.gameObject.tag == "box") {
			Debug.Log (col.name);
			ani = col.gameObject.GetComponent <Animator> ();
			ani.SetBool ("stop", true);
		}
	}

	void OnTriggerExit2D(Collider2D col){			//離開此範圍後
		if (col.gameObject.tag == "box") {
			ani = col.gameObject.GetComponent <Animator> ();
			// The coroutine gets the leaving box's own Animator as its argument, so overlapping
			// boxes each get their own delay.
			StartCoroutine ("startsmoke", ani);
		}
	}

	IEnumerator startsmoke(Animator box){			//箱子繼續滾動
		yield return new WaitForSeconds (3);		//等三秒後箱子繼續滾動
		box.SetBool ("stop", false);
	}
}
