/*
 * Runs a stove knob with two uses in order. The first click lights the flame, swaps the knob
 * texture and starts FryingPanAnimE. A later click switches the stove off and calls
 * ChocolateToBowl, and it only works once Cake_WoodenSpoon has set canIgniteOff after melting.
 * Both clicks hide the oven button hint.
 */
using UnityEngine;
using System.Collections;

public class Cake_StoveIgnitor : MonoBehaviour {

	public GameObject fireFlameGO;
	private bool canIgniteOn = true;
	public bool canIgniteOff;
	public Texture2D texButtonOff, texButtonOn;
	public Material mat;
	public GameObject fryingPanGO, woodenSpoon, spoonRefrence, chocolateCube;
	public Cake_FryingPan _cakeFryingPan;
	public GameObject hintGO;

	SoundController soundController;

	void Start () 
	{
		soundController = FindObjectOfType<SoundController>();
	}
	
	void Update () 
	{
		
	}

	void OnMouseDown() 
	{
		Debug.Log ("Ignition");
		// canIgniteOn is never set back to true here, so every later click falls through to the
		// off branch, which does nothing until canIgniteOff is set.
		if (canIgniteOn) {
			canIgniteOn = false;
			fireFlameGO.SetActive (true);
			mat.SetTexture ("_MainTex", texButtonOn);
			StartCoroutine (FryingPanAnimE ());
			soundController.PlayStoveOnSound ();
			hintGO.SendMessage ("OvenBtnHintOff");
		} else if (canIgniteOff) {
			canIgniteOff = false;
			mat.SetTexture ("_MainTex", texButtonOff);
			fireFlameGO.SetActive (false);
			_cakeFryingPan.ChocolateToBowl ();
			soundController.StopStoveOnSound ();
			hintGO.SendMessage ("OvenBtnHintOff");
		}
	}

	/// <summary>
	/// Times from the click: the pan appears at 1.5 s and slides in over 1 s, the flame hides and
	/// the spoon reference appears at 2.4 s, the spoon moves to its local origin from 3.4 s, and
	/// the cube is re-parented at 3.9 s.
	/// </summary>
	IEnumerator FryingPanAnimE() 
	{
		yield return new WaitForSeconds (1.5f);
		fryingPanGO.SetActive (true);
		iTween.MoveTo (fryingPanGO.gameObject, iTween.Hash ("position", new Vector3(1.254f, -0.273f, 9.055f), "time", 1f,
							"islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.9f);
		fireFlameGO.SetActive (false);
		spoonRefrence.SetActive (true);

		yield return new WaitForSeconds (1f);

		iTween.MoveTo(spoonRefrence.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f,
						"islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		chocolateCube.transform.parent = woodenSpoon.transform;
		chocolateCube.transform.localPosition = Vector3.zero;
	}
}
