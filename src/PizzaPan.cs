/*
 * Moves a pizza pan through fixed local positions between the topping area and the oven, and
 * handles clicks that push it in or pull it out. OvenDoor calls EnterBakingPan after the door
 * opens and PulloutBakingTrayFromOven after baking. Each of these arms a one-shot flag that
 * OnMouseDown uses up. A push calls NowDoorClose, and a pull runs BakedE, which brings the pan
 * back and calls OvenDoorClosed. The collider is resized for each stage and is off while the tray
 * is in the oven.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PizzaPan : MonoBehaviour 
{
    public BoxCollider _boxCollider;
    public bool canPullOutTray;
    public bool canPushInTray;
    public bool canInteract;

    public OvenDoor _ovenDoor;

    public GameObject hintUp;
    public GameObject hintDown;

    // Use this for initialization
    void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

    public void EnableColliderForSauceTransfer()
    {
        _boxCollider.enabled = true;
    }

    public void ColliderSetForTopping()
    {
        _boxCollider.center = new Vector3(0f, 0f, 0f);
        _boxCollider.size = new Vector3(1.5f, 0.4f, 1.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(7.09f, -4.02f, -11.67f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
    }

    public void EnterBakingPan()
    {
        StartCoroutine(EnterBakingPanE());
    }

    IEnumerator EnterBakingPanE()
    {
        yield return new WaitForSeconds(1f);
        canInteract = true;
        canPushInTray = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-4.35f, -9.9f, 7.83f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        //Pan Collider set turned off Insert mode
        _boxCollider.center = new Vector3(0f, 0f, 0f);
        // A 2 by 2 by 2 box gives a larger click area while the tray waits at the oven mouth.
        _boxCollider.size = new Vector3(2f, 2f, 2f);
        yield return new WaitForSeconds(1f);
        hintUp.SetActive(true);
    }

    public void PulloutBakingTrayFromOven()
    {
        StartCoroutine(PulloutBakingTrayFromOvenE());
    }

    public IEnumerator PulloutBakingTrayFromOvenE()
    {
        yield return new WaitForSeconds(1f);
        canPullOutTray = true;
        _boxCollider.enabled = true;
        hintDown.SetActive(true);
    }

    void OnMouseDown()
    {
        // Push is checked first. canInteract is set only by EnterBakingPanE, so clicks before the
        // door opens do nothing.
        if(canPushInTray && canInteract)
        {
            canPushInTray = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-4.35f, -9.9f, 11.81f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
            // With the collider off, no clicks reach the pan during baking;
            // PulloutBakingTrayFromOvenE turns it back on.
            _boxCollider.enabled = false;
            hintUp.SetActive(false);
            _ovenDoor.NowDoorClose();
        }
        else if(canPullOutTray && canInteract)
        {
            canPullOutTray = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-4.35f, -9.9f, 7.83f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
            hintDown.SetActive(false);
            StartCoroutine(BakedE());
        }
    }

    IEnumerator BakedE()
    {
        yield return new WaitForSeconds(1f);
        // Starts 1 s after the 0.5 s pull-out move, then carries the pan back to the topping area.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(7.17f, -4.02f, -11.67f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        _ovenDoor.OvenDoorClosed();
    }
}
