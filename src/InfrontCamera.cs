using UnityEngine;
public class InfrontCamera : MonoBehaviour {
    public GameObject player;

    private Vector3 offset;

    //初始化
    void Start()
    {
        offset = transform.position - player.transform.position * 1.1f;
    }

    //視角移動
    void LateUpdate()
    {
        // The hero's position is scaled by 1.1, so this layer moves faster than the hero and reads
        // as foreground; it starts where it was placed.
        transform.position = player.transform.position * 1.1f + offset;
    }
    void FixedUpdate()
    {
    }
}
