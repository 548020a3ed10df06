/*
 * A two-stage blender switch. While armed, the first click turns it on (on texture, blender sound,
 * spinning tween). Five seconds later a second click turns it off, stops the sound and spin, and
 * has the manager run MixerDoneE.
 */
using UnityEngine;
using System.Collections;

public class MixerBtn : MonoBehaviour {
	/// <summary>
	/// Defaults to true, so the first click works even before CanInteract is called.
	/// </summary>
	public bool canIgniteOn = true;
	public bool canIgniteOff;
	public Texture2D texButtonOff;
	public Texture2D texButtonOn;
	public Material mat;
	public GameObject hintGO;
	public TweenRotation _tweenRot;
	public MANAGER_PizzaMaking _manager;
	SoundController soundController;
	// Use this for initialization
	void Start () {
		soundController = FindObjectOfType<SoundController>();
	}

	// Update is called once per frame
	void Update () {

	}

	public void CanInteract ()
	{
		hintGO.SetActive (true);
		canIgniteOn = true;
	}

	void OnMouseDown ()
	{
		Debug.Log ("Ignition");
		if (canIgniteOn) {
			canIgniteOn = false;
			mat.SetTexture ("_MainTex", texButtonOn);
            soundController.PlaySauceBlenderSound();
			hintGO.SetActive (false);
			StartCoroutine (MixerBlenderE ());
			_tweenRot.enabled = true;
		} else if (canIgniteOff) {
			canIgniteOff = false;
			mat.SetTexture ("_MainTex", texButtonOff);
			hintGO.SetActive (false);
			// SendMessage calls MixerDoneE by name; the engine starts the enumerator it returns
			// as a coroutine.
			_manager.SendMessage ("MixerDoneE");
			_tweenRot.enabled = false;
            soundController.StopSauceBlenderSound();
		}
	}

	/// <summary>
	/// The off click only becomes possible after these 5 s; before then both flags are false, so
	/// clicks do nothing.
	/// </summary>
	IEnumerator MixerBlenderE ()
	{
		yield return new WaitForSeconds (5f);
		canIgniteOff = true;
		hintGO.SetActive (true);
	}
}
