/*
 * Shows a two-digit score as sprites. Fog2_2 raises the static ones and tens counters, and Update
 * shows the matching sprites from number and number2 each frame. Start sets the counters to zero.
 * Each button handler puts a scene name in Loading.loadName and opens the Loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CountFog2_2 : MonoBehaviour {			//計分板

	public Image image;								//個位數計分板宣告
	public Image image2;							//十位數計分板宣告
	public Sprite[] number;							//計分板的數字圖片
	public Sprite[] number2;                         //計分板的數字圖片
	public static int count2_2 = 0;					//個位數初始值
	public static int countten2_2;					//十位數初始值

	public GameObject tennumber;					//現在未使用
	public static int score2_2;						//計分板以此為准做改變

	void Start () {
		score2_2 = 0;								//分數歸零
		count2_2 = 0;								//個位數歸零
		countten2_2 = 0;							//十位數歸零
	}
	void Update () {
		// count2_2 stays within 0–9 because Fog2_2 wraps it, so number needs ten sprites. number2
		// must have a sprite for every tens value reached, or indexing throws.
		image.sprite = number [count2_2];			//讓個位數計分板數字切換
		image2.sprite = number2 [countten2_2];		//讓十位數計分板數字切換
		print (count2_2);
	}

	//按鈕一
	public void renew(){
		Loading.loadName = "Level02_2";
		SceneManager.LoadScene("Loading");
		// Puts the time scale back to normal, so the reloaded level does not start frozen if time
		// had been paused.
		Time.timeScale = 1;
		score2_2 = 0;								//分數歸零
		count2_2 = 0;								//個位數歸零
		image.sprite = number[0];					//圖片刷新成原圖
		image2.sprite = number2[0];					//圖片刷新成原圖
	}

	//按鈕三
	public void next(){
		Loading.loadName = "Level03_2";
		SceneManager.LoadScene ("Loading");
		Time.timeScale = 1;
	}

	//按鈕二
	public void Menu(){
		SceneManager.LoadScene("Loading");
		Loading.loadName = "Start";
		Time.timeScale = 1;
	}
}
