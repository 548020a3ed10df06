/*
 * Lets the player shake a colander over a bowl. While the mouse is held, each frame in which the
 * cursor moves sideways nudges the colander along local x, emits particles and plays a sound.
 * Inside a world-x window the shaking moves powder from the colander to the bowl by scaling both
 * meshes. When the bowl powder is tall enough, the colander returns, lifts away and tells the
 * manager to start the water step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Collander : MonoBehaviour
{
	public Vector3 actualPos;
	public GameObject collanderPowder;
	public GameObject bowlPowder;
	public ParticleSystem _particle;
	public bool canMove;
	public BoxCollider _boxCollider;
	Vector2 currentPos;
	Vector2 previousPos;
	public bool fullyTransfered;
	public GameObject bowlGO;
	public MANAGER_PizzaMaking _manager;
	SoundController soundController;

	void Start()
	{
		soundController = FindObjectOfType<SoundController>();
		// The tween waits 0.5 s and runs for 1 s, so StartE enables the collider and the bowl at 1
		// s, while the colander is still moving.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(actualPos.x, actualPos.y, actualPos.z), "time", 1f, "delay", 0.5f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		bowlPowder.SetActive(true);
		StartCoroutine(StartE());
	}
	IEnumerator StartE () {
		yield return new WaitForSeconds(1f);
		_boxCollider.enabled = true;
		bowlGO.SetActive(true);
	}

	void Update()
	{
		if (canMove)
		{
			Debug.Log(Input.mousePosition);
			currentPos = Input.mousePosition;
			// Only the direction matters: any change in x gives the same 0.1 step, and previousPos
			// is updated only when x has changed.
			if (currentPos.x > previousPos.x)
			{
				_particle.Emit(100);
				soundController.PlayCollanderSound();
				// The limits 14.45 and 9 bound the local x travel, so PowderTransfer is called
				// only when a step actually moves the colander.
				if (transform.localPosition.x < 14.45f) {
					transform.localPosition = new Vector3(transform.localPosition.x + 0.1f, transform.localPosition.y, transform.localPosition.z);
					PowderTransfer();
				}
				previousPos = currentPos;
			}
			else if (currentPos.x < previousPos.x)
			{
				_particle.Emit(100);
				soundController.PlayCollanderSound();
				if (transform.localPosition.x > 9f) {
					transform.localPosition = new Vector3(transform.localPosition.x - 0.1f, transform.localPosition.y, transform.localPosition.z);
					PowderTransfer();
				}
				previousPos = currentPos;
			}
			else if (currentPos.x == previousPos.x)
			{
				soundController.StopCollanderSound();
			}
		}
	}

	void OnMouseDrag () {
	}

	void OnMouseUp () {
		if (!fullyTransfered) {
			canMove = false;
			iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(actualPos.x, actualPos.y, actualPos.z), "time", 0.3f,
				"islocal", true, "easetype", iTween.EaseType.linear));
			soundController.StopCollanderSound();
		}
		soundController.StopCollanderSound();
	}

	void OnMouseDown () {
		if (!fullyTransfered && _manager._gameState == MANAGER_PizzaMaking.GameState.FlourIntoBowl) {
			canMove = true;

			currentPos = Input.mousePosition;
			previousPos = currentPos;
		}
	}

	void PowderTransfer () {
		// This window is measured in world x, unlike the local bounds used in Update.
		if (transform.position.x < 13.1f) {
			if (transform.position.x > 11.2f && !fullyTransfered) {
				//Bowl PowderGO
				bowlPowder.transform.localScale = new Vector3(bowlPowder.transform.localScale.x + 0.1f, bowlPowder.transform.localScale.y + 0.15f,
				 bowlPowder.transform.localScale.z + 0.1f);

				//Collander PowderGO
				collanderPowder.transform.localScale = new Vector3(collanderPowder.transform.localScale.x - 0.02f, collanderPowder.transform.localScale.y - 0.07f,
				 collanderPowder.transform.localScale.z - 0.02f);

				// Each step adds 0.15 to the bowl powder's y scale, so starting from a y scale of
				// 10 it takes 87 steps to pass 23.
				if (bowlPowder.transform.localScale.y > 23) {
					fullyTransfered = true;
					canMove = false;
					iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(actualPos.x, actualPos.y, actualPos.z), "time", 0.3f,
	                	"islocal", true, "easetype", iTween.EaseType.linear));
					StartCoroutine(ToolDoneE());
				}
			}
		}
	}
	IEnumerator ToolDoneE () {
		yield return new WaitForSeconds(1.3f);
		soundController.PlayDoneEffectSound();
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(actualPos.x, actualPos.y + 3f, actualPos.z), "time", 0.4f,
				"islocal", true, "easetype", iTween.EaseType.linear));
		_manager.SendMessage("WaterToBowlE");
		yield return new WaitForSeconds(1f);
		this.gameObject.SetActive(false);
	}

}
