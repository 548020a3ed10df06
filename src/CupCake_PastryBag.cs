/*
 * Moves a pastry bag over four cups and fills them while the mouse is held. GetControl plays the
 * bag's animation and, 2 s later, asks the manager for cup selection. The manager's SendMessage to
 * GetControlByPastryBag then lowers the bag to the first cup and sets canFill. Holding the mouse
 * grows cake[count] as the bag rises. Once the bag passes a set height, NextCupE snaps that cake
 * to its final size and moves on; after the fourth cup it hands control to the baking tray.
 */
using UnityEngine;
using System.Collections;

public class CupCake_PastryBag : MonoBehaviour 
{
	public Animation _animation;
	public CupCake_Manager _cupCakeManager;
	public Transform cupPos1;
	public Transform cupPos2;
	public Transform cupPos3;
	public Transform cupPos4;
	public Transform cupTop;
	public bool isDown;
	public bool isAnimating;
	public bool canFill;
	public bool isDone;
	/// <summary>
	/// Index of the cup being filled, from 0 to 3. It reaches 4 when all are filled, so cake needs
	/// at least four entries.
	/// </summary>
	public int count;
	public GameObject[] cake;
	public GameObject bakingTray;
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

	void GetControl()
	{
		_animation.Play();
		StartCoroutine(SwitchToCupSelectionE());
	}

	IEnumerator SwitchToCupSelectionE()
	{
		yield return new WaitForSeconds(2f);
		_cupCakeManager.CupCakeSelection();
	}

	void GetControlByPastryBag()
	{
		StartCoroutine(GetControlByPastryBagE());
	}

	IEnumerator GetControlByPastryBagE()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos1.localPosition.x,cupTop.localPosition.y,cupPos1.localPosition.z),"time",0.4f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.4f);
		// Targets the same point as the move before, so it acts as a one-second hold above the
		// first cup.
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos1.localPosition.x,cupTop.localPosition.y,cupPos1.localPosition.z),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		// Lowers the bag to the height of cupPos2 over the first cup; filling is allowed only
		// after this descent.
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos1.localPosition.x,cupPos2.localPosition.y,cupPos1.localPosition.z),"time",0.4f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.4f);
		canFill = true;
	}

	void OnMouseDown()
	{
		if(!isDone)
		{
			// isAnimating is set while NextCupE moves the bag, so presses during a transfer are
			// ignored.
			if(canFill && !isAnimating)
			{
				isDown = true;
				StartCoroutine(CreamFilledE());
				soundController.PlayPastryFillToCupSound();
			}
		}
	}

	void OnMouseUp()
	{
		isDown = false;
		soundController.StopPastryFillToCupSound();
	}

	IEnumerator CreamFilledE()
	{
		// Each step raises the bag by 0.005 and grows the cake by 0.039 per axis. The 0.001 s wait
		// lasts at least one frame, so the fill rate follows the frame rate. Starting from y =
		// -0.1, 17 steps reach -0.015, which passes -0.016 and adds 0.663 to each scale axis.
		// Releasing early keeps the partial fill and leaves count unchanged, so the next press
		// resumes the same cup.
		while(isDown)
		{
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y + 0.005f,transform.localPosition.z);
			yield return new WaitForSeconds(0.001f);
			cake[count].transform.localScale = new Vector3(cake[count].transform.localScale.x + 0.039f,cake[count].transform.localScale.y + 0.039f,cake[count].transform.localScale.z + 0.039f);
			if(transform.localPosition.y > -0.016f)
			{
				isAnimating = true;
				isDown = false;
				count++;
				StartCoroutine(NextCupE());
			}
		}
	}

	IEnumerator NextCupE()
	{
		// count has just been incremented, so count 1 finishes the first cup and moves to the
		// second. Each move lifts the bag to cupTop height, crosses in 1 s, then drops to the next
		// cup's own height.
		if(count == 1)
		{
			// Snaps the filled cake to a fixed final scale, however much it grew.
			cake[0].transform.localScale = new Vector3(1.8f,1.5f,1.8f);
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos1.localPosition.x,cupTop.localPosition.y,cupPos1.localPosition.z),"time",0.4f,"islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.4f);
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos2.localPosition.x,cupTop.localPosition.y,cupPos2.localPosition.z),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos2.localPosition.x,cupPos2.localPosition.y,cupPos2.localPosition.z),"time",0.4f,"islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.4f);
			isAnimating = false;

			soundController.PlayDoneEffectSound();
			soundController.StopPastryFillToCupSound();
		}
		else if(count == 2)
		{
			cake[1].transform.localScale = new Vector3(1.8f,1.5f,1.8f);
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos2.localPosition.x,cupTop.localPosition.y,cupPos2.localPosition.z),"time",0.4f,"islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.4f);
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos3.localPosition.x,cupTop.localPosition.y,cupPos3.localPosition.z),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos3.localPosition.x,cupPos3.localPosition.y,cupPos3.localPosition.z),"time",0.4f,"islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.4f);
			isAnimating = false;
			soundController.PlayDoneEffectSound();
			soundController.StopPastryFillToCupSound();
		}
		else if(count == 3)
		{
			cake[2].transform.localScale = new Vector3(1.8f,1.5f,1.8f);
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos3.localPosition.x,cupTop.localPosition.y,cupPos3.localPosition.z),"time",0.4f,"islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.4f);
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos4.localPosition.x,cupTop.localPosition.y,cupPos4.localPosition.z),"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos4.localPosition.x,cupPos4.localPosition.y,cupPos4.localPosition.z),"time",0.4f,"islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.4f);
			isAnimating = false;
			soundController.PlayDoneEffectSound();
			soundController.StopPastryFillToCupSound();
		}
		else if(count == 4)
		{
			cake[3].transform.localScale = new Vector3(1.8f,1.5f,1.8f);
			// isDone stops any further presses from filling.
			isDone = true;
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(cupPos4.localPosition.x,cupPos4.localPosition.y + 3,cupPos4.localPosition.z),"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(2f);
			bakingTray.SendMessage("GetControl");
			yield return new WaitForSeconds(2f);
			// Deactivating the object stops its coroutines, but the sound calls below still run in
			// this step; the final wait never resumes.
			gameObject.SetActive(false);
			soundController.PlayDoneEffectSound();
			soundController.StopPastryFillToCupSound();
		}
		yield return new WaitForSeconds(0.5f);
	}
}
