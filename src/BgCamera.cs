using UnityEngine;
//背景視角移動
public class BgCamera : MonoBehaviour {
	//角色
	public GameObject player;

	private Vector3 offset;

	//初始化
	void Start()
	{
		offset = transform.position - player.transform.position;
	}

	//視角移動
	void LateUpdate()
	{
		// Scales the whole followed position by 0.1, so this layer moves a tenth as far as the
		// hero; a hero at x 50 with zero offset puts the camera at x 5.
		transform.position = ((player.transform.position+offset)*0.1f);
	}
	void FixedUpdate()
	{
	}
}
