/*
 * Pins this object's rotation to identity every frame while it overlaps a collider named
 * "ground22", using a flag set on enter and cleared on exit.
 */
using UnityEngine;

public class gear05 : MonoBehaviour {
    public bool freezeRotation;
    RigidbodyConstraints2D pos;
    public GameObject gear;
    public Quaternion rotation;
    /// <summary>
    /// Set only while inside ground22; Update reads it each frame.
    /// </summary>
    bool right;
    // Use this for initialization
    void Start () {
        transform.rotation = Quaternion.identity;
    }
	
	// Update is called once per frame
	void Update () {
        if (right)
        {
            transform.rotation = Quaternion.identity;
        }
	
	}

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.name == "ground22")
        {
            Debug.Log("hit");
            right = true;
        }
    }
    void OnTriggerExit2D(Collider2D obj)
    {
        if (obj.gameObject.name == "ground22")
        {
            Debug.Log("out");
            right = false;
        }
    }
}
