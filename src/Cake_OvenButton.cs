using UnityEngine;

/// <summary>
/// Oven switch for Cake_OvenDoor: once the closed door calls CanStartOven, a press starts baking.
/// </summary>
public class Cake_OvenButton : MonoBehaviour 
{
	public Texture2D texButtonOff, texButtonOn;
	public Material mat;
	public bool canIgniteOn;
	public Cake_OvenDoor _cakeOvenDoor;
	public GameObject hintGO;

	void OnMouseDown() 
	{
		if (canIgniteOn) {
			canIgniteOn = false;
			mat.SetTexture ("_MainTex", texButtonOn);
			_cakeOvenDoor.DoorCloseNowBaking ();
			hintGO.SendMessage ("OvenDoorBtnHintOff");
		}
	}

	public void CanStartOven() 
	{
		canIgniteOn = true;
	}

	public void SwitchOffOven() 
	{
		mat.SetTexture ("_MainTex", texButtonOff);
	}
}
