/*
 * Drives the pizza-making scene as a timed chain of steps: dough (flour, water, salt-sugar-oil,
 * mixer hookup, pan), then sauce (vegetables, extras, stove, blender, pour onto the dough), then
 * toppings, the oven bake and a closing celebration. Start schedules the first step, and each
 * later one runs when its coroutine or method is invoked; MixerBtn and MixerCap start MixerDoneE
 * and TransferMixtureE by name through SendMessage. Many steps follow one pattern: wait, tween
 * anchorCamera to a marker Transform, then arm the next interactive object (a collider, button,
 * cap or hint). _gameState records the current stage, and the topping materials are shared with
 * the bake step, which swaps their textures.
 */
using UnityEngine;
using System.Collections;



public class MANAGER_PizzaMaking : MonoBehaviour

{

	/// <summary>
	/// Camera moves in this class tween this object's local position and rotation.
	/// </summary>
	public GameObject anchorCamera;

	/// <summary>
	/// Current stage, assigned as the steps begin; public, so other components can read it.
	/// </summary>
	public GameState _gameState;




	/// <summary>
	/// Its component is switched back on 0.1 s into both the flour-into-bowl step and the water
	/// step.
	/// </summary>
	public Collander _collander;




	public GameObject flourBag;

	public GameObject waterJug;

	public Bowl _bowl;




	/// <summary>
	/// Camera markers. Each step copies a marker's localPosition and localEulerAngles onto
	/// anchorCamera with islocal set, so the view matches the marker only if the marker and
	/// anchorCamera have parents with the same frame.
	/// </summary>
	public Transform posFlourBagCollander;

	public Transform posFlourBowlCollander;

	public Transform posFlourBowlWaterJug;

	public Transform posBowlSaltSugarOil;

	public Transform posFlourBowlToMachine;

	public Transform posDoughToPizzaPan;

	public Transform sauceMaking;

	public Transform posStove;

	public Transform posMixerPot;

	public Transform posSauceToDough;

	public Transform posOven;




	/// <summary>
	/// Its canInteractOther flag is switched on 0.6 s after the salt-sugar-oil camera move starts.
	/// </summary>
	public FlourExtraIngredients _flourExtraIngredient;


	/// <summary>
	/// Shown 0.5 s after the bowl has been moved near the mixer machine.
	/// </summary>
	public GameObject hintMachineHookUp;


	public GameObject sauceVegiParent;	

	public GameObject sauceExtraIngredientsParent;


	public GameObject flourExtraIngredientsGO;

	/// <summary>
	/// doughOriginal is hidden and doughModified shown in the same frame, once the sauce vegetables
	/// are done.
	/// </summary>
	public GameObject doughOriginal;

	public GameObject doughModified;







	/// <summary>
	/// potForSauce is the pot object that gets slid and hidden; _potForSauce receives the cap and
	/// transfer calls.
	/// </summary>
	public GameObject potForSauce;

	public PotForSauce _potForSauce;

	public StoveBtn _stoveBtn;



	public GameObject mixerParent;




	/// <summary>
	/// Enabled for 4 seconds to play the blending animation, then disabled again.
	/// </summary>
	public Animator _animOfPotAndMixer;




	public MixerCap _mixerCap;

	public MixerBtn _mixerBtn;




	public GameObject pizzaPan;

	public PizzaPan _pizzaPan;

	public MixerParent _mixerParent;




	public GameObject doneBtnTopping;

	public GameObject sideBarTopping;




	public OvenButton _ovenButton;

	public OvenDoor _ovenDoor;




	public GameObject donePopup;

	public GameObject firework;





	/// <summary>
	/// Shared material assets for the toppings and the sauce; each has a baked and a normal
	/// texture, which BakedTexture and NormalTexture assign to _MainTex.
	/// </summary>
	public Material matOlive;

	public Texture2D oliveBaked;

	public Texture2D oliveNormal;



	public Material matTomato;

	public Texture2D tomatoBaked;

	public Texture2D tomatoNormal;



	public Material matMashrom;

	public Texture2D mashromBaked;

	public Texture2D mashromNormal;



