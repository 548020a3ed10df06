/*
 * Every frame, casts a ray from the mouse through the given camera and records whether it hits an
 * object tagged CupCake, keeping that hit. ChangeCup is called after selectCup has been set. It
 * uses the stored hit to show item selectCup on the CupCake_Topping at childIndex under the hit's
 * AfterBaking child, then deactivates this object a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CupCake_RayCastTopping : MonoBehaviour
{

    public int childIndex;
    public Camera camera;
    RaycastHit hit;
    public bool canDraw;
    public int selectCup;

    SoundController soundController;
    // Use this for initialization
    void Start()
    {
        soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        Debug.DrawRay(ray.origin, ray.direction * 10, Color.yellow);

        // canDraw changes only when the ray hits something. A frame with no hit leaves it as it
        // was.
        if (Physics.Raycast(ray, out hit))
        {
            Debug.Log("Ray Hit " + hit.transform.name);
            if (hit.transform.tag == "CupCake")
            {
                Debug.Log(hit.transform.name);
                canDraw = true;
            }
            else
            {
                canDraw = false;
            }

        }
    }

    public void ChangeCup()
    {
        //change cup of main picture
        hit.transform.FindChild("AfterBaking").transform.GetChild(childIndex).GetComponent<CupCake_Topping>().EnableItem(selectCup);

        Debug.Log(hit.transform.gameObject.name + " changeCupCalled");
        StartCoroutine(DisableLaterE());
    }

    IEnumerator DisableLaterE()
    {
        yield return new WaitForSeconds(1);
        this.gameObject.SetActive(false);
    }
}
