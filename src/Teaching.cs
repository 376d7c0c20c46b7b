using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Steps through three tutorial panels in order, opened by UI buttons.
/// </summary>
public class Teaching : MonoBehaviour {
    //教學
    public GameObject tea01;
    public GameObject tea02;
    public GameObject tea03;
    bool t02;
    bool t03;
    bool t04;
    bool t05;
    bool t01 = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //教學
    public void teach01()
    {
        // t01 makes the first step run once only.
        if (t01) 
        {
            tea01.SetActive(false);
            tea02.SetActive(true);
            t01 = false;
            t02 = true;
        }
        
    }

    //教學2
    public void teach02()
    {
        // t02 lets the second step run once, after the first.
        if (t02)
        {
            tea02.SetActive(false);
            tea03.SetActive(true);
            t02 = false;
            t03 = true;
        }

    }

    //教學3
    public void teach03()
    {
        tea03.SetActive(false);
    }

}
