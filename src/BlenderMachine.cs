/*
 * Lets the player swing a blender by dragging: an upward drag rotates the anchor to 30 degrees,
 * and a downward drag rotates it back to zero. The first up-and-down cycle slides the bowl under
 * the blender, then hands control to the blender button. After CanAgainInteract is called, a
 * second cycle slides the bowl out and asks the manager to move on. canIntract, isHookedUp,
 * isHookedDown and isFirstTime carry this sequence between the mouse handlers and the coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlenderMachine : MonoBehaviour {

	public BoxCollider _blenderCollider;
	public GameObject blenderAnchor;
	Vector3 mouseInitialPos;
	Vector3 mouseCurrentPos;
	/// <summary>
	/// The blender starts lowered, so the first gesture that can match is an upward drag.
	/// </summary>
	public bool isHookedDown = true;
	public bool isHookedUp;
	public bool canIntract;
	bool isFirstTime = true;
	public GameObject hintToHookupMachine;
	public GameObject hintToHookDownMachine; 
	public BlenderButton _blenderButton;
	public GameObject bowlGO;
	public MANAGER_PizzaMaking _manager;
	SoundController _soundController;

	// Use this for initialization
	void Start () {
		_soundController = FindObjectOfType<SoundController>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown () {
		mouseInitialPos = Input.mousePosition;
	}

	void OnMouseDrag () {
		mouseCurrentPos = Input.mousePosition;
		// The press position stored by OnMouseDown is the reference; pressing at y 200 and
		// dragging to y 215 gives 15, which is past the 10-pixel threshold.
		if (mouseCurrentPos.y - mouseInitialPos.y > 10.0f && !isHookedUp && isHookedDown && canIntract)
		{
			// Input stays locked until BowlInE or BowlOutE finishes moving the bowl.
			canIntract = false;
			isHookedUp = true;
			isHookedDown = false;
			Debug.Log("HookedUp");
			iTween.RotateTo(blenderAnchor.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 30f), "time", 0.5f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
			hintToHookupMachine.SetActive(false);

			if (isFirstTime)
				StartCoroutine(BowlInE());
			else if (!isFirstTime)
				StartCoroutine(BowlOutE());
		}

		else if (mouseCurrentPos.y - mouseInitialPos.y < -10.0f && !isHookedDown && isHookedUp && canIntract)
		{
			isHookedDown = true;
			isHookedUp = false;
			Debug.Log("HookedDown");
			hintToHookDownMachine.SetActive(false);
			iTween.RotateTo(blenderAnchor.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f,
	            "islocal", true, "easetype", iTween.EaseType.linear));

			if (isFirstTime)
			{
				// Clearing isFirstTime here makes the next lift run BowlOutE and the next lowering
				// notify the manager.
				isFirstTime = false;
				_blenderButton.CanInteract();
				_blenderCollider.enabled = false;
			}
			else if (!isFirstTime)
			{
				Debug.Log("ToolFinishSwitchToNExt");
				_manager.SendMessage("BowlDoughToPizzaPanE");
			}
		}
	}

	IEnumerator BowlInE(){
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(bowlGO.gameObject, iTween.Hash("position", new Vector3(-21.06f, -3.83f, 4.77f), "time", 0.5f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		canIntract = true;
		hintToHookDownMachine.SetActive(true);
	}
	IEnumerator BowlOutE(){
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(bowlGO.gameObject, iTween.Hash("position", new Vector3(-21.29f, -4.16f, 2.65f), "time", 0.5f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
	    yield return new WaitForSeconds(0.5f);
	    hintToHookDownMachine.SetActive(true);
	    canIntract = true;
	}

	public void CanAgainInteract () {
		StartCoroutine(CanAgainInteractE());
	}
	IEnumerator CanAgainInteractE () {
		yield return new WaitForSeconds(1f);
		canIntract = true;
		hintToHookupMachine.SetActive(true);
		_blenderCollider.enabled = true;
	}
}
