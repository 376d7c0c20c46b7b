/*
 * Shows a two-image fog tally: image comes from number by count2, and image2 from number2 by
 * countten2. Buttons reload Level02 or go on to Level02_2 through the Loading scene. All three
 * counters are static and zeroed in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class CountFog2 : MonoBehaviour {
    public Image image;
    public Image image2;
    public Sprite[] number;
    public Sprite[] number2;
    public static int countten2;
    public static int count2 = 0;
    public GameObject tennumber;
    public  static int score2;
    // Use this for initialization
    void Start()
    {
        score2 = 0;
        count2 = 0;
        countten2 = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Both indexes must stay inside their sprite arrays.
        image.sprite = number[count2];
        image2.sprite = number2[countten2];
        print(count2);
    }
    public void renew()
    {
        Loading.loadName = "Level02";
        SceneManager.LoadScene("Loading");
        Time.timeScale = 1;
        score2 = 0;
        count2 = 0;
        image.sprite = number[0];
        image2.sprite = number2[0];
    }
    public void next()
    {
        Loading.loadName = "Level02_2";
        SceneManager.LoadScene("Loading");
        Time.timeScale = 1;
    }
}
