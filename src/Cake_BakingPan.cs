using UnityEngine;
using System.Collections;

/// <summary>
/// The pan at the oven, as PizzaPan is for the pizza: once the door is open it comes to the oven
/// front, a click pushes it in and lets the door be closed, and after baking a click pulls it out,
/// takes it back to its place and closes the door.
/// </summary>
public class Cake_BakingPan : MonoBehaviour {
	public BoxCollider _boxCollider;
	public bool canPushInTray;
	public bool canPullOutTray;
	public Vector3 ovenFrontPos;
	public Vector3 ovenInsidePos;
	Vector3 returningPos;
	public GameObject hintUp;
	public GameObject hintDown;
	public Cake_OvenDoor _cakeOvenDoor;

	void Start () 
	{
		returningPos = transform.localPosition;
	}

	public void EnterBakingPan()
	{
		StartCoroutine (EnterBakingPanE ());
	}

	IEnumerator EnterBakingPanE()
	{
		// Waits 1 s for the door to finish opening before bringing the pan to the oven front.
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (gameObject, iTween.Hash ("position", ovenFrontPos, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		canPushInTray = true;
		_boxCollider.enabled = true;
		hintUp.SetActive (true);
	}

	public void PulloutBakingTrayFromOven()
	{
		StartCoroutine (PulloutBakingTrayFromOvenE ());
	}

	IEnumerator PulloutBakingTrayFromOvenE()
	{
		yield return new WaitForSeconds (1f);
		canPullOutTray = true;
		_boxCollider.enabled = true;
		hintDown.SetActive (true);
	}

	void OnMouseDown()
	{
		if (canPushInTray) {
			canPushInTray = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", ovenInsidePos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			// The collider stays off while baking; the pull-out turns it back on.
			_boxCollider.enabled = false;
			hintUp.SetActive (false);
			StartCoroutine (DoorCanCloseE ());
		} else if (canPullOutTray) {
			canPullOutTray = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", ovenFrontPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			hintDown.SetActive (false);
			StartCoroutine (BakedE ());
		}
	}

	IEnumerator DoorCanCloseE()
	{
		yield return new WaitForSeconds (1f);
		DoorCanClose ();
	}

	/// <summary>
	/// The door's upward drag is already unlocked by the scene (dragUp false), so giving it input
	/// again is all it needs.
	/// </summary>
	protected virtual void DoorCanClose()
	{
		_cakeOvenDoor.canOperate = true;
	}

	IEnumerator BakedE()
	{
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (gameObject, iTween.Hash ("position", returningPos, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		OvenDoorClosed ();
	}

	protected virtual void OvenDoorClosed()
	{
		_cakeOvenDoor.OvenDoorClosed ();
	}
}
