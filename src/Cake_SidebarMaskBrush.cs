/*
 * Runs a sidebar brush button that is unlocked by a saved bool under keyToCheck or else offers a
 * rewarded video. When the button is unlocked, a press hides it, shows the movable brush, stops
 * camera rotation and passes the brush index to MaskCursor and Cake_MoveableMaskBrush, and a
 * release undoes this. When it is locked, a press requests a video and VideoShownE checks the
 * result.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Cake_SidebarMaskBrush : MonoBehaviour 
{
	Image imgOfThis;
	public GameObject moveableMaskBrush, cakeCameraRotate;
	public MaskCursor _maskCursor;
	public Cake_MoveableMaskBrush _cakeMoveableMaskBrush;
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

	public void ObjectPointerDown(int i)
	{
		if (MyUtils.GetBool (keyToCheck)) {
			imgOfThis.enabled = false;
			moveableMaskBrush.SetActive (true);
			cakeCameraRotate.SetActive (false);
			_maskCursor.maskNo = i;
			_maskCursor.canMask = true;
			_cakeMoveableMaskBrush.brushInt = i;
			soundController.PlaySidebarSelectItemSound ();
		} else {
			_adsController.SHOW_REWARDED_UNITY ();
			StartCoroutine (VideoShownE ());
		}

	}

	IEnumerator VideoShownE() 
	{
		// The result is read once, 1 s after the request. Any value other than "Shown" at that
		// moment leaves the item locked and its video icon visible.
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
			_maskCursor.canMask = false;
			soundController.PlayToolEndSound ();
		}
	}

}
