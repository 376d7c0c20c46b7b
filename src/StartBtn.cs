/*
 * Drives the start menu. It toggles between the level panel and the settings panel, slides Obj
 * toward PathA or PathB to match, and pages through four level pages. Each page can switch between
 * a group and its preview panel. Level choices store a scene name in Loading.loadName and load the
 * Loading scene. Navigation only turns GameObjects on and off, so the scene must start with the
 * right ones active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartBtn : MonoBehaviour {
    public GameObject Level;
    public GameObject Setting;
    public GameObject Level1;
    public GameObject Level2;
    public GameObject Level3;
    public GameObject Level4;

    public GameObject group1;
    public GameObject panel_1;
    public GameObject group2;
    public GameObject panel_2;
    public GameObject group3;
    public GameObject panel_3;
    public GameObject group4;
    public GameObject panel_4;

    public GameObject Info;

    /// <summary>
    /// set picks the slide target: PathA when true, PathB when false. setting() always changes it
    /// together with setbtn.
    /// </summary>
    bool set = true;
    bool setbtn = true;
    public GameObject PathA;
    public GameObject PathB;
    public float speed = 0.2f;
    public GameObject Obj;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        print(set+ "_set");
        print(setbtn + "_setbtn");
        if (set)
        {
            // Lerp uses t = speed * deltaTime. At speed 0.2 and 60 fps, t is about 0.0033, so each
            // frame covers about 0.33% of the remaining gap. The motion eases out and gets ever
            // closer to the target without landing on it exactly.
            Obj.transform.position= Vector3.Lerp(Obj.transform.position, PathA.transform.position, speed * Time.deltaTime);
        }
        if (!set)
        {
            Obj.transform.position = Vector3.Lerp(Obj.transform.position, PathB.transform.position, speed * Time.deltaTime);
        }

    }

    /// <summary>
    /// Toggles between the panels. setbtn true means the level panel is showing, so a press moves
    /// to settings and retargets Obj to PathB.
    /// </summary>
    public void setting()
    {
        if (!setbtn)
        {
            set = true;
            setbtn = true;
                Level.SetActive(true);
                Setting.SetActive(false);
        }
        else if (setbtn)
        {
            set = false;
            setbtn = false;
            Setting.SetActive(true);
            Level.SetActive(false);
        }
    }

    public void FB()
    {
        // Opens an external web page in the system browser.
        Application.OpenURL("http://www.facebook.com/examplegamepage/");
    }
    /// <summary>
    /// Info replaces the settings panel; infoback reverses this.
    /// </summary>
    public void info()
    {
        Info.SetActive(true);
        Setting.SetActive(false);
    }
    public void infoback()
    {
        Info.SetActive(false);
        Setting.SetActive(true);
    }


    /// <summary>
    /// The pages form a chain, Level1 to Level4. Each arrow hides the current page and shows its
    /// neighbour, with no wrap at either end.
    /// </summary>
    public void right1()
    {
        Level1.SetActive(false);
        Level2.SetActive(true);
    }
    public void cho1()
    {
        
        SceneManager.LoadScene("Loading");
        // The load completes on the next frame, so setting loadName after the call still comes
        // before the Loading scene starts.
        Loading.loadName = "Level01";

    }
    public void back1()
    {
        panel_1.SetActive(false);
        group1.SetActive(true);
    }
    /// <summary>
    /// panel_n and group_n are shown one at a time: picN opens the panel and backN returns to the
    /// group.
    /// </summary>
    public void pic1()
    {
        panel_1.SetActive(true);
        group1.SetActive(false);
    }
   
    public void left2()
    {
        Level2.SetActive(false);
        Level1.SetActive(true);
    }
    public void right2()
    {
        Level2.SetActive(false);
        Level3.SetActive(true);
    }
    /// <summary>
    /// Level 2 has two entries, which load different scene names through the same Loading scene.
    /// </summary>
    public void cho2_1()
    {
        Loading.loadName = "Level02";
        SceneManager.LoadScene("Loading");
    }
    public void cho2_2()
    {
        Loading.loadName = "Level02_2";
        SceneManager.LoadScene("Loading");
        }
    public void pic2()
    {
        panel_2.SetActive(true);
        group2.SetActive(false);
    }
    public void back2()
    {
        panel_2.SetActive(false);
        group2.SetActive(true);
    }
    public void left3()
    {
        Level3.SetActive(false);
        Level2.SetActive(true);
    }
    public void right3()
    {
        Level3.SetActive(false);
        Level4.SetActive(true);
    }
    public void cho3_1()
    {
        Loading.loadName = "Level03_2";
        SceneManager.LoadScene("Loading");
    }
    public void cho3_2()
    {
    }
    public void pic3()
    {
        panel_3.SetActive(true);
        group3.SetActive(false);
    }
    public void back3()
    {
        panel_3.SetActive(false);
        group3.SetActive(true);
    }
    public void left4()
    {
        Level4.SetActive(false);
        Level3.SetActive(true);
    }
    public void cho4_1()
    {
        Loading.loadName = "Level04_1";
        SceneManager.LoadScene("Loading");
    }
    public void cho4_2()
    {

    }
    public void pic4()
    {
        panel_4.SetActive(true);
        group4.SetActive(false);
    }
    public void back4()
    {
        panel_4.SetActive(false);
        group4.SetActive(true);
    }
}
