using UnityEngine;
public class InfrontCamera : MonoBehaviour {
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
        // Scaling by 1.1 makes this layer move faster than the hero; a hero at x 50 with zero
        // offset puts it at x 55, so it reads as foreground.
        transform.position = ((player.transform.position + offset) * 1.1f);
    }
    void FixedUpdate()
    {
    }
}
