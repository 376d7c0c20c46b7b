using UnityEngine;
//背景視角移動
public class BgCamera : MonoBehaviour {
	//角色
	public GameObject player;

	private Vector3 offset;

	//初始化
	void Start()
	{
		offset = transform.position - player.transform.position * 0.1f;
	}

	//視角移動
	void LateUpdate()
	{
		// Scales the hero's position by 0.1, so this layer moves a tenth as far as the hero; it
		// starts where it was placed.
		transform.position = player.transform.position * 0.1f + offset;
	}
	void FixedUpdate()
	{
	}
}
