/*
 * Sidebar item for a top decoration that reacts only while the manager is in the
 * PizzaMadeNowTopping state. Once its key is set, a press hides its own image and shows
 * moveableImage. A release restores the image and, when the pizza raycast reports the pointer over
 * the pan, fires the cheese particle emitter. Until the key is set, a press requests a rewarded
 * ad, and a coroutine sets the key if the ad result reads Shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Pizza_TopDecoration : MonoBehaviour
{
    private Image imgOfThis;
    public GameObject moveableImage;


    public RayCastToPizza _rayCastToPizza;
    public GameObject objectToEnable;

    private SoundController soundController;

    public string keyToCheck;
    public GameObject videoIcon;
    private AdsController _adsController;
    public MANAGER_PizzaMaking _manager;
    public CheeseParticleEmitter _cheeseParticleEmitter;



    void Start()
    {
        _adsController = FindObjectOfType<AdsController>();
        soundController = FindObjectOfType<SoundController>();
        imgOfThis = GetComponent<Image>();
        
        // Items already unlocked under keyToCheck start without the video icon.
        if (MyUtils.GetBool(keyToCheck))
        {
            videoIcon.SetActive(false);
        }
    }

   
    void Update()
    {
        
    }




    public void ObjectPointerDown()
    {
        if (_manager._gameState == MANAGER_PizzaMaking.GameState.PizzaMadeNowTopping)
        {
            if (MyUtils.GetBool(keyToCheck))
            {
                imgOfThis.enabled = false;
                moveableImage.SetActive(true);
            }
            else
            {
                // The ad result is not awaited here; VideoShownE reads it one second later.
                _adsController.SHOW_REWARDED_UNITY();
                StartCoroutine(VideoShownE());
            }   
        }
    }

    IEnumerator VideoShownE()
    {
        yield return new WaitForSeconds(1);
        Debug.Log("Result " + AdsController.videoResult);

        if (AdsController.videoResult == "Shown")
        {
            videoIcon.SetActive(false);
            MyUtils.SetBool(keyToCheck,true);
            
        }
         
    }



    public void ObjectPointerUp()
    {        
        if (_manager._gameState == MANAGER_PizzaMaking.GameState.PizzaMadeNowTopping)
        {
            if (MyUtils.GetBool(keyToCheck))
            {
                imgOfThis.enabled = true;
            
                if (_rayCastToPizza.canChangeTex)
                {
                    _cheeseParticleEmitter.ParticleEmitter();
                }

            
            }    
        }
    }
}
