/*
 * Handles one level's player events. Each trigger entry is matched by tag or name to fire gear
 * animations, a short light-save pose, a death sequence that reloads Level02 through the Loading
 * scene, or the pass screen. Start stores the audio sources and animators that these handlers use,
 * so they rely on it having run; it also plays the intro movie. getscore gives stars from
 * CountFog2.score2 and starts passani, which times the text and star animations.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Trigger2 : MonoBehaviour {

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
	/// <summary>
	/// This field hides the inherited gameObject property. In this class, gameObject means this
	/// assigned object (the light to switch off), not the object the script sits on.
	/// </summary>
	public GameObject gameObject;   	//關燈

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

	public Image scoremunber;			//個位數分數
	public Image scoremunber2;			//十字數分數

	private Animator BGAni;				//動畫宣告區
	private Animator WordAni;
	private Animator ComplAni;
	private Animator Dark1Ani;
	private Animator Dark2Ani;
	private Animator Dark3Ani;
	private Animator Light1Ani;
	private Animator Light2Ani;
	private Animator Light3Ani;
	private Animator animcontroller;	//女主角動畫宣告
	private Animator lightAni;      	//小精靈動畫宣告
	private Animator gear03Ani;         //齒輪動畫宣告
	public Transform start;				//玩家的position

	public float speed = 0.2f;			//旋轉速度
	private Quaternion quate = Quaternion.identity;	


	public ParticleSystem smoke1;		//關燈的煙霧
	public GameObject smoke2;			//關燈的煙霧
	public GameObject smoke3;			//關燈的煙霧
	public GameObject smoke4;			//關燈的煙霧

	public GameObject gear05;           //gear05齒輪物件
	private Animator anim05;            //gear05動畫

	public GameObject gear02;			//gear02 flower物件
	private Animator anim02;			//gear02 flower動畫
	public GameObject gear02_2;			//gear02齒輪物件
	private Animator anim02_2;			//gear02齒輪動畫
	private int i;						//讓gear02循環旋轉的計次器
	private bool gear02btn;				//gear02動音樂的bool
	public GameObject gear01clone;

	private Player player;				//判斷玩家是否碰觸物件


	void Start () {
		// Finds the first active Player. If none exists, later uses of player throw.
		player = FindObjectOfType<Player> ();		//取得Player的奧秘碼
		deathmusic = DeathObject.GetComponent<AudioSource> ();	//取得deathsound的奧秘碼
		countmusic= CountObject.GetComponent<AudioSource> ();	//取得countsound的奧秘碼
		bgmmusic = BgmObject.GetComponent<AudioSource> ();		//取得bgmmusic的奧秘碼
		animcontroller = girl.GetComponent<Animator> ();		//取得girl動畫的奧秘碼
		lightAni = light.GetComponent<Animator> ();				//取得light動畫的奧秘碼
		// Plays the intro movie full-screen on handheld platforms, on a black background with
		// minimal controls.
		Handheld.PlayFullScreenMovie ("Level02_1.mp4",Color.black,FullScreenMovieControlMode.Minimal);
		BGAni = PassBG.GetComponent<Animator>();				//過關畫面動畫奧秘碼
		WordAni = PassWord.GetComponent<Animator>();			//過關畫面動畫奧秘碼
		ComplAni = PassComplete.GetComponent<Animator>();		//過關畫面動畫奧秘碼
	}

	void Update () {
		// A new gearblacksmoke coroutine starts every frame. Each one only waits through three
		// two-second delays and ends, so it changes nothing.
		StartCoroutine ("gearblacksmoke");		//關燈後的煙霧效果
		if (gear02btn) {						//關燈到gear02動畫觸發前gear02_2會旋轉，加此if判斷式，是為了解決旋轉前後旋轉角度不統一
			// Once gear03 has been hit, this forces gear02_2's z rotation to zero on every frame.
			quate.eulerAngles = new Vector3 (0, 0, 0);
			gear02_2.transform.rotation = quate;
		}

	}


	/// <summary>
	/// The branches are separate ifs, not else-if, so one collider whose tag and name both match
	/// runs more than one branch.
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
			// The gear03 Animator is taken from the touched collider's own object.
			gear03Ani = col.GetComponent<Animator>();
			gear03Ani.SetTrigger ("Push");			//藉由Animator來做出齒輪轉動的動畫
			anim02 = gear02.GetComponent<Animator> ();
			anim02.SetTrigger ("Trigger02");		//gear02_flower的動畫觸發
			anim02_2 = gear02_2.GetComponent<Animator>();
			anim02_2.SetTrigger ("Trigger02");		//gear02的動畫觸發
			gear02btn = true;						//gear02的動畫已觸發
		}
		if (col.gameObject.name == "gear05_collider") {
			anim05 = this.gear05.GetComponent<Animator> ();
			anim05.SetTrigger ("Trigger05");		//gear05的動畫觸發
		}
		if(col.gameObject.tag == "death")			//以tag辨識掉落物件
		{
			// The death pose and the dead flag are set at once, so they play during the
			// coroutine's one-second wait before the scene loads.
			StartCoroutine ("death");
			Debug.Log ("Dead");
			animcontroller.SetInteger ("anim", 4);	//女主角的動畫
			lightAni.SetBool ("dead", true);		//小精靈的動畫
		}
		if(col.gameObject.name == "pass")			//碰觸過關房後
		{
			getscore ();
			Debug.Log ("pass");
			scoremunber.enabled = true;				//顯示計分板數字
			scoremunber2.enabled = true;			//顯示計分板數字
		}
	}

	IEnumerator lightsave()						//小精靈與女主角的LightSave
	{
		yield return  new WaitForSeconds (1.0f);
		Debug.Log ("EndSave");
		lightAni.SetInteger ("LightSave", 0);		//回到原動畫
		animcontroller.SetInteger ("anim", 0);		//回到原動畫
	}


	/// <summary>
	/// This coroutine is not started inside this class. It stops the player and its velocity, waits
	/// three seconds, moves the player to start, and sets CountFog2's ones digit and score to zero
	/// before allowing movement again.
	/// </summary>
	public IEnumerator respawndelay()		//掉落後的延遲重生
	{
		player.enabled = false;				//先取消玩家的移動
		player.GetComponent<Rigidbody2D> ().velocity = Vector3.zero;	//取消玩家的移動
			yield return new WaitForSeconds (3f);		//等待
		player.transform.position = start.position;		//智從玩家回到開始點
		CountFog2.count2 = 0;							//分數歸零
		CountFog2.score2 = 0;							//分數歸零
		player.enabled = true;							//允許玩家的移動
	}

	public IEnumerator death(){							//死亡音樂
		deathmusic.PlayOneShot (DeathMusic, 0.9f);
		yield return new WaitForSeconds (1.0f);		
		SceneManager.LoadScene("Loading");
		Loading.loadName = "Level02";
	}



	/// <summary>
	/// Stars by score: exactly 10 gives three stars, any other score of 4 or more gives two, and
	/// anything lower gives one. Example: a score of 7 shows only star1 and star2.
	/// </summary>
	void getscore(){										//過關後
		countmusic.PlayOneShot (CountMusic, 0.9f);			//播過關音樂
		bgmmusic.PlayOneShot (BgmMusic, 0.1f);				//播背景音樂
		gameObject.SetActive (false);						//關掉光源
		passpanel.SetActive (true);							//開啟過關畫面
		// Turning off the Player component stops its own updates, and zeroing the velocity stops
		// the Rigidbody2D from drifting on.
		player.enabled = false;
		player.GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
		animcontroller.enabled = false;						//停止女主角的動畫
		BGAni.SetTrigger("Bg");
		StartCoroutine ("passani");							//過關畫面的播放

		if (CountFog2.score2 == 10) {										//分數的判斷式
			star1.SetActive (true);											//三顆星星
			star2.SetActive (true);
			star3.SetActive (true);
		} else if (CountFog2.score2 >= 4) {									//分數的判斷式
			star1.SetActive (true);											//兩顆星星
			star2.SetActive (true);
			star3.SetActive (false);
		} else {														//分數的判斷式
			star1.SetActive (true);											//一顆星星	
			star2.SetActive (false);
			star3.SetActive (false);
		}
	}


	/// <summary>
	/// Only waits six seconds in total and does nothing else.
	/// </summary>
	public IEnumerator gearblacksmoke(){						//遊戲一開始的煙霧特效
		yield return new WaitForSeconds (2f);
		yield return new WaitForSeconds (2f);
		yield return new WaitForSeconds (2f);

	}
	public IEnumerator passani()							//破關畫面的星星文字動畫
	{
		Dark1Ani = Dark1.GetComponent<Animator> ();
		Dark2Ani = Dark2.GetComponent<Animator> ();			//以上開始
		Dark3Ani = Dark3.GetComponent<Animator> ();
		Light1Ani = Light1.GetComponent<Animator> ();
		Light2Ani = Light2.GetComponent<Animator> ();
		Light3Ani = Light3.GetComponent<Animator> ();		//以上到這為取得其Animator的奧秘碼
		ComplAni.SetTrigger ("complete");		//觸發complete文字的動畫
		WordAni.SetTrigger("word");				//觸發word文字的動畫
		// After the two-second wait, all six star animators get their triggers, whatever number of
		// stars the score shows.
		yield return new WaitForSeconds (2.0f);	//等待
		Dark1Ani.SetTrigger ("Dark");			//觸發Dark星星的動畫
		Dark2Ani.SetTrigger ("Dark");			//觸發Dark星星的動畫
		Dark3Ani.SetTrigger ("Dark");			//觸發Dark星星的動畫
		Light1Ani.SetTrigger ("Light");			//觸發light星星的動畫							
		Light2Ani.SetTrigger ("Light");			//觸發light星星的動畫						
		Light3Ani.SetTrigger ("Light");			//觸發light星星的動畫
	}

	//按鈕一
	public void renew(){							//是讀取按鈕
		SceneManager.LoadScene("Loading");
		Loading.loadName = "Level02";
		Time.timeScale = 1;
	}

}
