/*
 * Handles the player's trigger events for Level02_2. It covers the Withered, gear03, gear05, death
 * and pass entries, plus a gear04 collider that fires its animation after one second. Start stores
 * the audio sources and animators that the handlers use. Death plays its sound, waits three
 * seconds, reloads Level02_2 through Loading, and sets CountFog2_2's counters to zero. getscore
 * gives stars from CountFog2_2.score2_2, and the buttons either reopen this level or move on to
 * Level03_2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Trigger2_2 : MonoBehaviour {

	//背景音樂
	public AudioClip DeathMusic;		//掉到坑死亡音樂
	private AudioSource deathmusic;		//音樂參數
	public GameObject DeathObject;
	public AudioClip CountMusic;		//過關評分音樂
	private AudioSource countmusic;		//音樂參數
	public GameObject CountObject;
	public AudioClip BgmMusic;			//背景音樂
	private AudioSource bgmmusic;		//音樂參數
	public GameObject BgmObject;

	public GameObject girl;				//女主角動畫
	public GameObject light;			//小精靈動畫
	public GameObject passpanel;		//過關畫面
	public GameObject star1;			//過關畫面的星星數
	public GameObject star2;			//過關畫面的星星數
	public GameObject star3;			//過關畫面的星星數

	public GameObject PassBG;			//過關畫面的背景遮色
	public GameObject PassWord;			//過關畫面的word文字
	public GameObject PassComplete;		//過關畫面的complete文字
	public GameObject Dark1;			//星星計數
	public GameObject Dark2;			//星星計數
	public GameObject Dark3;			//星星計數
	public GameObject Light1;			//星星計數
	public GameObject Light2;			//星星計數
	public GameObject Light3;			//星星計數

	public Image scoremunber;			//計分板顯示
	public Image scoremunber2;			//計分板顯示2

	private Animator BGAni;				//動畫宣告區
	private Animator WordAni;
	private Animator ComplAni;
	private Animator Dark1Ani;
	private Animator Dark2Ani;
	private Animator Dark3Ani;
	private Animator Light1Ani;
	private Animator Light2Ani;
	private Animator Light3Ani;
	/// <summary>
	/// This field hides the inherited gameObject property, so getscore's gameObject.SetActive
	/// switches off this assigned object.
	/// </summary>
	public GameObject gameObject;   	//關燈
	public Transform start;				//玩家的position
	private Animator animcontroller;	//女主角動畫宣告
	private Animator lightAni;      	//小精靈動畫宣告


	public GameObject gear04;			//gear04動畫宣告
	private Animator anim04;			//gear04動畫宣告
	public GameObject gear05;           //gear05齒輪物件
	private Animator anim05;            //gear05動畫
	public GameObject gear02;			//gear02 flower物件
	private Animator anim02;			//gear02 flower動畫
	public GameObject gear02_2;			//gear02齒輪物件
	private Animator anim02_2;			//gear02齒輪動畫
	private Animator gear03Ani;         //齒輪動畫宣告
	private bool gear02btn;				//gear02動音樂的bool
	private int i;						//讓gear02循環旋轉的計次器
	private Quaternion quate = Quaternion.identity;
	public float speed = 0.2f;			//旋轉速度

	private Player player;				//判斷玩家是否碰觸物件


	void Start () {
		// Finds the first active Player. Later uses of player throw if none exists.
		player = FindObjectOfType<Player> ();		//取得Player的奧秘碼
		deathmusic = DeathObject.GetComponent<AudioSource> ();	//取得deathsound的奧秘碼
		countmusic= CountObject.GetComponent<AudioSource> ();	//取得countsound的奧秘碼
		bgmmusic = BgmObject.GetComponent<AudioSource> ();		//取得bgmmusic的奧秘碼
		animcontroller = girl.GetComponent<Animator> ();			//取得girl動畫的奧秘碼
		lightAni = light.GetComponent<Animator> ();				//取得light動畫的奧秘碼
		BGAni = PassBG.GetComponent<Animator>();					//過關畫面動畫奧秘碼
		WordAni = PassWord.GetComponent<Animator>();				//過關畫面動畫奧秘碼
		ComplAni = PassComplete.GetComponent<Animator>();			//過關畫面動畫奧秘碼
	}

	void Update () {
		if (gear02btn) {						//關燈到gear02動畫觸發前gear02_2會旋轉，加此if判斷式，是為了解決旋轉前後旋轉角度不統一
			// Once gear03 has been hit, this holds gear02_2 at 15 degrees on z on every frame.
			quate.eulerAngles = new Vector3 (0, 0, 15);
			gear02_2.transform.rotation = quate;
		}
	}
		

	/// <summary>
	/// Separate ifs mean that a collider whose tag and name both match runs more than one branch.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		
		if (col.gameObject.tag == "Withered") {		//關燈
			animcontroller.SetInteger ("anim",5);	//女主角的動畫
			lightAni.SetInteger ("LightSave",1);	//小精靈的動畫
			StartCoroutine ("lightsave");
			// Turning off the Withered object keeps it from firing this branch again.
			col.gameObject.SetActive (false);		//煙霧碰觸到關燈時把煙霧關掉
		}
		if (col.gameObject.name == "gear03") {		//gear碰撞到齒輪後（開始動作）
			gear03Ani = col.GetComponent<Animator>();
			gear03Ani.SetTrigger ("Push");			//藉由Animator來做出齒輪轉動的動畫

			anim02 = gear02.GetComponent<Animator> ();
			// In this class, the gear02 animators are fired with the trigger named gear02.
			anim02.SetTrigger ("gear02");			//gear02_flower的動畫觸發
			anim02_2 = gear02_2.GetComponent<Animator>();
			anim02_2.SetTrigger ("gear02");			//gear02的動畫觸發
			gear02btn = true;						//gear02的動畫已觸發
		}
		if(col.gameObject.name == "gear04_collider"){
		
			// Starts gear04ani, which waits one second before firing gear04's trigger.
			StartCoroutine ("gear04ani");
		}
		if (col.gameObject.name == "gear05_collider") {
			Debug.Log ("hit gear05_collider");
			anim05 = this.gear05.GetComponent<Animator> ();
			anim05.SetTrigger ("Trigger05");		//gear05的動畫觸發
		}
		if(col.gameObject.tag == "death")			//以tag辨識掉落物件
		{
			// The death pose and the dead flag are set at once, so they play while the coroutine
			// waits three seconds.
			StartCoroutine ("death");
			animcontroller.SetInteger ("anim", 4);	//女主角的動畫
			lightAni.SetBool ("dead", true);		//小精靈的動畫
			Debug.Log ("Dead");
		}
		if(col.gameObject.name == "pass")			//碰觸過關房後
		{
			getscore ();
			Debug.Log ("pass");
			// Only the ones-digit image is turned on here.
			scoremunber.enabled = true;				//顯示計分板數字
		}
	}

	IEnumerator gear04ani(){						//always觸發
		yield return new WaitForSeconds (1.0f);
		// gear04's Animator is looked up each time this coroutine runs.
		anim04 = gear04.GetComponent<Animator> ();
		anim04.SetTrigger ("Trigger04");			//gear04的動畫觸發
	
	}
	/// <summary>
	/// This coroutine is not started in this class. It stops the player, waits five seconds, moves
	/// the player to start, and sets the ones digit and score to zero.
	/// </summary>
	public IEnumerator respawndelay()				//掉落後的延遲重生
	{
		player.enabled = false;							//先取消玩家的移動
		player.GetComponent<Rigidbody2D> ().velocity = Vector3.zero;	//取消玩家的移動
		yield return new WaitForSeconds (5f);
		player.transform.position = start.position;
		CountFog2_2.count2_2 = 0;
		CountFog2_2.score2_2 = 0;
		player.enabled = true;							//允許玩家的移動
	}

	IEnumerator lightsave()							//小精靈與女主角的LightSave
	{
		yield return  new WaitForSeconds (1.0f);
		Debug.Log ("EndSave");
		lightAni.SetInteger ("LightSave", 0);
		animcontroller.SetInteger ("anim", 0);
	}

	public IEnumerator death(){							//死亡音樂
		deathmusic.PlayOneShot (DeathMusic, 0.9f);
		yield return new WaitForSeconds (3.0f);
		SceneManager.LoadScene("Loading");
		Loading.loadName = "Level02_2";
		// These resets run straight after the LoadScene call returns, in the same coroutine step.
		CountFog2_2.count2_2 = 0;					//分數歸零
		CountFog2_2.score2_2 = 0;					//分數歸零

	}

	/// <summary>
	/// Stars by score: exactly 8 gives three stars, any other score of 4 or more gives two, and
	/// anything below 4 gives one. Example: a score of 5 shows star1 and star2.
	/// </summary>
	void getscore(){								//過關後
		countmusic.PlayOneShot (CountMusic, 0.9f);	//播放音樂
		bgmmusic.PlayOneShot (BgmMusic, 0.1f);		//播放音樂
		player.enabled = false;						//停止玩家的移動
		// Zeroing the velocity stops the Rigidbody2D from drifting once the Player component is
		// turned off.
		player.GetComponent<Rigidbody2D> ().velocity = Vector3.zero;//停止玩家的移動
		animcontroller.enabled = false;				//停止女主角的動畫
		gameObject.SetActive (false);				//關掉光源
		passpanel.SetActive (true);					//開啟過關畫面
		BGAni.SetTrigger("Bg");
		StartCoroutine ("passani");					//過關畫面的播放

		if (CountFog2_2.score2_2 == 8) {			//分數的判斷式
			star1.SetActive (true);					//三顆星星
			star2.SetActive (true);					
			star3.SetActive (true);
		} else if (CountFog2_2.score2_2 >= 4) {		//分數的判斷式				
			star1.SetActive (true);					//兩顆星星
			star2.SetActive (true);
			star3.SetActive (false);
		} else {									//分數的判斷式
			star1.SetActive (true);					//一顆星星
			star2.SetActive (false);
			star3.SetActive (false);
		}
	}

	public IEnumerator passani()					//破關畫面的星星文字動畫
	{
		Dark1Ani = Dark1.GetComponent<Animator> ();
		Dark2Ani = Dark2.GetComponent<Animator> ();		//以上開始
		Dark3Ani = Dark3.GetComponent<Animator> ();
		Light1Ani = Light1.GetComponent<Animator> ();
		Light2Ani = Light2.GetComponent<Animator> ();
		Light3Ani = Light3.GetComponent<Animator> ();		//以上到這為取得其Animator的奧秘碼
		ComplAni.SetTrigger ("complete");		//觸發complete文字的動畫
		WordAni.SetTrigger("word");				//觸發word文字的動畫
		// After two seconds, all six star animators are triggered whatever the score.
		yield return new WaitForSeconds (2.0f);	//等待
		Dark1Ani.SetTrigger ("Dark");			//觸發Dark星星的動畫
		Dark2Ani.SetTrigger ("Dark");			//觸發Dark星星的動畫
		Dark3Ani.SetTrigger ("Dark");			//觸發Dark星星的動畫
		Light1Ani.SetTrigger ("Light");								
		Light2Ani.SetTrigger ("Light");								
		Light3Ani.SetTrigger ("Light");								
	}

	//按鈕一
	public void renew(){							//是讀取按鈕
		// Reloads Level02_2 through the Loading scene and puts the time scale back to normal.
		SceneManager.LoadScene("Loading");
		Loading.loadName = "Level02_2";
		Time.timeScale = 1;
	}
	//按鈕三
	public void next03_2(){
		
		// Moves on to Level03_2 through the Loading scene.
		Loading.loadName = "Level03_2";
		SceneManager.LoadScene ("Loading");
		Time.timeScale = 1;
	}

}