	public Material matPepperoni;

	public Texture2D pepperoniBaked;

	public Texture2D pepperoniNormal;



	public Material matSauce;

	public Texture2D sauceBaked;

	public Texture2D sauceNormal;




	public GameObject doughUnbaked;




	/// <summary>
	/// Scaled down to zero over 1 second during the bake.
	/// </summary>
	public GameObject gratedCheese;




	public Animator _animCam;

	SoundController _soundController;

	/// <summary>
	/// Looked up in Start; an AdsController must exist in the scene for the ad call in
	/// GamePlayEndE.
	/// </summary>
	AdsController _adsController;

	public TweenRotation _tweenRotcameraParent;

	public GameObject cheeseParticle;




	/// <summary>
	/// Stages in play order; _gameState moves through them as the steps run.
	/// </summary>
	public enum GameState

	{

		FlourToCollander,

		FlourIntoBowl,

		WaterIntoBowl,

		SaltSugarOilIntoBowl,

		BowlToMixtureMachine,

		BowlMixtureToPizzaPan,

		PizzaMadeNowTopping,

		NowBake,

		BakingDone,





	}



	// Use this for initialization

	void Start ()

	{

		// The first step starts after 2 seconds. Invoke finds FlourToCollander by its name string,
		// so renaming the method stops this call from reaching it.
		Invoke ("FlourToCollander", 2f);

		// The materials are shared assets, so textures set by BakedTexture can still be on them
		// when the scene runs again; this puts back the unbaked look.
		NormalTexture ();

		_soundController = FindObjectOfType<SoundController>();
		_adsController = FindObjectOfType<AdsController>();
	}







	// Update is called once per frame

	void Update ()

	{



		if (Input.GetKeyDown (KeyCode.A)) {

			StartCoroutine (BowlToMachineE ());

		}



	}



