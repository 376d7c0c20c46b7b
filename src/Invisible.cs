/*
 * Enables this component only while some camera sees its renderer.
 */
using UnityEngine;

public class Invisible : MonoBehaviour {

	void OnBecameInvisible()
	{
		enabled = false;
	}
	void OnBecameVisible()
	{
		enabled = true;
	}
}
