/*
 * Draggable ingredient container for the sauce step, guarded by the FlourExtraIngredients locks: a
 * press is taken only when canOperate is set and no tool is in process. Dropping it into the
 * object named PotForSauce runs a single pour. The container moves and tilts, itemsToDrop slides
 * and turns out, and bowlItems appears in its place. The container then rights itself, hops back
 * to its start and reports ExtraIngredientDone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SauceIngredient : MonoBehaviour
{
    public BoxCollider boxCollider;
    public Vector3 returningPos;
    public bool canTransferMixture;
    private bool isCollided;

    private Vector3 screenSpace;
    private Vector3 offset;

    public float bottomLimit;
    private bool isMouseDown;

    public FlourExtraIngredients _extraIngredients;
    
    public GameObject itemsToDrop;
    public GameObject bowlItems;
    
    private void Start()
    {
        // The home position is read at start, so the scene layout decides where releases and the
        // final hop return to.
        returningPos = transform.localPosition;
        bottomLimit = transform.position.y;
    }

    void Update()
    {
        
    }
    
    

    void OnMouseDrag()
    {
        if (canTransferMixture && !isCollided)
        {
            // isMouseDown gates the drag, so a press refused because another tool holds the lock
            // cannot move this container.
            if (isMouseDown)
            {
                Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
                Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
                transform.position = new Vector3(curPosition.x, curPosition.y, transform.position.z);
                // Local y is clamped at the home height, so the container can be lifted but never
                // dragged below where it started.
                if(transform.localPosition.y < returningPos.y)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, returningPos.y, transform.localPosition.z);
                }

            }
        }
    }

    private void OnMouseDown()
    {
        if (canTransferMixture && !isCollided)
        {
            if (!_extraIngredients.isAnyToolInProcess && _extraIngredients.canOperate)
            {
                _extraIngredients.isAnyToolInProcess = true;
                
                isMouseDown = true;
                screenSpace = Camera.main.WorldToScreenPoint(transform.position);
                offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
            }
        }
    }
    
    void OnMouseUp()
    {
        if (canTransferMixture && !isCollided)
        {
            // canInteractOther is cleared on contact and restored near the end of the pour, so a
            // release mid-pour does not tween the container home over the animation.
            if (_extraIngredients.canInteractOther && _extraIngredients.canOperate)
            {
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
        if (other.gameObject.name == "PotForSauce")
        {
            if (!isCollided)
            {
                _extraIngredients.canInteractOther = false;
                isCollided = true;
                // Only the first contact counts: isCollided is never cleared here, and the
                // collider is switched off.
                boxCollider.enabled = false;
                StartCoroutine(CollidedE());
            }
        }
    }
    
    IEnumerator CollidedE()
    {
        yield return new WaitForSeconds(.1f);
        
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-1.31f, 1.74f, -0.315f),
            "time",
            .5f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        yield return new WaitForSeconds(0.5f);

        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 65f),
            "time",
            .5f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        // Timeline after contact: a 0.1 s wait, then a 0.5 s move, then the tilt starts. 0.3 s
        // later the items start a 0.5 s move and a 1 s turn, and 0.5 s after that a second move.
        // 0.8 s later bowlItems is shown and the items are hidden, about 2.2 s after contact.
        yield return new WaitForSeconds(0.3f);

        iTween.MoveTo(itemsToDrop.gameObject, iTween.Hash("position", new Vector3(-0.563f, 0.607f, 0f),
            "time",
            .5f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        iTween.RotateTo(itemsToDrop.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, -67f),
            "time",
            1f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(itemsToDrop.gameObject, iTween.Hash("position", new Vector3(-1.81f, 0.25f, 0f),
            "time",
            .5f, "islocal", true, "easetype", iTween.EaseType.linear));


        yield return new WaitForSeconds(0.8f);
        bowlItems.SetActive(true);

        itemsToDrop.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f),
            "time",
            .5f, "islocal", true, "easetype", iTween.EaseType.linear));
        

        yield return new WaitForSeconds(0.5f);
        // The locks are freed once the 0.5 s untilt is done. ExtraIngredientDone is called
        // straight away, while the 0.4 s rise and 0.3 s drop home are still running.
        _extraIngredients.canInteractOther = true;
        _extraIngredients.isAnyToolInProcess = false;
        
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y + 0.7f,
                returningPos.z),
            "time", .4f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z),
            "time", .3f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear));

        _extraIngredients.ExtraIngredientDone();
    }
}
