using UnityEngine;
using System.Collections;

/// <summary>
/// The dough machine's button. CanInteract arms it once the bowl is hooked in; a press kneads for
/// 5 seconds and then hands the arm back to BlenderMachine so the bowl can be taken out.
/// </summary>
public class BlenderButton : MonoBehaviour {
	public bool canInteract;
	public Texture2D texButtonOff;
	public Texture2D texButtonOn;
	public Material mat;
	public GameObject hintGO;
	public TweenRotation _tweenRot;
	public BlenderMachine _blenderMachine;
	SoundController soundController;

	void Start () {
		soundController = FindObjectOfType<SoundController>();
	}

	public void CanInteract ()
	{
		hintGO.SetActive (true);
		canInteract = true;
	}

	void OnMouseDown ()
	{
		if (canInteract) {
			canInteract = false;
			mat.SetTexture ("_MainTex", texButtonOn);
			hintGO.SetActive (false);
			_tweenRot.enabled = true;
			soundController.PlaySauceBlenderSound ();
			StartCoroutine (KneadE ());
		}
	}

	IEnumerator KneadE ()
	{
		yield return new WaitForSeconds (5f);
		_tweenRot.enabled = false;
		mat.SetTexture ("_MainTex", texButtonOff);
		soundController.StopSauceBlenderSound ();
		_blenderMachine.CanAgainInteract ();
	}
}
