/*
 * Makes a Player-tagged object ride the platform by parenting it here on contact. When contact
 * ends, it restores the parent that the object's TransformState recorded.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D c){
		if(c.gameObject.tag == "Player"){
			var target = c.gameObject.transform;

			target.SetParent(transform);
		}
	}

	void OnCollisionExit2D(Collision2D c){
		if(c.gameObject.tag == "Player"){
			var target = c.gameObject.transform;

			var original = target.GetComponent<TransformState>().OriginalParent;

			target.SetParent(original);
		}
	}
}
