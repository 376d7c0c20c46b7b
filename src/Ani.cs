/*
 * Plays a full-screen movie and then sends the game to the "Loading" scene, with the scene name
 * that Loading should open next. Other code picks the movie by setting the static Aninumber.
 * Update reads that value every frame and starts the matching coroutine by its string name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//動画用のスクリプト
public class Ani : MonoBehaviour {

	//動画の切り替えに使う。
	public static int Aninumber = 0;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Only values 1 to 5 start a coroutine; 0 and any other value start nothing.
		if (Aninumber == 1) {
			StartCoroutine ("Ani1");
		}
		if (Aninumber == 2) {
			StartCoroutine ("Ani2");
		}
		if (Aninumber == 3) {
			StartCoroutine ("Ani3");
		}
		if (Aninumber == 4) {
			StartCoroutine ("Ani4");
		}
		if (Aninumber == 5) {
			StartCoroutine ("StartAnimation");
		}

	}

	//動画1。ムービーを再生し、読み込み画面に移動する。
	private IEnumerator Ani1()
	{
		// A zero-second wait still resumes no earlier than the next frame, so the movie starts one
		// frame later.
		yield return new WaitForSeconds(0f);

		Handheld.PlayFullScreenMovie ("Level01_1.mp4", Color.black, FullScreenMovieControlMode.Minimal);//ムービー再生

		SceneManager.LoadScene ("Loading");//ロード画面に移動。

		// This assignment comes after LoadScene but still takes effect, because LoadScene switches
		// scenes only after the current frame.
		Loading.loadName = "Level01";//1ステージ目をロード。
	}

	//動画2。ムービーを再生し、読み込み画面に移動する。
	private IEnumerator Ani2()
	{
		yield return new WaitForSeconds(0f);

		Handheld.PlayFullScreenMovie ("Level02_1.mp4", Color.black, FullScreenMovieControlMode.Minimal);

		SceneManager.LoadScene ("Loading");

		Loading.loadName = "Level02";
	}

	//動画3。ムービーを再生し、読み込み画面に移動する。
	private IEnumerator Ani3()
	{
		yield return new WaitForSeconds(0f);

		Handheld.PlayFullScreenMovie ("Level03_1.mp4", Color.black, FullScreenMovieControlMode.Minimal);

		SceneManager.LoadScene ("Loading");

		Loading.loadName = "Level03_2";
	}

	//動画4。ムービーを再生し、読み込み画面に移動する。
	private IEnumerator Ani4()
	{
		yield return new WaitForSeconds(0f);

		Handheld.PlayFullScreenMovie ("Level04_1.mp4", Color.black, FullScreenMovieControlMode.Minimal);

		SceneManager.LoadScene ("Loading");

		Loading.loadName = "Level04_1";
	}

	//スタート時に動画を再生し、スタートメニューに戻る。
	private IEnumerator StartAnimation()
	{
		yield return new WaitForSeconds(0f);

		Handheld.PlayFullScreenMovie ("StartAnimation.mp4", Color.black, FullScreenMovieControlMode.Minimal);

		SceneManager.LoadScene ("Loading");

		// The start movie also goes through the Loading scene, which then opens the "Start" scene.
		Loading.loadName = "Start";
	}



}
