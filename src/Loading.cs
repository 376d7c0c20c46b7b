/*
 * Loading screen that starts loading the scene named by the static loadName in the background,
 * copying its progress into a fill bar and a percentage text each frame; while go is set, Update
 * loads that scene directly once the fill reaches exactly 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
    public static string loadName;

    public GameObject LoadingScene;//載入場景中的購物車 (遮罩物件)
    public Image LoadingBar; //Loaing進度條用的圖片
    public float loadingTime; //Loading的讀取時間(顯示時間)

    public Text txtLoad;//Loaing中的0%-100%的進度文字
    public bool isWait = true; //看要不要等待
    public bool go = true;//開啟進度條讀取

    void Start()
    {
        
        StartCoroutine("DisplayLoadingScreen");
        isWait = true;//要等待
        LoadingBar.fillAmount = 0;//將購物車遮罩尺寸設定為0
        loadingTime = 0;//讀取時間歸零
    }

    public void Update()
    {
        if (go)
        {
            if (LoadingBar.fillAmount == 1)
            {
                isWait = false;//讀取完畢就能夠繼續
            }
            if (!isWait)
            {
                Application.LoadLevel(loadName);
            }
            else
            {

            }
        }
    }

    IEnumerator DisplayLoadingScreen()
    {
        AsyncOperation async = Application.LoadLevelAsync(loadName);
        while (!async.isDone)
        {
            // progress runs from 0 to 1, so a progress of 0.45 is shown as 45%.
            txtLoad.text = (async.progress * 100).ToString() + "%";
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }
}
