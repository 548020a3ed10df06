/*
 * Lets the player drag a sauce container with the mouse and, once it touches the object named
 * PizzaPan, plays a scripted pouring sequence. Pressing, dragging and releasing only act while
 * canTransferMixture is true and isCollided is false. The first trigger contact with the pan sets
 * isCollided, which stops any further dragging, and starts CollidedE. That coroutine chains iTween
 * moves, rotations and scales on this object and on sauce, toggles the particle and dough sauce
 * objects, plays and stops the liquid sound, and finally sends SauceTransferedE to the manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MixerParent : MonoBehaviour 
{
    public bool canTransferMixture;
	/// <summary>
	/// Screen depth of the object, captured in OnMouseDown, so the drag keeps the object at that
	/// camera distance.
	/// </summary>
	Vector3 screenSpace;
	/// <summary>
	/// Offset between the object and the cursor's world point at press time, so the object does not
	/// jump to the cursor.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Local rest position. It is the return target after a release and after pouring, and its y is
	/// the lowest height a drag may reach.
	/// </summary>
	public Vector3 returningPos;
    public bool isCollided;
    public GameObject sauce;
    public GameObject doughSauce;
    public GameObject sauceParticle;

    public MANAGER_PizzaMaking _manager;

    SoundController _soundController;

    // Use this for initialization
    void Start () 
	{
        // CollidedE calls this reference, so a SoundController must exist in the scene before a
        // pour starts.
        _soundController = FindObjectOfType<SoundController>();
    }
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnMouseDrag ()
	{
        if (canTransferMixture && !isCollided)
        {
            Vector3 curScreenSpace = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            // Maps the cursor at the depth stored by OnMouseDown and adds the grab offset stored
            // there, so OnMouseDown must run first.
            Vector3 curPosition =Camera.main.ScreenToWorldPoint (curScreenSpace) + offset;
            // Only x and y follow the cursor; z keeps the current world value.
            transform.position = new Vector3 (curPosition.x, curPosition.y, this.transform.position.z);
            // Clamp in local space: with a rest y of 2, a drag to local y 1.5 is snapped back to
            // 2.
            if(transform.localPosition.y < returningPos.y)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, returningPos.y, transform.localPosition.z);
            }
        }

	}

	void OnMouseDown ()
	{
        if (canTransferMixture && !isCollided)
        {
            screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
        }
		
	}

	void OnMouseUp ()
	{
        if (canTransferMixture && !isCollided)
        {
            // A drop that misses the pan slides back to rest in local space over 0.5 s.
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
	}

	void OnTriggerEnter (Collider other)
	{
		// Matches by exact object name. The isCollided check makes the pour sequence start only
		// once.
		if(other.gameObject.name == "PizzaPan" && !isCollided)
		{
            isCollided = true;
            StartCoroutine(CollidedE());
		}
	}

	/// <summary>
	/// Waits add up to 7.8 s (0.1 + 0.5 + 0.5 + 4 + 0.5 + 0.5 + 1 + 0.7) before the manager is
	/// notified.
	/// </summary>
	IEnumerator CollidedE ()
	{
		yield return new WaitForSeconds (0.1f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(7.83f, -2.58f, -11.94f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 62f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(sauce.gameObject, iTween.Hash("position", new Vector3(-0.6f, 0.93f, 0.234f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(sauce.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, -40f), "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(sauce.gameObject, iTween.Hash("scale", new Vector3(0.6f, 0.6f, 0.6f), "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear));
        _soundController.PlayLiquidTransfer();
		yield return new WaitForSeconds (0.5f);
        sauceParticle.SetActive(true);
        doughSauce.SetActive(true);

		// Covers the 4 s rotate and scale of sauce started above before the sound stops and sauce
		// is reset.
		yield return new WaitForSeconds (4f);
        _soundController.StopLiquidTransferSound();
        iTween.MoveTo(sauce.gameObject, iTween.Hash("position", new Vector3(-0.174f, 0.202f, 0.234f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(sauce.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds (0.5f);
        sauceParticle.SetActive(false);
		yield return new WaitForSeconds (0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
        // After returning to rest, the container slides out to local x 17 at rest height and z.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(17, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.7f);
        // SendMessage resolves SauceTransferedE by name on the manager's GameObject.
        _manager.SendMessage("SauceTransferedE");
	}
}
