/*
 * Pot in the sauce step whose mouse handling runs through three phases in order. The first drag
 * tweens the cap aside and sets _ingredients.canOperate. After CanOpenCapAgain, the next drag
 * tweens the cap the other way, reparents it and sends MixerCapToOpenE to the manager. After
 * CanTransferMixture, the pot itself can be dragged until it touches MixerParent, which starts a
 * pour and sends PlayMixerAnimationE.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PotForSauce : MonoBehaviour
{
    public GameObject potCap;
    public GameObject potCapHint;

    public FlourExtraIngredients _ingredients;

    public bool isFirstTimeClick = true;
    public bool isSecondTimeClick;
    public GameObject hint2;
    public GameObject potCapParent;
    public GameObject pot;
    public MANAGER_PizzaMaking _manager;
    


    private Vector3 screenSpace;
    private Vector3 offset;
    public Vector3 returningPos;

    public bool canTransferMixture;

    private bool isCollided;
    public GameObject hintForTransfer;


    void Start()
    {
        StartCoroutine(StartE());
    }

    IEnumerator StartE()
    {
        yield return new WaitForSeconds(1.5f);
        potCapHint.SetActive(true);
    }
    
    void Update()
    {
        
    }

    
    private void OnMouseDown () 
    {   

        // The grab offset keeps the grabbed point under the cursor during the drag. It is captured
        // only in the transfer phase, the only phase that moves the pot.
        if (canTransferMixture && !isCollided)
        {
            screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
        }
    }

    void OnMouseUp()
    {
        if (canTransferMixture && !isCollided)
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z),
            "time",
            .5f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
    }

    void OnMouseDrag()
    {
        if (isFirstTimeClick)
        {
            isFirstTimeClick = false;
            
            // The second tween is delayed 0.5 s, the length of the first. The cap moves to x
            // -0.1444, y 0.0398, then straight down to y -0.0398.
            iTween.MoveTo(potCap.gameObject,
                iTween.Hash("position", new Vector3(-0.1444f, 0.0398f, 0f), "time", .5f, "islocal", true, "easetype",
                    iTween.EaseType.linear));
            iTween.MoveTo(potCap.gameObject,
                iTween.Hash("position", new Vector3(-0.1444f, -0.0398f, 0f), "time", .5f, "delay", 0.5f, "islocal", true,
                    "easetype", iTween.EaseType.linear));
            potCapHint.SetActive(false);

            _ingredients.canOperate = true;

        }
        else if(isSecondTimeClick)
        {
            isSecondTimeClick = false;
            // Mirror of the first opening, at x 0.1444.
            iTween.MoveTo(potCap.gameObject,
                iTween.Hash("position", new Vector3(0.1444f, 0.0398f, 0f), "time", .5f, "islocal", true, "easetype",
                    iTween.EaseType.linear));
            iTween.MoveTo(potCap.gameObject,
                iTween.Hash("position", new Vector3(0.1444f, -0.0398f, 0f), "time", .5f, "delay", 0.5f, "islocal", true,
                    "easetype", iTween.EaseType.linear));

            hint2.SetActive(false);
            // CapRemoveAgainE waits 1.2 s, so both cap tweens, which end at 1.0 s, have finished
            // before the cap is reparented.
            StartCoroutine(CapRemoveAgainE());
        }
        else if (canTransferMixture && !isCollided)
        {   
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
            transform.position = new Vector3(curPosition.x, curPosition.y, transform.position.z);
            // The pot can go up and sideways but not below its rest height. A drag that would take
            // local y under returningPos.y is clamped back to it.
            if(transform.localPosition.y < returningPos.y)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, returningPos.y, transform.localPosition.z);
            }

        }
    }
    

    IEnumerator CollidedE()
    {
        hintForTransfer.SetActive(false);

        yield return new WaitForSeconds(.1f);
        
        // The pot moves to a fixed local spot, then slides along x while tilting to 70 degrees on
        // z. The manager message is sent at once, not after the tilt ends.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-13.178f, -0.96f, 12.47f),
            "time",
            .5f, "islocal", true, "easetype", iTween.EaseType.linear));  
        yield return new WaitForSeconds(0.5f);

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-13.496f, -0.96f, 12.47f),
            "time",
            .5f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 70f),
            "time",
            .5f, "islocal", true, "easetype", iTween.EaseType.linear));

        _manager.SendMessage("PlayMixerAnimationE");

    }
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "MixerParent")
        {
            // isCollided is never cleared in this class, so only the first contact starts the
            // pour, and dragging and returning stop from then on.
            if (!isCollided)
            {
                isCollided = true;
                StartCoroutine(CollidedE());
            }
        }
    }

    public void CanTransferMixture()
    {
        hintForTransfer.SetActive(true);
        canTransferMixture = true;
    }



    IEnumerator CapRemoveAgainE()
    {
        yield return new WaitForSeconds(1.2f);

        potCap.transform.parent = potCapParent.transform;
        
        
        
        _manager.SendMessage("MixerCapToOpenE");
    }

    public void CapMoveBackAfterIngredientsDone()
    {
        // The cap is reparented to the pot first, so the local positions below are in the pot's
        // space. It comes in above the side it left from and settles at local y 0.035.
        potCap.transform.parent = pot.transform;

        iTween.MoveTo(potCap.gameObject,
            iTween.Hash("position", new Vector3(-0.1444f, 0.0398f, 0f), "time", .5f, "islocal", true, "easetype",
                iTween.EaseType.linear));
        iTween.MoveTo(potCap.gameObject,
            iTween.Hash("position", new Vector3(0f, 0.035f, 0f), "time", .5f, "delay", 0.5f, "islocal", true, "easetype",
                iTween.EaseType.linear));
    }

    public void CapMoveBack()
    {
        potCap.transform.parent = pot.transform;

        iTween.MoveTo(potCap.gameObject,
            iTween.Hash("position", new Vector3(0.1444f, 0.0398f, 0f), "time", .5f, "islocal", true, "easetype",
                iTween.EaseType.linear));
        iTween.MoveTo(potCap.gameObject,
            iTween.Hash("position", new Vector3(0f, 0.035f, 0f), "time", .5f, "delay", 0.5f, "islocal", true, "easetype",
                iTween.EaseType.linear));
    }

    public void CanOpenCapAgain()
    {
        hint2.SetActive(true);
        isSecondTimeClick = true;
    }
}
