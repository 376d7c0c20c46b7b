/*
 * Lets the player drag a layer-8 gear. A press over it sets drag, dragging shows gear02clone
 * mirrored through gear02's position and plays the girl's drag animation, and releasing resets the
 * animation on the next frame.
 */
using UnityEngine;
public class Drag : MonoBehaviour {
    public GameObject Girl;
    Animator GirlAni;

    bool clonetime = false;
    bool drag = false;
    public float speed = 0.1f;
    Vector2 touchPos;
    public GameObject gear02clone;
    public GameObject Floor;
    public GameObject gear02;
    bool Switch = false;

    // Use this for initialization
    void Start()
    {
        GirlAni = Girl.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Switch)
        {

            StopAni();
            Switch = false;
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButton(0))
        {
            // The mask 1 << 8 lets the 10-unit ray hit only layer-8 colliders.
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 10, 1 << 8);
            if (hit.collider)
            {
                Debug.DrawLine(ray.origin, hit.transform.position, Color.red, 0.1f, true);
                Debug.Log(hit.transform.name);
                Debug.Log("Target Position: " + hit.collider.gameObject.transform.position);

                if (hit.collider.gameObject.layer == 8)
                {
                    drag = true;
                    Debug.Log(drag + "  drag");
                }

            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (drag)
            {
                // Switch defers StopAni to the start of the next Update.
                Switch = true;
            }
        }

    }

    /// <summary>
    /// Unity calls this each frame the mouse stays held after pressing on this object's collider.
    /// </summary>
    void OnMouseDrag()
    {
        if (drag)
        {
            gear02clone.SetActive(true);
            touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Reflects the pointer through the gear: a gear at (1, 0) and a pointer at (3, 2) put
            // the clone at (-1, -2, 3).
            gear02clone.transform.position = new Vector3(2 * gear02.transform.position.x - touchPos.x, 2 * gear02.transform.position.y - touchPos.y, 3);
            Debug.Log(gear02clone.gameObject.name + gear02clone.transform.position);

            GirlAni.SetInteger("anim", 7);
        }
    }

    void StopAni()
    {
        GirlAni.SetInteger("anim", 0);
        Debug.Log("StopAni");
    }
}
