/*
 * Runs a sidebar button for top textures, with the same saved unlock flag and rewarded-video path
 * as the other sidebar items. An unlocked press stores the index in Cake_TopTextureChange and
 * Cake_UpperTextureTopping and shows the movable brush. An unlocked release reveals toppingGO and
 * calls ChangeUpperToppingTexture when RayCastToCake has set canChangeTex.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Cake_SidebarUpperTopping : MonoBehaviour 
{
	Image imgOfThis;
	public GameObject moveableMaskBrush, cakeCameraRotate;
	public Cake_TopTextureChange _cakeTopTextureChange;
	public RayCastToCake _rayCastToCake;
	public GameObject toppingGO;
	public Cake_UpperTextureTopping _cakeUpperTextureTopping;
	SoundController soundController;
	public string keyToCheck;
	public GameObject videoIcon;
	AdsController _adsController;
	/// <summary>
	/// Cleared by the first applied change. Both branches in ObjectPointerUp do the same work, so
	/// this flag only records that a change has happened.
	/// </summary>
	bool firstTimeChange = true;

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
			_cakeTopTextureChange.changeTex = setTex;
			_cakeUpperTextureTopping.brushInt = setTex;
			soundController.PlaySidebarSelectItemSound ();
		} else {
			_adsController.SHOW_REWARDED_UNITY ();
			StartCoroutine (VideoShownE ());
		}

	}

	/// <summary>
	/// The check runs once, after 1 s. A result that arrives later or is not "Shown" leaves the
	/// button locked.
	/// </summary>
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
				if (firstTimeChange) {
					firstTimeChange = false;
					toppingGO.SetActive (true);
					_cakeTopTextureChange.ChangeUpperToppingTexture ();
				} else {
					toppingGO.SetActive (true);
					_cakeTopTextureChange.ChangeUpperToppingTexture ();
				}
			}
		}
	}

	void FirstTimeChangeTexture() 
	{
		_cakeTopTextureChange.ChangeUpperToppingTexture ();
	}
}
