/*
 * Sidebar button that works during the PizzaMadeNowTopping state. Once its key is unlocked, each
 * press spawns a topping copy under instantiateParent and hides the button's own image until
 * release. A locked button instead requests a rewarded ad and checks the static ad result after
 * one second. If the result is Shown, it unlocks the key and hides the video icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Pizza_ToppingDecoration : MonoBehaviour
{
    private Image imgOfThis;
    public GameObject fruitGO;
    public GameObject instantiateParent;
    
    private SoundController soundController;

    public string keyToCheck;
    public GameObject videoIcon;
    private AdsController _adsController;
    public MANAGER_PizzaMaking _manager;
    
    
    
    void Start()
    {
        _adsController = FindObjectOfType<AdsController>();
        soundController = FindObjectOfType<SoundController>();
        imgOfThis = GetComponent<Image>();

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

                // Each press creates a new fruitGO copy, so repeated presses add more toppings.
                // Setting transform.parent keeps the world scale, so localScale is reset to one
                // afterwards to match the parent.
                var item = Instantiate(fruitGO.gameObject);
                item.transform.parent = instantiateParent.transform;
                item.SetActive(true);
                item.transform.localScale = new Vector3(1, 1, 1);
                
                soundController.PlaySidebarSelectItemSound();
            }
            else
            {
                _adsController.SHOW_REWARDED_UNITY();
                StartCoroutine(VideoShownE());
            }   
        }
    }
    
    IEnumerator VideoShownE()
    {
        yield return new WaitForSeconds(1);
        Debug.Log("Result " + AdsController.videoResult);

        // Only a result that already reads Shown one second after the request unlocks the item.
        // Any other value leaves the key unset, so the next press requests the ad again.
        if (AdsController.videoResult == "Shown")
        {
            Debug.Log("Result " + AdsController.videoResult);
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
            }   
            
        }
    }
}
