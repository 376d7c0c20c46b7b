/*
 * Shows the fog tally as a sprite picked from number by the static count, which Fog and Trigger
 * update. Its buttons load this level again or the next one through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class CountFog : MonoBehaviour {
    public Image image;
    public Sprite[] number;
    public static int count = 0;
    public  static int score;
    // Use this for initialization
    void Start()
    {
        score = 0;
        count = 0;

    }

    // Update is called once per frame
    void Update()
    {
        // count must stay below number.Length for this lookup.
        image.sprite = number[count];
        Debug.Log(score);

    }
    public void renew()
    {
        Loading.loadName = "Level01";
        SceneManager.LoadScene("Loading");
        Time.timeScale = 1;
        score = 0;
        count = 0;
        image.sprite = number[0];
    }
    public void next()
    {
        Loading.loadName = "Level02";
        SceneManager.LoadScene("Loading");
        Time.timeScale = 1;
    }
}