	public void FlourToCollander ()
	{
		// Every camera move has this shape: a 1-second linear tween of anchorCamera's local
		// position and, in parallel, of its local rotation, both aimed at one marker.
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (posFlourBagCollander.localPosition.x, posFlourBagCollander.localPosition.y, posFlourBagCollander.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (posFlourBagCollander.localEulerAngles.x, posFlourBagCollander.localEulerAngles.y, posFlourBagCollander.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		// The flour bag appears in the same frame the camera starts moving.
		flourBag.SetActive(true);
		_gameState = GameState.FlourToCollander;

	}



	public IEnumerator FlourToBowlE ()
	{
		// The state changes before the camera moves; the collander is switched on 0.1 s later,
		// while the 1-second move is still running.
		_gameState = GameState.FlourIntoBowl;
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (posFlourBowlCollander.localPosition.x, posFlourBowlCollander.localPosition.y, posFlourBowlCollander.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (posFlourBowlCollander.localEulerAngles.x, posFlourBowlCollander.localEulerAngles.y, posFlourBowlCollander.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.1f);
		_collander.enabled = true;
	}



	public IEnumerator WaterToBowlE ()
	{
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (posFlourBowlWaterJug.localPosition.x, posFlourBowlWaterJug.localPosition.y, posFlourBowlWaterJug.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (posFlourBowlWaterJug.localEulerAngles.x, posFlourBowlWaterJug.localEulerAngles.y, posFlourBowlWaterJug.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		_gameState = GameState.WaterIntoBowl;
		// The bowl collider and the water jug are switched on at once, during the camera move.
		_bowl.EnableCollider ();
		waterJug.SetActive(true);

		yield return new WaitForSeconds (0.1f);
		_collander.enabled = true;
	}



	public IEnumerator SaltSugarOilIntoBowlE ()
	{
		_gameState = GameState.SaltSugarOilIntoBowl;
		// The camera holds still for 1.2 s before moving. The bowl step and canInteractOther
		// follow 0.6 s into the 1-second move, 1.8 s after the call.
		yield return new WaitForSeconds (1.2f);
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (posBowlSaltSugarOil.localPosition.x, posBowlSaltSugarOil.localPosition.y, posBowlSaltSugarOil.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (posBowlSaltSugarOil.localEulerAngles.x, posBowlSaltSugarOil.localEulerAngles.y, posBowlSaltSugarOil.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.6f);
		_bowl.BowlToSaltSugarOil ();
		_flourExtraIngredient.canInteractOther = true;
	}



	public IEnumerator BowlToMachineE ()
	{
		// Timeline: a 1 s wait, then the 1 s camera move. On arrival the bowl is moved near the
		// machine and the state is set, and the hookup hint shows at 2.5 s.
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (posFlourBowlToMachine.localPosition.x, posFlourBowlToMachine.localPosition.y, posFlourBowlToMachine.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (posFlourBowlToMachine.localEulerAngles.x, posFlourBowlToMachine.localEulerAngles.y, posFlourBowlToMachine.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		_bowl.BowlNearToMachine ();
		_gameState = GameState.BowlToMixtureMachine;
		yield return new WaitForSeconds (0.5f);
		hintMachineHookUp.SetActive (true);
	}



	public IEnumerator BowlDoughToPizzaPanE ()
	{
		// The bowl is sent to the pan 0.5 s into the camera move, 1.5 s after the call; _gameState
		// is left unchanged.
		yield return new WaitForSeconds (1f);
		Debug.Log ("BowlDoughToPizzaPanE");
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (posDoughToPizzaPan.localPosition.x, posDoughToPizzaPan.localPosition.y, posDoughToPizzaPan.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (posDoughToPizzaPan.localEulerAngles.x, posDoughToPizzaPan.localEulerAngles.y, posDoughToPizzaPan.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		_bowl.BowlToPizzaPan ();
	}









	public IEnumerator NowSauceMakingE ()
	{
		// The pot and vegetables appear and the flour extras are hidden 0.5 s before the camera
		// turns to the sauce station.
		potForSauce.SetActive (true);
		sauceVegiParent.SetActive (true);
		flourExtraIngredientsGO.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		Debug.Log ("NowMakingSauce");
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (sauceMaking.localPosition.x, sauceMaking.localPosition.y, sauceMaking.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (sauceMaking.localEulerAngles.x, sauceMaking.localEulerAngles.y, sauceMaking.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));

	}

	public IEnumerator SauceVegiDoneNowSaltEtcE ()
	{
		yield return new WaitForSeconds (0.5f);
		Debug.Log ("SauceVegiDoneNowSaltEtcE");
		// Slides the vegetable group to a fixed local point over 0.5 s. Hard-coded coordinates
		// like these depend on the scene layout.
		iTween.MoveTo (sauceVegiParent.gameObject, iTween.Hash ("position", new Vector3 (-4.73f, -4.139f, 12.83f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		// At 1.5 s the vegetables are hidden and the extra-ingredients group is shown and slid in,
		// so only one group is active at a time; the dough objects swap at the same moment.
		sauceVegiParent.SetActive (false);
		sauceExtraIngredientsParent.SetActive (true);
		iTween.MoveTo (sauceExtraIngredientsParent.gameObject, iTween.Hash ("position", new Vector3 (-11.95068f, -3.3f, 9.970215f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		doughOriginal.SetActive (false);
		doughModified.SetActive (true);
	}



	public IEnumerator SauceExtraIngredientsDoneE ()
	{
		// The pot cap starts moving back first. The camera leaves for the stove 2 s later, and the
		// stove button is armed and the extras hidden at 3 s.
		_potForSauce.CapMoveBackAfterIngredientsDone ();
		yield return new WaitForSeconds (2f);
		Debug.Log ("SauceExtraIngredientsDoneE");
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (posStove.localPosition.x, posStove.localPosition.y, posStove.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (posStove.localEulerAngles.x, posStove.localEulerAngles.y, posStove.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (1f);
		_stoveBtn.CanIntract ();
		sauceExtraIngredientsParent.SetActive (false);
	}



	public IEnumerator SauceCookedNowBlendInMixerE ()
	{
		yield return new WaitForSeconds (1f);
		// The mixer appears 1 s in, before the camera turns to it. The pot slides beside it at 2
		// s, and its cap can be opened again at 2.5 s.
		mixerParent.SetActive (true);
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (posMixerPot.localPosition.x, posMixerPot.localPosition.y, posMixerPot.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (posMixerPot.localEulerAngles.x, posMixerPot.localEulerAngles.y, posMixerPot.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));


		yield return new WaitForSeconds (1f);
		iTween.MoveTo (potForSauce.gameObject, iTween.Hash ("position", new Vector3 (-12.29f, -3.37f, 12.47f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		_potForSauce.CanOpenCapAgain ();


	}

	public IEnumerator MixerCapToOpenE ()
	{
		yield return new WaitForSeconds (0.1f);
		_mixerCap.CanIntract ();
	}



	/// <summary>
	/// Reached by name from MixerCap once its cap is dragged; lets the pot transfer its mixture 0.1
	/// s later.
	/// </summary>
	public IEnumerator TransferMixtureE ()
	{
		yield return new WaitForSeconds (0.1f);
		_potForSauce.CanTransferMixture ();
	}





	public IEnumerator PlayMixerAnimationE ()
	{
		yield return new WaitForSeconds (0.5f);
		// Toggling enabled plays the pot-and-mixer animation from 0.5 s to 4.5 s after the call.
		_animOfPotAndMixer.enabled = true;
		yield return new WaitForSeconds (4f);
		_animOfPotAndMixer.enabled = false;
		// MixerCap.MoveBackCap runs two chained 0.5 s tweens, which the following 1 s wait covers.
		_mixerCap.MoveBackCap ();
		_potForSauce.CapMoveBack ();
		yield return new WaitForSeconds (1f);
		// The pot slides away, and the mixer follows 0.5 s later. At 6.5 s, once both slides have
		// had their 0.5 s, the pot is hidden and the mixer button is armed.
		iTween.MoveTo (potForSauce.gameObject, iTween.Hash ("position", new Vector3 (-5f, -3.37f, 12.47f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (mixerParent.gameObject, iTween.Hash ("position", new Vector3 (-13.27f, -2.87f, 12.25f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		potForSauce.SetActive (false);
		_mixerBtn.CanInteract ();

	}





	/// <summary>
	/// Runs for 4.3 s: the cap goes back at 0.3 s, the camera turns to the dough view at 2.3 s, the
	/// mixer cap and bottom are hidden and the mixer is moved at 3.3 s, and the slide-in and arming
	/// happen at 4.3 s.
	/// </summary>
	public IEnumerator MixerDoneE ()
	{
		yield return new WaitForSeconds (0.3f);
		_mixerCap.PutBackCap ();
		// Sets the pan's world position directly, unlike the local-space tweens, so the result
		// does not depend on the pan's parent.
		pizzaPan.transform.position = new Vector3 (6.38f, -4.02f, -11.67f);
		yield return new WaitForSeconds (2f);
		Debug.Log ("MixerBlended");
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (posSauceToDough.localPosition.x, posSauceToDough.localPosition.y, posSauceToDough.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (posSauceToDough.localEulerAngles.x, posSauceToDough.localEulerAngles.y, posSauceToDough.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (1f);
		_mixerCap.DisableCapAndBottom ();
		// The mixer jumps to a world position and then, 1 s later, tweens in local space to x
		// 9.05; the two agree only when mixerParent's parent has no offset, rotation or scale.
		mixerParent.transform.position = new Vector3 (13f, -3.33f, -11.93f);
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (mixerParent.gameObject, iTween.Hash ("position", new Vector3 (9.05f, -3.33f, -11.93f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		// Sauce transfer is enabled on both the mixer and the pan as the 0.5 s slide starts, not
		// after it ends.
		_mixerParent.canTransferMixture = true;
		_pizzaPan.EnableColliderForSauceTransfer ();
	}










	public IEnumerator SauceTransferedE ()
	{
		// The topping stage is recorded first. The pan colliders switch to topping mode at 1 s,
		// and at 2 s the side bar starts sliding to its local origin while the done button shows
		// at once.
		_gameState = GameState.PizzaMadeNowTopping;
		yield return new WaitForSeconds (1f);
		Debug.Log ("SauceTranferedE");
		_pizzaPan.ColliderSetForTopping ();
		yield return new WaitForSeconds (1f);
		sideBarTopping.SetActive (true);
		iTween.MoveTo (sideBarTopping.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.linear));
		doneBtnTopping.SetActive (true);

	}



	public void ToppingDoneNowBake ()
	{
		// The side bar slides out to local x 300 over 0.7 s. NowBakeInOvenE deactivates it after 1
		// s, so the slide finishes before the bar is hidden.
		_gameState = GameState.NowBake;
		doneBtnTopping.SetActive (false);
		iTween.MoveTo (sideBarTopping.gameObject, iTween.Hash ("position", new Vector3 (300, 0, 0), "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.linear));
		StartCoroutine (NowBakeInOvenE ());
	}




	public IEnumerator NowBakeInOvenE ()
	{
		yield return new WaitForSeconds (1f);
		sideBarTopping.SetActive (false);
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (posOven.localPosition.x, posOven.localPosition.y, posOven.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (posOven.localEulerAngles.x, posOven.localEulerAngles.y, posOven.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (1f);
		// The oven door gets control once the camera has reached the oven, 2 s after the call.
		_ovenDoor.GetControl ();

	}



	/// <summary>
	/// Every topping material and the sauce take their baked textures. The grated cheese shrinks to
	/// zero scale over 1 second.
	/// </summary>
	public void BakedTexture ()
	{
		cheeseParticle.SetActive (false);
		// _MainTex is the main-texture property name of Unity's built-in shaders, so these
		// materials' shaders must expose it.
		matMashrom.SetTexture ("_MainTex", mashromBaked);
		matTomato.SetTexture ("_MainTex", tomatoBaked);
		matOlive.SetTexture ("_MainTex", oliveBaked);
		matPepperoni.SetTexture ("_MainTex", pepperoniBaked);
		matSauce.SetTexture ("_MainTex", sauceBaked);
		iTween.ScaleTo (gratedCheese.gameObject, iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
	}

	public void NormalTexture ()
	{
		// Only textures are restored; the grated cheese scale and the cheese particle are left as
		// they are.
		matMashrom.SetTexture ("_MainTex", mashromNormal);
		matOlive.SetTexture ("_MainTex", oliveNormal);
		matPepperoni.SetTexture ("_MainTex", pepperoniNormal);
		matTomato.SetTexture ("_MainTex", tomatoNormal);
		matSauce.SetTexture ("_MainTex", sauceNormal);
	}









	/// <summary>
	/// Private, so code outside this class can start it only by name, for example through
	/// SendMessage.
	/// </summary>
	IEnumerator PizzaMadeE ()
	{
		_gameState = GameState.BakingDone;
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (anchorCamera.gameObject, iTween.Hash ("position", new Vector3 (posSauceToDough.localPosition.x, posSauceToDough.localPosition.y, posSauceToDough.localPosition.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (anchorCamera.gameObject, iTween.Hash ("rotation", new Vector3 (posSauceToDough.localEulerAngles.x, posSauceToDough.localEulerAngles.y, posSauceToDough.localEulerAngles.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));

		Debug.Log ("PizzaMade");
		// The end sequence starts right away, without waiting for the 1-second camera move to
		// finish.
		StartCoroutine (GamePlayEndE ());
	}


	IEnumerator GamePlayEndE ()
	{
		firework.SetActive (true);
		_animCam.enabled = true;
		// The two waits add up to 7 seconds of fireworks and camera animation before the popup and
		// the ad call.
		yield return new WaitForSeconds (1f);
		yield return new WaitForSeconds (6f);
		donePopup.SetActive (true);
        _adsController.SHOW_UNITY();

	}



	public void DoneButton ()
	{
		Debug.Log ("Gameplay End");
		// The static flag is set before the load, so it is already in place when the menu scene
		// starts.
		Exit.stopAtLoading = true;
		// Loads the scene by name, so that scene must be listed in the build settings.
		Application.LoadLevel ("PizzaMainmenu");
	}
}
