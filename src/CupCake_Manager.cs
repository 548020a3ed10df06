/*
 * Drives the cupcake level as a chain of camera moves and UI steps. Start aims the camera at the
 * sugar box, and other scripts call in to move the camera to the pan, to cup selection and to
 * filling; CakeBaked then opens the topping stages. _cakeGameState holds the current stage, and
 * NextState and PreviousState step it only among CreamTopping, FruitTopping and TopDecoration,
 * swapping sidebars through SidebarAnimE. GamePlayEnd runs the closing sequence. Camera motion
 * uses iTween in local space, and each wait is timed to match its tween.
 */
using UnityEngine;
using System.Collections;

public class CupCake_Manager : MonoBehaviour 
{
	public enum CakeGameState
	{
		Baking,
		CreamTopping,
		FruitTopping,
		TopDecoration,

	}
	/// <summary>
	/// Starts as Baking and becomes CreamTopping only at the end of CakeBakedE. NextState and
	/// PreviousState do nothing while it is Baking.
	/// </summary>
	public CakeGameState _cakeGameState;

	public GameObject cameraGO;
	public GameObject creamSidebar;
	public GameObject fruitToppingSideBar;
	public GameObject topDecorationSideBar;
	public GameObject previousStateBtn;
	public GameObject forwardStateBtn;

	public GameObject sugarBox;
	public GameObject bowlGO;
	public GameObject egg1;
	public GameObject egg2;
	public Transform posBowlForButter;

	public GameObject weightMachine;
	public Transform camSugarBox;
	public Transform camFryingPan;
	public Transform camCupSelection;
	public GameObject cupSelectSideBar;
	public GameObject bakingTray;
	/// <summary>
	/// Counts CupCakeSelected calls; filling starts once the count passes 3.
	/// </summary>
	int cupSelected;
	public Transform mixtureFilling;
	public GameObject pastryBag;
	public GameObject doneButton;
	public Transform camPastryBagToCup;
	public GameObject firework;
	public GameObject character;
	public GameObject donePopup;
	SoundController soundController;
	AdsController _adsController;
	public GameObject anchorCamera;
	public GameObject cameraParent;
	public TweenRotation _tweenRotOfCamera;
	public GameObject hintGO;

	/// <summary>
	/// Duration in seconds of each sidebar slide. SidebarAnimE also waits exactly this long between
	/// its stages, so changing it keeps the waits aligned with the slides.
	/// </summary>
	float animSpeed = 0.4f;

	// Use this for initialization
	void Start () 
	{
		// The sidebar and ending routines call soundController directly, so the scene needs a
		// SoundController. _adsController is checked for null before it is used.
		soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
		_adsController = FindObjectOfType(typeof(AdsController)) as AdsController;
		_cakeGameState = CakeGameState.Baking;
		StartCoroutine(CamSugarBoxE());
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While Z is held, CakeBaked is called on every frame, which skips straight to the topping
		// stage without baking.
		if(Input.GetKey(KeyCode.Z))
		{
			CakeBaked();
		}

	}

