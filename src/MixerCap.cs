/*
 * Moves the blender cap in local space on cue from the manager. CanIntract arms a one-time drag
 * that lifts and lowers the cap and asks the manager to start the mixture transfer. MoveBackCap
 * lifts the cap and returns it to rest, PutBackCap shows the sauce and lowers the cap again, and
 * DisableCapAndBottom hides both parts.
 */
using UnityEngine;
using System.Collections;

public class MixerCap : MonoBehaviour {
	/// <summary>
	/// A one-shot gate: set by CanIntract and cleared on the first drag frame, so a long drag fires
	/// the moves only once.
	/// </summary>
	public bool isFirstTimeClick;
	public GameObject hint;
	public GameObject cap;
	public GameObject bottom;
	public GameObject sauce;

	public MANAGER_PizzaMaking _manager;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CanIntract (){
		isFirstTimeClick = true;
		hint.SetActive (true);
	}

	void OnMouseDrag (){
		if (isFirstTimeClick) {
			isFirstTimeClick = false;
			//Moving Up
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0.134f, 0.13f, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			// The 0.5 s delay equals the lift's duration, so lowering begins as the lift ends,
			// finishing at local y -0.071.
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0.134f, -0.071f, 0), "time", 0.5f, "delay",0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			hint.SetActive (false);
			// SendMessage calls TransferMixtureE by name; the engine starts the enumerator it
			// returns as a coroutine.
			_manager.SendMessage ("TransferMixtureE");
		}
	}

	public void MoveBackCap (){
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0.134f, 0.13f, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0.0033f, 0.0747f, 0), "time", 0.5f,"delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
	}

	public void PutBackCap(){
		StartCoroutine (PutBackCapE ());
	}

	IEnumerator PutBackCapE (){
		sauce.SetActive (true);
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0.134f, 0.13f, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0.134f, -0.071f, 0), "time", 0.5f, "delay",0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (2f);
	}

	public void DisableCapAndBottom (){
		bottom.SetActive (false);

		cap.SetActive (false);
	}
}
