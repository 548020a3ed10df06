/*
 * Runs a sidebar button for side-topping textures, with the same saved unlock flag and
 * rewarded-video path as the other sidebar items. An unlocked press stores the index in both
 * Cake_SideToppingTextureChange and Cake_UpperTextureTopping and shows the movable brush. A
 * release applies the texture only when RayCastToCake has set canChangeTex.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Cake_SidebarSideTopping : MonoBehaviour 
{
	Image imgOfThis;
	public GameObject moveableMaskBrush, cakeCameraRotate;
	public Cake_SideToppingTextureChange _cakeSideToppingTextureChange;
	public RayCastToCake _rayCastToCake;
	public GameObject toppingGO;
	public Cake_UpperTextureTopping _cakeUpperTextureTopping;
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
			_cakeSideToppingTextureChange.changeTex = setTex;
			_cakeUpperTextureTopping.brushInt = setTex;
			soundController.PlaySidebarSelectItemSound ();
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

	/// <summary>
	/// Release does not check keyToCheck. It always restores the button image and camera rotation,
	/// and it applies the last stored index whenever canChangeTex is set.
	/// </summary>
	public void ObjectPointerUp()
	{
		imgOfThis.enabled = true;
		cakeCameraRotate.SetActive (true);
		if (_rayCastToCake.canChangeTex) {
			toppingGO.SetActive (true);
			_cakeSideToppingTextureChange.ChangeSideToppingTexture ();
		}
	}

}
