/*
 * Lets the player stir by dragging: while the button is held, the bowl anchor turns to match the
 * pointer's screen angle around the bowl centre. The accumulated change in that angle calls
 * Cake_WoodenSpoon.MeltCount once per 90°. The mixer sound plays while the pointer moves and stops
 * when it is still or released.
 */
using UnityEngine;

public class Cake_SpoonManualMixer : MonoBehaviour {

	public GameObject bowlItemAnchor;
	public Cake_WoodenSpoon cakeWoodenSpoon;
	bool canMove, isStirStarted;
	float previousRot, stirAngle;
	Vector2 currentPos, previousPos;

	SoundController soundController;

	void Start () 
	{
		soundController = FindObjectOfType<SoundController>();
	}
	
	void Update () 
	{
		if (canMove) {
			currentPos = Input.mousePosition;
			if (currentPos != previousPos) {
				soundController.PlayManualMixerSound ();
				Vector3 diff = Input.mousePosition - Camera.main.WorldToScreenPoint (bowlItemAnchor.transform.position);

				float rot_Z = Mathf.Atan2 (diff.y, diff.x) * Mathf.Rad2Deg;
				bowlItemAnchor.transform.rotation = Quaternion.AngleAxis (rot_Z, Vector3.down);

				// Each quarter turn of stirring melts the chocolate one step; a press's first frame
				// only takes the angle the stirring is measured from.
				if (!isStirStarted) {
					isStirStarted = true;
					previousRot = rot_Z;
				}
				// DeltaAngle returns the shortest signed turn, so crossing ±180° counts as a small
				// step: going from 170° to -170° adds 20°, not 340°.
				stirAngle += Mathf.Abs (Mathf.DeltaAngle (previousRot, rot_Z));
				previousRot = rot_Z;
				if (stirAngle >= 90f) {
					stirAngle -= 90f;
					cakeWoodenSpoon.MeltCount ();
				}

				previousPos = currentPos;
			} else {
				soundController.StopManualMixerSound ();
			}
		} 
	}

	void OnMouseDown() 
	{
		canMove = true;
		isStirStarted = false;
	}

	void OnMouseUp() 
	{
		canMove = false;
		soundController.StopManualMixerSound ();
	}

}
