using UnityEngine;

/// <summary>
/// Receives the hint messages the kitchens send by name and shows or hides the hint each names.
/// </summary>
public class HintController : MonoBehaviour
{
	public GameObject ovenBtnHint;
	public GameObject ovenDragDownHint;
	public GameObject ovenDragUpHint;
	public GameObject ovenDoorBtnHint;

	void OvenBtnHintOn() { ovenBtnHint.SetActive(true); }
	void OvenBtnHintOff() { ovenBtnHint.SetActive(false); }
	void OvenDragDownHintOn() { ovenDragDownHint.SetActive(true); }
	void OvenDragDownHintOff() { ovenDragDownHint.SetActive(false); }
	void OvenDragUpHintOff() { ovenDragUpHint.SetActive(false); }
	void OvenDoorBtnHintOn() { ovenDoorBtnHint.SetActive(true); }
	void OvenDoorBtnHintOff() { ovenDoorBtnHint.SetActive(false); }
}
