/*
 * Start-menu handler: startbtn points the loading screen at "Ani", sets Ani.Aninumber to 5, then
 * opens the "Loading" scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class open : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
	
    public void startbtn()
    {
        Loading.loadName = "Ani";
        Ani.Aninumber = 5;
        SceneManager.LoadScene("Loading");
    }

    IEnumerator StartAni()
    {
        yield return new WaitForSeconds(0);
       
            SceneManager.LoadScene("Loading");
            Loading.loadName = "Ani";
        
    }
}