	public IEnumerator CamSugarBoxE()
	{
		// The marker's local position and rotation become the camera's local values ("islocal"),
		// so the marker is expected to share the camera's parent space.
		iTween.MoveTo(cameraGO.gameObject,iTween.Hash("position",new Vector3(camSugarBox.localPosition.x,camSugarBox.localPosition.y,camSugarBox.localPosition.z),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(cameraGO.gameObject,iTween.Hash("rotation",camSugarBox.localEulerAngles,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));

		// Waits out the 1 s tween, so the sugar box appears only once the camera has arrived.
		yield return new WaitForSeconds(1f);
		sugarBox.SetActive(true);
	}

	void CamFryingPan()
	{
		StartCoroutine(CamFryingPanE());
	}

	public IEnumerator CamFryingPanE()
	{
		// One-second pause before the camera moves. The bowl and eggs are set up about 2 s after
		// the call.
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(cameraGO.gameObject,iTween.Hash("position",new Vector3(camFryingPan.localPosition.x,camFryingPan.localPosition.y,camFryingPan.localPosition.z),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(cameraGO.gameObject,iTween.Hash("rotation",new Vector3(camFryingPan.localEulerAngles.x,camFryingPan.localEulerAngles.y,camFryingPan.localEulerAngles.z),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds(1f);
		// SendMessage with default options requires a receiver, so hintGO must have an
		// OvenBtnHintOn method or Unity logs an error.
		hintGO.SendMessage("OvenBtnHintOn");
		weightMachine.SetActive(false);
		// Places the bowl at the marker at once while the weight machine is hidden, ready for the
		// butter and egg step.
		bowlGO.transform.localPosition = new Vector3(posBowlForButter.localPosition.x,posBowlForButter.localPosition.y,posBowlForButter.localPosition.z);
		egg1.SetActive(true);
		egg2.SetActive(true);

	}

	public void CupCakeSelection()
	{
		StartCoroutine(CupCakeSelectionE());
	}

	IEnumerator CupCakeSelectionE()
	{
		// The tray is shown first and given 0.1 s before the camera's 1 s move. The sidebar then
		// appears at once rather than after the move.
		bakingTray.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(cameraGO.gameObject,iTween.Hash("position",new Vector3(camCupSelection.localPosition.x,camCupSelection.localPosition.y,camCupSelection.localPosition.z),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(cameraGO.gameObject,iTween.Hash("rotation",new Vector3(camCupSelection.localEulerAngles.x,camCupSelection.localEulerAngles.y,camCupSelection.localEulerAngles.z),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		cupSelectSideBar.SetActive(true);
	}

	public void NextState()
	{
		// The forward path runs CreamTopping, then FruitTopping, then TopDecoration. In Baking or
		// TopDecoration a call changes nothing.
		if(_cakeGameState == CakeGameState.CreamTopping)
		{
			_cakeGameState = CakeGameState.FruitTopping;
			StartCoroutine(SidebarAnimE(fruitToppingSideBar));
		}
		else if(_cakeGameState == CakeGameState.FruitTopping)
		{
			_cakeGameState = CakeGameState.TopDecoration;
			StartCoroutine(SidebarAnimE(topDecorationSideBar));
			// Reaching TopDecoration also shows the done button 1 s later.
			StartCoroutine(TopDecorationToppingE());
		}
	}

	public void PreviousState()
	{
		
		// Mirrors NextState, running TopDecoration, then FruitTopping, then CreamTopping. In
		// Baking or CreamTopping nothing changes, and the done button keeps its state.
		if(_cakeGameState == CakeGameState.TopDecoration)
		{
			_cakeGameState = CakeGameState.FruitTopping;
			StartCoroutine(SidebarAnimE(fruitToppingSideBar));
		}
		else if(_cakeGameState == CakeGameState.FruitTopping)
		{
			_cakeGameState = CakeGameState.CreamTopping;
			StartCoroutine(SidebarAnimE(creamSidebar));
		}
	}

	public void CakeBaked()
	{
		Debug.Log("Cake Baked");
		StartCoroutine(CakeBakedE());
	}

	IEnumerator CakeBakedE()
	{
		yield return new WaitForSeconds(1f);
		// After 1 s the tray loses its collider, rigidbody and CupCake_BakingPan script, so
		// physics and that script no longer move it before it is placed by hand.
		Destroy(bakingTray.GetComponent<BoxCollider>());
		Destroy(bakingTray.GetComponent<Rigidbody>());
		Destroy(bakingTray.GetComponent<CupCake_BakingPan>());
		// Fixed local camera pose for decorating. The tray is placed 0.5 s into this 1 s move.
		iTween.MoveTo(cameraGO.gameObject,iTween.Hash("position",new Vector3(9.25f,0.05f,0.61f),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(cameraGO.gameObject,iTween.Hash("rotation",new Vector3(0,0,0),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		bakingTray.transform.localPosition = new Vector3(9.17f,-0.351f,0.02f);
		creamSidebar.SetActive(true);
		// The state leaves Baking only here, which lets NextState and PreviousState act.
		_cakeGameState = CakeGameState.CreamTopping;
		previousStateBtn.SetActive(true);
		forwardStateBtn.SetActive(true);
	}

	IEnumerator CreamToppingE()
	{
		yield return new WaitForSeconds(1f);
	}

	IEnumerator FruitToppingE()
	{
		yield return new WaitForSeconds(1f);
	}

	IEnumerator TopDecorationToppingE()
	{
		yield return new WaitForSeconds(1f);
		doneButton.SetActive(true);
	}

	IEnumerator SidebarAnimE(GameObject go)
	{
		// Slides all three sidebars off to x = 300, whichever one is showing, and deactivates them
		// after animSpeed.
		iTween.MoveTo(creamSidebar.gameObject,iTween.Hash("position",new Vector3(300,0,0),"time",animSpeed,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(fruitToppingSideBar.gameObject,iTween.Hash("position",new Vector3(300,0,0),"time",animSpeed,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(topDecorationSideBar.gameObject,iTween.Hash("position",new Vector3(300,0,0),"time",animSpeed,"islocal",true,"easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds(animSpeed);

		creamSidebar.SetActive(false);
		fruitToppingSideBar.SetActive(false);
		soundController.PlaySidebarSound();
		topDecorationSideBar.SetActive(false);

		// The chosen bar is reset to x = 300 before it is activated, so it slides in from
		// off-screen. It overshoots to -100 and then settles at 0 in 0.2 s. With animSpeed 0.4, a
		// full swap takes about 1.0 s.
		go.transform.localPosition = new Vector3(300,0,0);
		go.SetActive(true);
		iTween.MoveTo(go.gameObject,iTween.Hash("position",new Vector3(-100,0,0),"time",animSpeed,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(animSpeed);
		iTween.MoveTo(go.gameObject,iTween.Hash("position",new Vector3(0,0,0),"time",0.2,"islocal",true,"easetype",iTween.EaseType.linear));
	}

	public void RestartLevel()
	{
		Application.LoadLevel("Cake_SelectionScreen");
	}

	public void CupCakeSelected()
	{
		// Calls one to three only count; on the fourth call cupSelected becomes 4, which passes
		// the check and starts filling.
		cupSelected++;
		if(cupSelected > 3)
		{
			StartCoroutine(NowFillCupWithMixtureE());
		}
	}

	IEnumerator NowFillCupWithMixtureE()
	{
		Debug.Log("Now fill with mixture");
		iTween.MoveTo(cupSelectSideBar.gameObject,iTween.Hash("position",new Vector3(300,0,0),"time",animSpeed,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		// The camera move takes 0.3 s and the next wait matches it, so the pastry bag takes
		// control only once the camera is in place.
		iTween.MoveTo(cameraGO.gameObject,iTween.Hash("position",new Vector3(camPastryBagToCup.localPosition.x,camPastryBagToCup.localPosition.y,camPastryBagToCup.localPosition.z),"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(cameraGO.gameObject,iTween.Hash("rotation",new Vector3(camPastryBagToCup.localEulerAngles.x,camPastryBagToCup.localEulerAngles.y,camPastryBagToCup.localEulerAngles.z),"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		pastryBag.SendMessage("GetControlByPastryBag");
	}

	public void GamePlayEnd()
	{
		StartCoroutine(GamePlayEndE());
	}

	/// <summary>
	/// The closing sequence runs for about 12 s. It hides the UI at once, shows the character and
	/// fireworks after 1 s, and moves the camera rig for 2 s. It then enables the camera's rotation
	/// tween and, 9 s later, shows an ad and the done popup.
	/// </summary>
	IEnumerator GamePlayEndE()
	{
		soundController.PlayGoodJobSound();
		doneButton.SetActive(false);
		iTween.MoveTo(creamSidebar.gameObject,iTween.Hash("position",new Vector3(300,0,0),"time",animSpeed,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(fruitToppingSideBar.gameObject,iTween.Hash("position",new Vector3(300,0,0),"time",animSpeed,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(topDecorationSideBar.gameObject,iTween.Hash("position",new Vector3(300,0,0),"time",animSpeed,"islocal",true,"easetype",iTween.EaseType.linear));
		previousStateBtn.SetActive(false);
		forwardStateBtn.SetActive(false);
		yield return new WaitForSeconds(1f);
		Debug.Log("GamePlay End");
		character.SetActive(true);
		firework.SetActive(true);
		// anchorCamera, cameraParent and cameraGO are tweened together over 2 s, so the final view
		// comes from all three local poses combined.
		iTween.MoveTo(anchorCamera.gameObject,iTween.Hash("position",new Vector3(9.25f,2.53f,-0.08f),"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(anchorCamera.gameObject,iTween.Hash("rotation",new Vector3(60,0,0),"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(cameraParent.gameObject,iTween.Hash("position",new Vector3(0,0,0),"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(cameraParent.gameObject,iTween.Hash("rotation",new Vector3(0,0,0),"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(cameraGO.gameObject,iTween.Hash("position",new Vector3(0,-1.2f,0.86f),"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(cameraGO.gameObject,iTween.Hash("rotation",new Vector3(0,0,0),"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2f);
		_tweenRotOfCamera.enabled = true;
		MyUtils.SetBool(MyConstants.PAN_CAKE, true);
		yield return new WaitForSeconds(9f);
		// An ad is shown only if an AdsController was found in Start; the popup appears either
		// way.
		if (_adsController != null)
			_adsController.SHOW_UNITY();
		donePopup.SetActive(true);
	}
}
