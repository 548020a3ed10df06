/*
 * Turns vertical mouse swipes on the oven door into a fixed sequence: swipe down to open, swipe up
 * to close, baking started by the button, then swipe down again to release the pan. Each swipe
 * fires once and sets its flag. Other objects grant canOperate through GetControl, NowDoorClose
 * and NowDoorOpenAgain, and the first two swipes clear it again. A swipe counts once mouse y has
 * moved more than 15 pixels from the OnMouseDown position while the button is held.
 * DoorCloseNowBakingE runs the bake and ends by arming dragDownAgain and switching the button off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OvenDoor : MonoBehaviour
{
    public bool canOperate;

    bool mouseDown;
    public bool dragDown;
    public bool dragUp = true;
    public bool dragDownAgain = true;

    Vector2 previousPos;
    Vector2 currentPos;

    public GameObject cameraGO;
    bool isAnimating;

    public PizzaPan _BakingPan;
    public TweenRotation tweenRotFan;
    public OvenButton _OvenButton;

    public Light ovenLight;

    public GameObject hintDown;
    public GameObject hintUp;

    SoundController soundController;

    public MANAGER_PizzaMaking _manager;

    public GameObject doughSauce;

    public Animator _bakingDoughMatAnim;
    /// <summary>
    /// matBaked's alpha follows sliderMatBaked, both at Start and in SliderValueChangeMatAnim.
    /// </summary>
    public Material matBaked;
    public UnityEngine.UI.Slider sliderMatBaked;

    // Use this for initialization
    void Start () 
	{
        matBaked.color = new Color(1, 1, 1, sliderMatBaked.value);
        soundController = FindObjectOfType<SoundController>();
    }

    public void GetControl()
    {
        canOperate = true;
        hintDown.SetActive(true);
    }
	
	// Update is called once per frame
	void Update ()
    {
        //Down
        if (canOperate && mouseDown && !dragDown)
        {
            currentPos = Input.mousePosition;
            // Measured from the press position, not the previous frame: a press at y 300 fires at
            // 284 (change of -16) but not at 286 (change of -14).
            if ((currentPos.y - previousPos.y) < -15 && !dragDown && !isAnimating)
            {
                dragDown = true;
                // isAnimating blocks another swipe until AnimationRunningE clears it 1.2 s later,
                // after the 1 s rotation.
                isAnimating = true;
                mouseDown = false;
                // Control stays off until the pan is pushed in, which calls NowDoorClose.
                canOperate = false;
                iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(85, 0, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
                StartCoroutine(AnimationRunningE());
                _BakingPan.EnterBakingPan();
                soundController.PlayOvenDoorSound();
                hintDown.SetActive(false);
            }
        }
        //Up
        else if (canOperate && mouseDown && !dragUp)
        {
            currentPos = Input.mousePosition;
            // Requires dragDown, so a close can only follow an open.
            if ((currentPos.y - previousPos.y) > 15 && dragDown && !isAnimating)
            {
                dragUp = true;
                isAnimating = true;
                mouseDown = false;
                canOperate = false;
                iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
                StartCoroutine(AnimationRunningE());
                _OvenButton.CanStartOven();
                soundController.PlayOvenDoorSound();
                hintUp.SetActive(false);
            }
        }
        //Down Again
        if (canOperate && mouseDown && !dragDownAgain)
        {
            // This block is a separate if, outside the else chain above, and it stays inert until
            // DoorCloseNowBakingE clears dragDownAgain.
            currentPos = Input.mousePosition;
            if ((currentPos.y - previousPos.y) < -15 && !dragDownAgain && !isAnimating)
            {
                dragDownAgain = true;
                isAnimating = true;
                // canOperate is not cleared here; clearing mouseDown means a new press is needed.
                mouseDown = false;
                iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(85, 0, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
                StartCoroutine(AnimationRunningE());
                _BakingPan.PulloutBakingTrayFromOven();
                soundController.PlayOvenDoorSound();
                hintDown.SetActive(false);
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
        // The camera move has a 1 s iTween delay plus 0.7 s travel, while the coroutine waits only
        // 0.7 s before turning the light on.
        iTween.MoveTo(cameraGO.gameObject, iTween.Hash("position", new Vector3(-4.04f, -8.72f, 5.94f), "time", 0.7f, "islocal", true,"delay", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.7f);
        ovenLight.enabled = true;

        yield return new WaitForSeconds(2f);
        soundController.PlayBakingSound();
        _bakingDoughMatAnim.enabled = true;
        tweenRotFan.enabled = true;
        yield return new WaitForSeconds(2.5f);
        _manager.BakedTexture();
        yield return new WaitForSeconds(2.5f);
        // Lowers intensity by 0.1 in each of 40 steps, 4.0 in total, over about 1.2 s.
        for(int i = 0; i < 40; i++)
        {
            ovenLight.intensity = ovenLight.intensity - 0.1f;
            yield return new WaitForSeconds(0.03f);
        }
        ovenLight.enabled = false;
        soundController.StopBakingSound();
        tweenRotFan.enabled = false;
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(cameraGO.gameObject, iTween.Hash("position", new Vector3(-4.04f, -8.01f, -3.76f), "time", 1.5f, "islocal", true, "delay", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1.5f);
        // Arms the final swipe-down and gives control back.
        dragDownAgain = false;
        canOperate = true;
        _OvenButton.SwitchOffOven();
    }

	void OnMouseDown ()
    {
        if (canOperate)
        {
            mouseDown = true;
            Debug.Log("downMouse");
            previousPos = Input.mousePosition;
        }   
	}

	void OnMouseUp ()
	{
        // Cleared on every release, so a swipe always needs a held button.
        mouseDown = false;
        if (canOperate)
        {

        }	
	}

	IEnumerator AnimationRunningE ()
	{
		yield return new WaitForSeconds (1.2f);
		isAnimating = false;
	}

    public void OvenDoorClosed()
    {
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        // SendMessage resolves PizzaMadeE by name on the manager's GameObject.
        _manager.SendMessage("PizzaMadeE");
    }

    //When oven is Now Open
    public void NowDoorClose()
    {
        StartCoroutine(NowDoorCloseE());
    }

    IEnumerator NowDoorCloseE()
    {
        yield return new WaitForSeconds(1f);
        canOperate = true;
        hintUp.SetActive(true);
    }

    public void NowDoorOpenAgain()
    {
        canOperate = true;
        hintDown.SetActive(true);
    }

    public void SliderValueChangeMatAnim()
    {
        matBaked.color = new Color(1, 1, 1, sliderMatBaked.value);
    }
}
