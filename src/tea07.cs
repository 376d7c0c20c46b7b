using UnityEngine;
using UnityEngine.UI;

public class tea07 : MonoBehaviour {

    public Image tea07img;
    /// <summary>
    /// Triggered by an object named Player or Light: hides tea07img and sets the static flag
    /// Trigger.t08 to true.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Player")
        {
            tea07img.enabled = false;
            Trigger.t08 = true;
        }

        if (col.gameObject.name == "Light")
        {
            tea07img.enabled = false;
            Trigger.t08 = true;
        }

    }
}
