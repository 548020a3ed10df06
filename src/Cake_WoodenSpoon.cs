/*
 * Runs the chocolate-melting step. The first click lowers the spoon and enables
 * Cake_SpoonManualMixer 1 s later, and each MeltCount from the mixer shrinks the chocolate cube by
 * a fixed step. After the fifteenth call the mixer is disabled, the spoon lifts, the full
 * chocolate replaces the melted pieces and the stove is allowed to switch off.
 */
using UnityEngine;
using System.Collections;

public class Cake_WoodenSpoon : MonoBehaviour {

	public TweenRotation tweenRotationOfSpoonRefrence;
	bool isPressed;
	public int count;
	bool isAllMelted;
	public GameObject spoonRefrence, chocolateCube;
	float decreaseAmount;
	public GameObject fullChocolateGO;
	public GameObject[] meltedChocolate;
	public Cake_StoveIgnitor _cakeStoveIgnitor;
	public Cake_SpoonManualMixer cakeSpoonManualMixture;
	SoundController soundController;
	public GameObject hintGO;

	void Start () 
	{
		soundController = FindObjectOfType<SoundController>();
		// One fifteenth of the starting x scale. With an x scale of 1.5 the step is 0.1, so
		// fifteen calls bring x to 0. Y and z drop by the same absolute amount, not by their own
		// fifteenths.
		decreaseAmount = chocolateCube.transform.localScale.x / 15f;
	}

	void Update () 
	{
		
	}

	void OnMouseDown()
	{
		if (!isPressed) {
			isPressed = true;

			iTween.MoveTo (gameObject.gameObject, iTween.Hash ("position", new Vector3 (0f, 0f, -0.0105f), "time", 0.5f,
							"islocal", true, "easetype", iTween.EaseType.linear));

			StartCoroutine (WoodenSpoonAnimE ());
		}
	}

	IEnumerator WoodenSpoonAnimE() 
	{
		yield return new WaitForSeconds (1f);
		cakeSpoonManualMixture.enabled = true;
	}

	public void MeltCount() 
	{
		if (!isAllMelted) {
			count++;
			chocolateCube.gameObject.transform.localScale = new Vector3 (chocolateCube.transform.localScale.x - decreaseAmount, chocolateCube.transform.localScale.y - decreaseAmount, 
				chocolateCube.transform.localScale.z - decreaseAmount); 
			// count > 14 first holds on the fifteenth call. isAllMelted then makes any further
			// calls do nothing.
			if (count > 14) {
				isAllMelted = true;
				cakeSpoonManualMixture.enabled = false;
				iTween.MoveTo (gameObject.gameObject, iTween.Hash ("position", new Vector3 (0f, 0.07871f, 0f), "time", 0.5f,
							"islocal", true, "delay", 1f, "easetype", iTween.EaseType.linear));

				fullChocolateGO.SetActive (true);
				for (int intOne = 0; intOne < meltedChocolate.Length; intOne++) {
					meltedChocolate [intOne].SetActive (false);
				}
				StartCoroutine (DisableSpoonE ());
			}
		}
	}

	IEnumerator DisableSpoonE() 
	{
		soundController.StopManualMixerSound ();
		_cakeStoveIgnitor.canIgniteOff = true;
		hintGO.SendMessage ("OvenBtnHintOn");
		yield return new WaitForSeconds (1f);
		spoonRefrence.SetActive (false);
	}
}
