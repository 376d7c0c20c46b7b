using UnityEngine;
public class BgCamera02 : MonoBehaviour {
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
        // Scales the followed position by 0.2, so this layer moves twice as far as the 0.1 layer;
        // a hero at x 50 with zero offset puts it at x 10.
        transform.position = ((player.transform.position + offset) * 0.2f);
    }
    void FixedUpdate()
    {
    }
}
