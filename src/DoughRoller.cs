/*
 * Rolls out dough. The roller slides to initialPos after one second and becomes usable a second
 * later. While dragged, it moves in world z with the cursor's vertical direction, clamped between
 * 11 and 13, and every drag frame flattens doughToRoll. When the dough is wide enough, the roller
 * returns, rises and tells the manager to start the sauce step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoughRoller : MonoBehaviour {
	Vector3 mouseInitialPos;
	Vector3 mouseCurrentPos;
	public GameObject doughToRoll;
	public bool canInteract;
    public GameObject hintGO;
    public Vector3 initialPos;
    public MANAGER_PizzaMaking _manager;
	
	void Start ()
	{
		StartCoroutine(StartE());
	}
	IEnumerator StartE () {
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(initialPos.x, initialPos.y, initialPos.z), "time", 1f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		canInteract = true;
		hintGO.SetActive(true);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnMouseDown ()
	{
		if (canInteract) {
			hintGO.SetActive(false);
		}
	}
    void OnMouseUp ()
    {
		if (canInteract) {
			hintGO.SetActive(true);
		}
    }

	void OnMouseDrag () {
        if (canInteract) {
			mouseCurrentPos = Input.mousePosition;
			// mouseInitialPos holds the cursor position from the previous drag frame and is reset
			// below, so up or down is judged frame to frame.
			if (mouseCurrentPos.y > mouseInitialPos.y)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.1f);
			}
			else if (mouseCurrentPos.y < mouseInitialPos.y)
			{
				Debug.Log("DragDown");
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f);
			}
			mouseInitialPos = Input.mousePosition;
			transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z, 11f, 13f)); 


			// OnMouseDrag runs every frame the button is held, so the dough widens even when the
			// cursor is still; starting from an x scale of 300, it passes 399 after 199 frames.
			doughToRoll.transform.localScale = new Vector3(doughToRoll.transform.localScale.x + 0.5f, doughToRoll.transform.localScale.y - 1f,
	                doughToRoll.transform.localScale.z + 0.5f);
			if (doughToRoll.transform.localScale.x > 399.00f) {
				canInteract = false;
				StartCoroutine(DoneE());
			}
		}
	}

	IEnumerator DoneE () {
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(initialPos.x, initialPos.y, initialPos.z), "time", 0.5f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(initialPos.x, initialPos.y + 6f, initialPos.z), "time", 1f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
	    hintGO.SetActive(false);
		// The roller has already risen 6 units before the manager is told.
		_manager.SendMessage("NowSauceMakingE");
		yield return new WaitForSeconds(1f);
		this.gameObject.SetActive(false);
	}
}
