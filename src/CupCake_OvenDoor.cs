/*
 * Works the oven door as a drag gesture. While canOperate is set, a mouse press records a start
 * point, and Update compares the pointer with it to swing the door. Three branches open the door
 * and load the pan, close it, and after baking open it again to unload; each sets its own flag so
 * it does not repeat. DoorCloseNowBakingE, started by the oven button, plays the timed bake and
 * then allows the unloading drag. isAnimating blocks new swings while a rotation plays.
 */
using UnityEngine;
using System.Collections;

public class CupCake_OvenDoor : MonoBehaviour 
{
	public bool canOperate;
	public bool dragUp = true;
	public bool dragDown = false;
	public bool dragDownAgain = true;
	private bool mouseDown;
	Vector2 previousPos;
	Vector2 currentPos;
	public CupCake_BakingPan _cakeBakingPan;
	bool isAnimating;
	public GameObject cameraGO;
	public TweenRotation tweenRotFan;
	public GameObject[] cakeBakedOfBakingPan;
	public CupCake_OvenButton _cakeOvenButton;
	public Light ovenLight;
	public GameObject hintGO;
	SoundController soundController;

	// Use this for initialization
	void Start () 
	{
		soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
	}

	void GetControl()
	{
		// Enables dragging and schedules the drag-down hint 2.5 s later.
		canOperate = true;
		Invoke("HintOn",2.5f);
	}

	void HintOn()
	{
		hintGO.SendMessage("OvenDragDownHintOn");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(canOperate && mouseDown && !dragDown)
		{

			currentPos = Input.mousePosition;
			// Input.mousePosition is in pixels with y up, so this needs the pointer more than 15
			// pixels below the press point. For example, after a press at y = 300 the door opens
			// once the pointer reaches y = 284 or lower.
			if(currentPos.y - previousPos.y < -15f && !dragDown && !isAnimating)
			{

				dragDown = true;
				isAnimating = true;
				mouseDown = false;
				canOperate = false;
				iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(85,0,0),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
				StartCoroutine(AnimationRunningE());
				_cakeBakingPan.EnterBakingPan();
				soundController.PlayOvenDoorSound();
				hintGO.SendMessage("OvenDragDownHintOff");
			}
		}
		else if(canOperate && mouseDown && !dragUp)
		{

			currentPos = Input.mousePosition;
			// Needs a drag of more than 15 pixels upward, the door already open (dragDown) and
			// dragUp cleared. It closes the door and arms the oven button.
			if(currentPos.y - previousPos.y > 15f && dragDown && !isAnimating)
			{
				dragUp = true;
				isAnimating = true;
				mouseDown = false;
				canOperate = false;

				iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,0),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
				StartCoroutine(AnimationRunningE());
				_cakeOvenButton.CanStartOven();
				soundController.PlayOvenDoorSound();
				hintGO.SendMessage("OvenDragUpHintOff");
				hintGO.SendMessage("OvenDoorBtnHintOn");
			}
		}

		// This branch is separate from the two above. dragDownAgain is cleared only at the end of
		// DoorCloseNowBakingE, and this swing leaves canOperate set.
		if(canOperate && mouseDown && !dragDownAgain)
		{
			currentPos = Input.mousePosition;
			if(currentPos.y - previousPos.y < -15f && !dragDownAgain && !isAnimating)
			{
				dragDownAgain = true;
				isAnimating = true;
				mouseDown = false;
				iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(85,0,0),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
				StartCoroutine(AnimationRunningE());
				_cakeBakingPan.PulloutBakingTrayFromOven();
				soundController.PlayOvenDoorSound();

			}
		}
	}

	public void DoorCloseNowBaking()
	{
		StartCoroutine(DoorCloseNowBakingE());
	}

	IEnumerator DoorCloseNowBakingE()
	{
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(cameraGO.gameObject,iTween.Hash("position",new Vector3(1.88f,3.7f,10.3f),"time",0.7f,"islocal",true,"delay",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.7f);
		ovenLight.enabled = true;
		yield return new WaitForSeconds(2f);
		soundController.PlayBakingSound();
		tweenRotFan.enabled = true;
		// Shows the baked cakes in the pan while the fan spins for 6 s.
		for (var i = 0; i < cakeBakedOfBakingPan.Length; i++)
		{
			cakeBakedOfBakingPan[i].SetActive(true);
		}
		yield return new WaitForSeconds(6f);
		soundController.StopBakingSound();
		// Lowers the light by 0.1 forty times, 0.03 s apart, which takes the intensity down by 4
		// over at least 1.2 s.
		for(var a = 0; a < 40; a++)
		{
			ovenLight.intensity = ovenLight.intensity - 0.1f;
			yield return new WaitForSeconds(0.03f);
		}
		ovenLight.enabled = false;
		tweenRotFan.enabled = false;
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(cameraGO.gameObject,iTween.Hash("position",new Vector3(1.88f,2.35f,7.9f),"time",1.5f,"islocal",true,"delay",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);
		// Allows the unloading drag and shows its hint.
		dragDownAgain = false;
		canOperate = true;
		_cakeOvenButton.SwitchOffOven();
		hintGO.SendMessage("OvenDragDownHintOn");
	}

	void OnMouseDown()
	{
		if(canOperate)
		{
			mouseDown = true;
			Debug.Log("downMouse");
			previousPos = Input.mousePosition;
		}
	}

	void OnMouseUp()
	{
		mouseDown = false;
		if(canOperate)
		{
		}

	}

	IEnumerator AnimationRunningE()
	{
		// 1.2 s is just longer than the 1 s door rotation, so a new swing cannot start mid-turn.
		yield return new WaitForSeconds(1.2f);
		isAnimating = false;
	}

	public void OvenDoorClosed()
	{
		iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,0),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
	}
}
