/*
 * Records the object's parent in Awake so that other code can restore it later.
 */
using UnityEngine;

public class TransformState : MonoBehaviour {
	public Transform OriginalParent { get; private set; }

	void Awake() {
		OriginalParent = transform.parent;
	}
}
