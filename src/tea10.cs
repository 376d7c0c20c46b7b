using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// When an object named Player, Light or Girl enters the trigger, hides both UI images, deactivates
/// tea10obj and clears the static flag Trigger.t10. All three names run the same steps, and
/// entering again only repeats them.
/// </summary>
public class tea10 : MonoBehaviour {
    public GameObject tea10obj;
    public Image tea10ani1;
    public Image tea10ani2;
   
    /// <summary>
    /// The name tests are separate ifs on exact name strings. An object with any other name is
    /// ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
       
        if (col.gameObject.name == "Player")
        {
            tea10ani1.enabled = false;
            tea10ani2.enabled = false;
            tea10obj.SetActive(false);
            Trigger.t10 = false;
        }

        
        if (col.gameObject.name == "Light")
        {
            tea10ani1.enabled = false;
            tea10ani2.enabled = false;
            tea10obj.SetActive(false);
            Trigger.t10 = false;
           
        }
       

        if (col.gameObject.name == "Girl")
        {
            tea10ani1.enabled = false;
            tea10ani2.enabled = false;
            tea10obj.SetActive(false);
            Trigger.t10 = false;
        }
    }



}
