/*
 * Stove knob clicked twice per cooking cycle. The first click lights the flame, sets the on
 * texture and starts a sequence that moves the sauce pot, hides the flame, shows steam and then
 * allows the second click. The second click turns texture and sound off, hides the steam and sends
 * SauceCookedNowBlendInMixerE to the manager. CanIntract re-arms the first click after half a
 * second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoveBtn : MonoBehaviour
{
    public GameObject fireFlameGO;
    /// <summary>
    /// Starts true, so the knob can be lit before CanIntract is ever called.
    /// </summary>
    private bool canIgniteOn = true;
    public bool canIgniteOff;
    public Texture2D texButtonOff;
    public Texture2D texButtonOn;
    
    public Material mat;

    public GameObject potSauce;

    public GameObject hintGO;
    public MANAGER_PizzaMaking _manager;
    
    private SoundController soundController;
    public GameObject potSteamParticle;
    
    
    
    void Start()
    {
        soundController = FindObjectOfType<SoundController>();
    }

    public void CanIntract()
    {
        StartCoroutine(CanIntractE());
    }

    IEnumerator CanIntractE()
    {
        yield return new WaitForSeconds(.5f);
        hintGO.SetActive(true);
        canIgniteOn = true;
    }

    void OnMouseDown()
    {
        Debug.Log("Ignition");
        if (canIgniteOn)
        {
            canIgniteOn = false;
            fireFlameGO.SetActive(true);
            mat.SetTexture("_MainTex", texButtonOn);
            StartCoroutine(FryingPanAnimE());
            soundController.PlayStoveOnSound();
            hintGO.SetActive(false);
        }
        else if (canIgniteOff)
        {
            canIgniteOff = false;
            mat.SetTexture("_MainTex", texButtonOff);
            fireFlameGO.SetActive(false);
            soundController.StopStoveOnSound();
            hintGO.SetActive(false);
            
            _manager.SendMessage("SauceCookedNowBlendInMixerE");
            potSteamParticle.SetActive(false);
        }
    }


    IEnumerator FryingPanAnimE()
    {
        // Steam shows 6.9 s after lighting (1.5 + 0.9 + 1 + 0.5 + 3). The off click is allowed 7.9
        // s after lighting, once the final 1 s wait has passed.
        yield return new WaitForSeconds(1.5f);
        
        iTween.MoveTo(potSauce.gameObject, iTween.Hash("position", new Vector3(-5.8f, -3.3f, 11.5f), "time", 1f,"islocal",true, "easetype", iTween.EaseType.linear));
        
        yield return new WaitForSeconds(0.9f);
        
        fireFlameGO.SetActive(false);
        yield return new WaitForSeconds(1f);

        yield return new WaitForSeconds(0.5f);

        yield return new WaitForSeconds(3f);
        potSteamParticle.SetActive(true);
        
        yield return new WaitForSeconds(1f);
        hintGO.SetActive(true);
        canIgniteOff = true;
    }
}
