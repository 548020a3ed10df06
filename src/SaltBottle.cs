/*
 * Draggable shaker for the extra-ingredients step that shares locks with FlourExtraIngredients. A
 * press is accepted only when canOperate is set and no other tool is in process, and it then takes
 * that lock. Dragging it into the object named colliderName starts a one-time sequence. The
 * sequence moves it to collidePos, shows the particle, tilts to collideRot and shakes for
 * animTime. It then tilts back, hops home, frees the locks and reports ExtraIngredientDone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SaltBottle : MonoBehaviour
{
    public BoxCollider boxCollider;
    public GameObject particle;
    public Vector3 returningPos;
    public bool canTransferMixture;
    private bool isCollided;

    private Vector3 screenSpace;
    private Vector3 offset;

    public float bottomLimit;
    private bool isMouseDown;

    public FlourExtraIngredients _extraIngredients;
    public bool canMove;

    public TweenPosition _tweenPosSaltShake;
    public Vector3 collidePos;
    public Vector3 collideRot;
    public float animTime;
    public string colliderName;
    
    
    private void Start()
    {
        // The start position becomes the home that releases return to and the lowest height a drag
        // can reach.
        returningPos = transform.localPosition;
        bottomLimit = transform.position.y;
    }

    void Update()
    {
        
    }



    void OnMouseDrag()
    {
        // canMove is set only by an accepted press, so a drag that started while another tool held
        // the lock does nothing.
        if (canTransferMixture && !isCollided && canMove)
        {
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
            transform.position = new Vector3(curPosition.x, curPosition.y, transform.position.z);
            if(transform.localPosition.y < returningPos.y)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, returningPos.y, transform.localPosition.z);
            }
        }
    }

    private void OnMouseDown()
    {
        if (canTransferMixture && !isCollided)
        {
            if (!_extraIngredients.isAnyToolInProcess && _extraIngredients.canOperate)
            {
                canMove = true;
                _extraIngredients.isAnyToolInProcess = true;
                
                isMouseDown = true;
                screenSpace = Camera.main.WorldToScreenPoint(transform.position);
                offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
            }
        }
    }

    
    
    private IEnumerator CapDisableE()
    {
        yield return new WaitForSeconds(.3f);

        if (isMouseDown)
        {
        }
    }

    void OnMouseUp()
    {
        if (canTransferMixture && !isCollided)
        {
            // A release frees the lock only while canInteractOther is true. That flag is false
            // from contact until the sequence ends, so a release during the shake does not tween
            // the bottle home.
            if (_extraIngredients.canInteractOther && _extraIngredients.canOperate)
            {
                canMove = false;
                _extraIngredients.isAnyToolInProcess = false;
                isMouseDown = false;
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z),
                    "time",
                    .5f, "islocal", true, "easetype", iTween.EaseType.linear));
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == colliderName)
        {
            if (!isCollided)
            {
                _extraIngredients.canInteractOther = false;
                isCollided = true;
                // Disabling the collider, together with isCollided, makes the contact start the
                // sequence only once.
                boxCollider.enabled = false;
                StartCoroutine(CollidedE());
            }
        }
    }
    
    IEnumerator CollidedE()
    {
        yield return new WaitForSeconds(.1f);
        
        iTween.MoveTo(gameObject, iTween.Hash("position", collidePos,
            "time",
            .5f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        yield return new WaitForSeconds(0.5f);
        particle.SetActive(true);

        iTween.RotateTo(gameObject, iTween.Hash("rotation", collideRot,
            "time",
            .5f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        
        yield return new WaitForSeconds(0.5f);
        // The shake runs through the TweenPosition component for animTime seconds. Afterwards its
        // object's local position is zeroed to undo the offset the shake left.
        _tweenPosSaltShake.enabled = true;
        
        yield return new WaitForSeconds(animTime);
        _tweenPosSaltShake.enabled = false;
        _tweenPosSaltShake.gameObject.transform.localPosition = Vector3.zero;
        particle.SetActive(false);


        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f),
            "time",
            1f, "islocal", true, "easetype", iTween.EaseType.linear));


        yield return new WaitForSeconds(0.5f);

        // The locks are freed about 0.5 s into the 1 s tilt back. ExtraIngredientDone is called at
        // once, before the 0.6 s rise and the 0.3 s drop (delayed 0.6 s) back to returningPos have
        // finished.
        _extraIngredients.canInteractOther = true;
        _extraIngredients.isAnyToolInProcess = false;

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y + 0.7f,
                returningPos.z),
            "time", .6f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z),
            "time", .3f, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        _extraIngredients.ExtraIngredientDone();
    }
}
