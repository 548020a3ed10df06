/*
 * Swaps the oven button's texture on click. The first armed click turns it on and starts baking
 * through the oven door, and CanStartOven re-arms it.
 */
using UnityEngine;

public class CupCake_OvenButton : MonoBehaviour 
{
	public Texture2D texButtonOff;
	public Texture2D texButtonOn;
	public Material mat;
	public bool canIgniteOn = true;
	public bool canIgniteOff;
	public CupCake_OvenDoor _cupCakeOvenDoor;
	public GameObject hintGO;
	SoundController soundController;

	// Use this for initialization
	void Start () 
	{
		soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnMouseDown()
	{
		// canIgniteOn is checked first, so a click handles at most one branch.
		if(canIgniteOn)
		{
			canIgniteOn = false;
			mat.SetTexture("_MainTex",texButtonOn);
			_cupCakeOvenDoor.DoorCloseNowBaking();
			hintGO.SendMessage("OvenDoorBtnHintOff");
		}
		else if(canIgniteOff)
		{
			canIgniteOff = false;
			mat.SetTexture("_MainTex",texButtonOff);
			soundController.StopStoveOnSound();
		}
	}

	public void CanStartOven()
	{
		canIgniteOn = true;
	}

	public void SwitchOffOven()
	{
		mat.SetTexture("_MainTex",texButtonOff);
	}
}
