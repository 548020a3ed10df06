/*
 * Turns vertical mouse drags on the oven door into door rotations that step the baking sequence
 * forward. Update checks three drag gates: dragDown opens the door so the pan can enter, dragUp
 * closes it and arms the oven button, and dragDownAgain reopens it to pull the tray out.
 * OnMouseDown and OnMouseUp set mouseDown and the press position, and isAnimating blocks new drags
 * until AnimationRunningE clears it. DoorCloseNowBakingE runs the timed bake and ends by opening
 * the dragDownAgain gate.
 */
using UnityEngine;
using System.Collections;

public class Cake_OvenDoor : MonoBehaviour {
	public bool canOperate;
	/// <summary>
	/// Each flag turns true once its drag has happened. In code only dragUp starts true, so the
	/// closing branch stays idle while it is true.
	/// </summary>
	public bool dragDown, dragUp = true;
	bool mouseDown;
	Vector2 previousPos, currentPos;
	/// <summary>
	/// Set when a rotation starts and cleared 1.2 s later by AnimationRunningE, just after the 1 s
	/// tween ends.
	/// </summary>
	bool isAnimating;
	public Cake_BakingPan _cakeBakingPan;
	public GameObject cameraGO;
	public TweenRotation tweenRotFan;
	public GameObject cakeBakedOfBakingPan;
	public Cake_OvenButton _cakeOvenButton;
	public Light ovenLight;
	public bool dragDownAgain = true; 
	public GameObject hintGO;

	SoundController soundController;

	void Start () 
	{
			soundController = FindObjectOfType<SoundController>();
	}

	void GetControl() 
	{
		canOperate = true;
		Invoke ("DownHint", 2.5f);
	}

	void DownHint()
	{
		hintGO.SendMessage ("OvenDragDownHintOn");
	}

	void Update () 
	{
		//Downward Drag
		if (canOperate && mouseDown && !dragDown) {
			currentPos = Input.mousePosition;
			// Screen y grows upward. A press at y=300 dragged to y=280 gives -20 < -15, which
			// opens the door to 85° about local X.
			if (currentPos.y - previousPos.y < -15f && !dragDown && !isAnimating) {
				dragDown = true;
				isAnimating = true;
				mouseDown = false;
				// Input stays off after opening until canOperate is set again by GetControl or at
				// the end of DoorCloseNowBakingE.
				canOperate = false;
				iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (85f, 0f, 0f), "time", 1f,
				"islocal", true, "easetype", iTween.EaseType.linear));
				StartCoroutine(AnimationRunningE());
				_cakeBakingPan.EnterBakingPan ();
				soundController.PlayOvenDoorSound ();
				hintGO.SendMessage("OvenDragDownHintOff");
			}
		}

		//Upward Drag
		else if (canOperate && mouseDown && !dragUp) {
			currentPos = Input.mousePosition;
			// A rise of more than 15 pixels since the press closes the door; dragDown must already
			// be true.
			if (currentPos.y - previousPos.y > 15f && dragDown && !isAnimating) {
				dragUp = true;
				isAnimating = true;
				mouseDown = false;
				canOperate = false;
				iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0f, 0f, 0f), "time", 1f,
					"islocal", true, "easetype", iTween.EaseType.linear));
				StartCoroutine(AnimationRunningE());
				_cakeOvenButton.CanStartOven ();
				//call a script such that user can apply pressure on oven button
				soundController.PlayOvenDoorSound ();
				hintGO.SendMessage("OvenDragUpHintOff");
			}
		}

		//Downward Drag Again after baking
		if (canOperate && mouseDown && !dragDownAgain) {
			currentPos = Input.mousePosition;
			if (currentPos.y - previousPos.y < -15f && !dragDownAgain && !isAnimating) {
				dragDownAgain = true;
				isAnimating = true;
				// Unlike the other two drags, this one leaves canOperate set, so the now-true
				// dragDownAgain alone stops it from firing again.
				mouseDown = false;
				iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (85f, 0f, 0f), "time", 1f,
					"islocal", true, "easetype", iTween.EaseType.linear));
				StartCoroutine(AnimationRunningE());
				_cakeBakingPan.PulloutBakingTrayFromOven ();
				soundController.PlayOvenDoorSound ();
				hintGO.SendMessage ("OvenDragDownHintOff");
			}
		}
	}

	public void DoorCloseNowBaking() {
		StartCoroutine (DoorCloseNowBakingE ());
	}


	/// <summary>
	/// Times from the call: the camera tween starts at 1.5 s (0.5 s wait plus 1 s delay) and runs
	/// 0.7 s, the light comes on at 1.2 s, the sound, fan and baked cake start at 3.2 s, and
	/// dimming begins at 9.2 s.
	/// </summary>
	IEnumerator DoorCloseNowBakingE() {
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (cameraGO.gameObject, iTween.Hash ("position", new Vector3(1.88f, 3.7f, 10.3f), "time", 0.7f,
					"islocal", true, "delay", 1f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.7f);
		ovenLight.enabled = true;
		yield return new WaitForSeconds (2f);
		soundController.PlayBakingSound ();
		tweenRotFan.enabled = true;
		cakeBakedOfBakingPan.SetActive (true);
		yield return new WaitForSeconds (6f);
		// 40 steps of 0.1 lower the intensity by 4 in total, spread over at least 1.2 s (40 × 0.03
		// s).
		for (int intOne = 0; intOne < 40; intOne++) {
			ovenLight.intensity -= 0.1f;
			yield return new WaitForSeconds (0.03f);
		}

		ovenLight.enabled = false;
		soundController.StopBakingSound ();
		tweenRotFan.enabled = false;
		yield return new WaitForSeconds (2f);

		iTween.MoveTo (cameraGO.gameObject, iTween.Hash ("position", new Vector3(1.88f, 2.35f, 7.9f), "time", 1.5f,
			"islocal", true, "delay", 1f, "easetype", iTween.EaseType.linear));

		// This wait is shorter than the tween's 1 s delay plus its 1.5 s run, so the pull-out drag
		// is enabled while the camera is still moving back.
		yield return new WaitForSeconds(1.5f);
		dragDownAgain = false;
		canOperate = true;
		_cakeOvenButton.SwitchOffOven ();
	}

	void OnMouseDown() 
	{
		if (canOperate) {
			mouseDown = true;
			Debug.Log ("downMouse");
			previousPos = Input.mousePosition;
		}
	}

	void OnMouseUp() 
	{
		mouseDown = false;
		if (canOperate) {
		}
	}

	IEnumerator AnimationRunningE() 
	{
		yield return new WaitForSeconds (1.2f);
		isAnimating = false;
	}

	public void OvenDoorClosed() 
	{
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0f, 0f, 0f), "time", 1f,
			"islocal", true, "easetype", iTween.EaseType.linear));
	}

}
