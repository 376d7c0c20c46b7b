/*
 * Component whose Start and Update are empty, so attaching it adds no behavior.
 */
using UnityEngine;

public class FogContinue : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}
}
