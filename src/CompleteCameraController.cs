/*
 * Keeps this object at its starting offset from the player, recomputed in LateUpdate after the
 * player has moved each frame.
 */
using UnityEngine;

public class CompleteCameraController : MonoBehaviour {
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
        transform.position = player.transform.position + offset;
    }
    void FixedUpdate()
    {
    }
}
