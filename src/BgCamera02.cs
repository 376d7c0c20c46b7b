using UnityEngine;
public class BgCamera02 : MonoBehaviour {
    public GameObject player;

    private Vector3 offset;

    //初始化
    void Start()
    {
        offset = transform.position - player.transform.position * 0.2f;
    }

    //視角移動
    void LateUpdate()
    {
        // Scales the hero's position by 0.2, so this layer moves twice as far as the 0.1 layer; it
        // starts where it was placed.
        transform.position = player.transform.position * 0.2f + offset;
    }
    void FixedUpdate()
    {
    }
}
