using UnityEngine;
using System.Collections;

/// <summary>
/// The filled cupcake tray. GetControl, sent by the pastry bag, takes it and the camera to the
/// oven and gives the door control; at the oven it works as Cake_BakingPan, and pulling it out
/// tells the manager the cakes are baked.
/// </summary>
public class CupCake_BakingPan : Cake_BakingPan 
{
	public CupCake_OvenDoor _cupCakeOvenDoor;
	public CupCake_Manager _cupCakeManager;
	public GameObject cameraGO;
	public Transform camOven;
	public Vector3 ovenSidePos;

	void GetControl()
	{
		StartCoroutine(GetControlE());
	}

	IEnumerator GetControlE()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",ovenSidePos,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(cameraGO.gameObject,iTween.Hash("position",camOven.localPosition,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(cameraGO.gameObject,iTween.Hash("rotation",camOven.localEulerAngles,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		// CupCake_OvenDoor.GetControl is private, so it is reached by name.
		_cupCakeOvenDoor.SendMessage("GetControl");
	}

	protected override void DoorCanClose()
	{
		_cupCakeOvenDoor.canOperate = true;
	}

	protected override void OvenDoorClosed()
	{
		_cupCakeOvenDoor.OvenDoorClosed();
		_cupCakeManager.CakeBaked();
	}
}
