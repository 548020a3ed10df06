/*
 * Runs a sidebar button for top decorations, with the same saved unlock flag and rewarded-video
 * path as the other sidebar items. An unlocked press stores the index in decoration and in
 * Cake_UpperTextureTopping and shows the movable brush. An unlocked release passes that index to
 * Cake_Decoration.SetDecoration when RayCastToCake has set canChangeTex.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Cake_TopDecoration : MonoBehaviour 
{
	Image imgOfThis;
	public GameObject moveableMaskBrush, cakeCameraRotate;
	public RayCastToCake _rayCastToCake;
	public Cake_UpperTextureTopping _cakeUpperTextureTopping;
	public Cake_Decoration _cakeDecoration;
	/// <summary>
	/// Holds the index from the last unlocked press and carries it to the release that applies it.
	/// </summary>
	int decoration;
	SoundController soundController;
	public string keyToCheck;
	public GameObject videoIcon;
	AdsController _adsController;

	void Start () 
	{
		_adsController = FindObjectOfType<AdsController>();
		soundController = FindObjectOfType<SoundController>();
		imgOfThis = GetComponent<Image> ();
		if (MyUtils.GetBool (keyToCheck)) {
			videoIcon.SetActive (false);
		}
	}

	void Update () 
	{
		
	}

	public void ObjectPointerDown(int setTex)
	{
		if (MyUtils.GetBool (keyToCheck)) {
			imgOfThis.enabled = false;
			moveableMaskBrush.SetActive (true);
			cakeCameraRotate.SetActive (false);
			_cakeUpperTextureTopping.brushInt = setTex;
			decoration = setTex;
		} else {
			_adsController.SHOW_REWARDED_UNITY ();
			StartCoroutine (VideoShownE ());
		}
	}

	IEnumerator VideoShownE() {
		yield return new WaitForSeconds (1f);
		if (AdsController.videoResult == "Shown") {
			videoIcon.SetActive (false);
			MyUtils.SetBool (keyToCheck, true);
		}
	}

	public void ObjectPointerUp()
	{
		if (MyUtils.GetBool (keyToCheck)) {
			imgOfThis.enabled = true;
			cakeCameraRotate.SetActive (true);
			if (_rayCastToCake.canChangeTex) {
				_cakeDecoration.SetDecoration(decoration);
			}
		}

	}
}
