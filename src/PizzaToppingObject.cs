/*
 * Lets a newly spawned topping follow the mouse over the pizza, then keeps it or destroys it on
 * release. Start calls OnMouseDown itself, so a new topping is already being dragged. While
 * canDrag is set and the manager is in PizzaMadeNowTopping, Update moves the parent each frame,
 * and it calls OnMouseUp on any left-button release. Trigger enter and exit with objects tagged
 * Pizza keep isAttached current, and that flag decides at release whether the parent survives.
 */
using UnityEngine;

public class PizzaToppingObject : MonoBehaviour 
{
    public bool canDrag = true;

    Vector3 screenSpace;
    Vector3 offset;

    public Vector3 returnPosition;
    public Transform parent;
    public Transform refrenceTopping;
    public float distance;
    float fixedX;
    float angle;
    public bool isAttached;
    RaycastHit hit;
    bool canRayCast;
    public bool targetHit;

    public RayCastToPizza _rayCastPizza;

    public MANAGER_PizzaMaking _manager;

    SoundController soundController;

    // Use this for initialization
    void Start()
    {
        soundController = FindObjectOfType<SoundController>();
        OnMouseDown();
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButton(0) && canDrag)
        {
            Debug.Log("MouseDown");
        }
        if (canDrag && _manager._gameState == MANAGER_PizzaMaking.GameState.PizzaMadeNowTopping)
        {
            OnMouseDragX();
            distance = Vector3.Distance(refrenceTopping.transform.position, parent.transform.position);
            // Turns the parent to face refrenceTopping on the horizontal plane only, using the
            // parent's own y so it does not tilt.
            parent.transform.LookAt(new Vector3(refrenceTopping.transform.position.x, parent.transform.position.y, refrenceTopping.transform.position.z));
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Also called from Update, so a release is caught even off this collider; canDrag
            // being cleared makes any second call do nothing.
            OnMouseUp();
        }
    }

    void OnMouseUp()
    {
        if (_manager._gameState == MANAGER_PizzaMaking.GameState.PizzaMadeNowTopping && canDrag)
        {
            canDrag = false;
            if (!isAttached)
            {
                // Destroys the whole parent, not only this object, when it is released off the
                // pizza.
                Destroy(parent.gameObject);
            }
            else
            {
                // Layer 0 is Default. OnMouseDown sets layer 2, Ignore Raycast, so the topping is
                // hidden from raycasts only while it is dragged.
                this.gameObject.layer = 0;
                soundController.PlayDoneEffectSound();
            }
        }
    }

    void OnMouseDragX()
    {
        screenSpace = Camera.main.WorldToScreenPoint(parent.transform.position);
        Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace);
        
        if(_rayCastPizza.canDraw)
        {
            // While canDraw is true, height is pinned to y -4 and only x and z follow the cursor.
            parent.transform.position = new Vector3(curPosition.x, -4f, curPosition.z);
            Debug.Log("If");
        }
        else
        {
            parent.transform.position = new Vector3(curPosition.x, curPosition.y, curPosition.z);
            // Otherwise the cursor point is used as is, but if this object ends below y -4 the
            // parent is put back at -4.
            if (this.transform.position.y < -4)
            {
                parent.transform.position = new Vector3(curPosition.x, -4f, curPosition.z);
            }
            Debug.Log("Else");
        }
    }

    void OnMouseDown()
    {
        if (_manager._gameState == MANAGER_PizzaMaking.GameState.PizzaMadeNowTopping)
        {
            this.gameObject.layer = 2;
            canDrag = true;
            screenSpace = Camera.main.WorldToScreenPoint(parent.transform.position);
            offset = parent.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Pizza")
        {
            isAttached = true;
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Pizza")
        {
            isAttached = false;
        }
    }
}
