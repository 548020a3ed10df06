/*
 * Drives a draggable olive oil bottle that pours into the object named Bowl and reports to a
 * shared FlourExtraIngredients instance. OnMouseDown takes that instance's isAnyToolInProcess
 * lock, lifts the cap and sets canMove so that OnMouseDrag can move the bottle. OnMouseUp releases
 * the lock and returns the bottle and cap. Touching Bowl clears canInteractOther, disables
 * boxCollider and runs CollidedE, which tilts the bottle, grows the liquid and plays sound and
 * animation. It then restores the cap, flags and position and calls ExtraIngredientDone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OliveOil : MonoBehaviour
{
    public BoxCollider boxCollider;
    public GameObject liquidDropping;
    public Vector3 returningPos;
    public bool canTransferMixture;
    bool isCollided;
    public Animation _animations;

    Vector3 screenSpace;
    Vector3 offset;

    public float bottomLimit;

    public GameObject cap;

    bool isMouseDown;

    // Use this for initialization
    public FlourExtraIngredients _extraIngredients;
    public bool canMove;

    SoundController _soundController;

    void Start () 
	{
        // The rest position is read from the scene placement at Start, which replaces any value
        // set in the Inspector.
        returningPos = transform.localPosition;
        bottomLimit = transform.position.y;
        _soundController = FindObjectOfType<SoundController>();
    }
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnMouseDrag ()
	{
        if (canTransferMixture && !isCollided && canMove)
        {
            Vector3 curScreenSpace = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPosition =Camera.main.ScreenToWorldPoint (curScreenSpace) +offset;
            transform.position = new Vector3 (curPosition.x, curPosition.y, this.transform.position.z);
            if(transform.localPosition.y < returningPos.y)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, returningPos.y, transform.localPosition.z);
            }
        }
	}

	void OnMouseDown ()
	{
        // Only one tool may be in process at a time. The press is refused while another tool holds
        // isAnyToolInProcess or while canOperate is false, and an accepted press takes the lock.
        if (canTransferMixture && !isCollided && !_extraIngredients.isAnyToolInProcess && _extraIngredients.canOperate)
        {
            canMove = true;
            _extraIngredients.isAnyToolInProcess = true;
            isMouseDown = true;
            screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));

            // The cap lifts over 0.3 s. CapDisableE hides it only if the button is still held
            // after that time, so a quick click leaves the cap visible.
            iTween.MoveTo(cap.gameObject, iTween.Hash("position", new Vector3(0f, 0.1f, 0f), "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
            StartCoroutine(CapDisableE());
        }
		
	}

    IEnumerator CapDisableE()
    {
        yield return new WaitForSeconds(0.3f);
        if (isMouseDown)
        {
            cap.SetActive(false);
        }
    }

	void OnMouseUp ()
	{
        // Also needs canInteractOther, which is false during a pour, so a release mid-pour does
        // not drop the lock or send the bottle back.
        if (canTransferMixture && !isCollided && _extraIngredients.canInteractOther && _extraIngredients.canOperate)
        {
            canMove = false; 
            _extraIngredients.isAnyToolInProcess = false;
            isMouseDown = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
            cap.SetActive(true);
            iTween.MoveTo(cap.gameObject, iTween.Hash("position", new Vector3(0f, 0.055f, 0f), "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.name == "Bowl" && !isCollided)
		{
            _extraIngredients.canInteractOther = false;
            isCollided = true;
            // Together with isCollided, disabling the collider keeps the pour from starting again.
            boxCollider.enabled = false;
            StartCoroutine(CollidedE());
        }
    }

	/// <summary>
	/// Timeline: after 0.1 s the bottle moves to the pour spot in 0.5 s. It then tilts to 70
	/// degrees while liquidDropping scales to 2, and 4 s of pouring follow. Next it untilts and the
	/// liquid shrinks to 0, and 0.5 s later the state is restored.
	/// </summary>
	IEnumerator CollidedE ()
	{
		yield return new WaitForSeconds (0.1f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.93f, 0.78f, 3.02f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3(0, 0, 70f),"time", 0.5f,"islocal", true,"easetype", iTween.EaseType.linear));
        iTween.ScaleTo(liquidDropping.gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        _soundController.PlayLiquidTransfer();
        _animations.enabled = true;
		yield return new WaitForSeconds (4f);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(liquidDropping.gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        _animations.enabled = false;
        _soundController.StopLiquidTransferSound();
		yield return new WaitForSeconds (0.5f);
        cap.SetActive(true);
        // Lock and interaction flags are released here, before the return motion finishes, so
        // other tools are usable at once.
        _extraIngredients.canInteractOther = true;
        _extraIngredients.isAnyToolInProcess = false;
        iTween.MoveTo(cap.gameObject, iTween.Hash("position", new Vector3(0f, 0.055f, 0f), "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
        // Two local moves: up 0.7 over 0.6 s, then a second move delayed 0.6 s that settles at
        // rest over 0.3 s.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y + 0.7f, returningPos.z), "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.3f, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));
        // Runs straight away, without waiting for the 0.9 s return motion.
        _extraIngredients.ExtraIngredientDone();
	}
}
