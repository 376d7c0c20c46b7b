/*
 * Hides tea05_2obj's renderer and the tea05 UI image when a collision comes from an object named
 * exactly gear01clone. The renderer is looked up at that moment.
 */
using UnityEngine;
using UnityEngine.UI;

public class tea05_2 : MonoBehaviour {
    public GameObject tea05_2obj;
    private Renderer tea05_2ren;
    public Image tea05;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.name== "gear01clone")
        {
            tea05_2ren = tea05_2obj.GetComponent<Renderer>();
            tea05_2ren.enabled = false;
            tea05.enabled = false;
        }
    }

}
