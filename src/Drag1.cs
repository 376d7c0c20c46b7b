/*
 * Does the same gear dragging as Drag, with the mirrored clone and girl animation, but also steps
 * a gear tutorial. Dragging the object named tea01gear01_1 hides tea04 and, a second later, opens
 * the tea05 hints and gear01_2. Dragging tea01gear01_2 ends the tutorial a second later: it hides
 * the tea05 hints, sets Trigger.t06 and shows tea06obj and changebtn. Which step runs depends only
 * on the name of the object assigned to gear02.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class Drag1 : MonoBehaviour {
    //初始化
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

    //教學
    public GameObject tea01gear01;
    public Image tea04;
    public Image tea05;
    Renderer tea05_2ren;
    public GameObject tea05obj;
    public GameObject tea05_2obj;
    bool t05 = false;
    public GameObject tea06obj;
    public GameObject changebtn;
    public GameObject gear01_2; 

    void Start()
    {
        GirlAni = Girl.GetComponent<Animator>();
        gear01_2.GetComponent<Collider2D>().enabled = true;
    }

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

                // While pressing on a layer-8 collider, the tea04 hint is hidden when gear02 is
                // named tea01gear01.
                if (gear02.gameObject.name == "tea01gear01")
                {
                    tea04.enabled = false; //關閉視角外操作
                }

            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (drag)
            {
                Switch = true;
            }
        }



    }

    void OnMouseDrag()
    {
        if (drag)
        {
            //動畫:clone cube
            gear02clone.SetActive(true);
            touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            gear02clone.transform.position = new Vector3(2 * gear02.transform.position.x - touchPos.x, 2 * gear02.transform.position.y - touchPos.y, 3);
            Debug.Log(gear02clone.gameObject.name + gear02clone.transform.position);

            //角色動畫
            GirlAni.SetInteger("anim", 7);

           //教學結束
           if (gear02.gameObject.name == "tea01gear01_2") 
           {
               Debug.Log("tea05_2");
                // The renderer is cached before the coroutine starts because tea05_2fun uses it
                // after its wait.
                tea05_2ren = tea05_2obj.GetComponent<Renderer>();
                t05 = false;
                // This is started on every drag frame, so several waits can overlap, and each
                // later one repeats the same hides and activations.
                StartCoroutine("tea05_2fun"); //教學結束指示

            }

            //教學開始
            if (gear02.gameObject.name == "tea01gear01_1")
            {
                tea04.enabled = false; //關閉視角外操作
                // This is also restarted each drag frame, and the repeated runs set the same
                // state.
                StartCoroutine("gear01"); //教學開始指示

            }


        }
    }

    void StopAni()
    {
        GirlAni.SetInteger("anim", 0);
        Debug.Log("StopAni");
    }

    //教學
    IEnumerator gear01()
    {
        // After one second, swaps the first gear hint for the tea05 hints and makes gear01_2
        // active and clickable.
        yield return new WaitForSeconds(1f);
        tea01gear01.SetActive(false);
        t05 = true; //開啟tut5
        gear01_2.GetComponent<Collider2D>().enabled = true;
        tea05obj.SetActive(true);
        tea05_2obj.SetActive(true);
        gear01_2.SetActive(true);
    }

    IEnumerator tea05_2fun()
    {
        yield return new WaitForSeconds(1f);
        tea05_2ren.enabled = false;
        tea05.enabled = false;
        // t06 is static, so this opens Trigger.teach06 for the next tutorial step.
        Trigger.t06 = true; //開啟tut6
        tea06obj.SetActive(true);
        changebtn.SetActive(true);

    }





}
