/*
 * Swaps the oven button texture between on and off and forwards each accepted press to OvenDoor:
 * an "on" press starts baking, and an "off" press lets the door be opened again. canIgniteOn and
 * canIgniteOff are one-shot gates that are cleared on use. CanStartOvenE re-arms the on gate 1.2 s
 * after the door closes, and SwitchOffOven arms the off gate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OvenButton : MonoBehaviour
{
    public Texture2D texButtonOff;
    public Texture2D texButtonOn;

    public Material mat;

    public bool canIgniteOff;
    public bool canIgniteOn = true;

    public OvenDoor _OvenDoor;

    public GameObject hintGO;

    SoundController soundController;

    // Use this for initialization
    void Start () 
	{
        soundController = FindObjectOfType<SoundController>();
    }
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnMouseDown ()
	{
        // canIgniteOn starts true, so the on branch wins whenever both gates are set.
        if (canIgniteOn)
        {
            canIgniteOn = false;
            hintGO.SetActive(false);
            mat.SetTexture("_MainTex", texButtonOn);
            _OvenDoor.DoorCloseNowBaking();
        }
        else if(canIgniteOff)
        {
            canIgniteOff = false;
            mat.SetTexture("_MainTex", texButtonOff);
            hintGO.SetActive(false);
            _OvenDoor.NowDoorOpenAgain();
        }
    }

    public void CanStartOven()
    {
        StartCoroutine(CanStartOvenE());
    }

    IEnumerator CanStartOvenE()
    {
        yield return new WaitForSeconds(1.2f);
        canIgniteOn = true;
        hintGO.SetActive(true);
    }

    public void SwitchOffOven()
    {
        mat.SetTexture("_MainTex", texButtonOff);
        hintGO.SetActive(true);
        canIgniteOff = true;
    }
}
