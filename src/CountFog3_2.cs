/*
 * Shows a two-digit score as sprites, in the same way as CountFog2_2, from counters that Fog3_2
 * raises. Here next opens the Start scene through Loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CountFog3_2 : MonoBehaviour {

	public Image image;
	public Image image2;
	public Sprite[] number;
	public Sprite[] number2;
	public static int count3_2 = 0;
	public static int countten3_2;
	public GameObject tennumber;
	public static int score3_2;

	void Start () {
		score3_2 = 0;
		count3_2 = 0;
		countten3_2 = 0;
	}
	void Update () {
		// Indexing throws if a counter goes past the length of its sprite array.
		image.sprite = number [count3_2];
		image2.sprite = number2 [countten3_2];
		print (count3_2);
	}


	public void renew(){
		Loading.loadName = "Level03_2";
		SceneManager.LoadScene("Loading");
		Time.timeScale = 1;
		score3_2 = 0;
		count3_2 = 0;
		image.sprite = number[0];
		image2.sprite = number2[0];
	}

	public void next(){
		Loading.loadName = "Start";
		SceneManager.LoadScene ("Loading");
		Time.timeScale = 1;
	}

	public void Menu(){
		SceneManager.LoadScene("Loading");
		Loading.loadName = "Start";
		Time.timeScale = 1;
	}
}
