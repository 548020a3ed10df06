/*
 * Handles a topping button whose use depends on a bool saved under keyToCheck. When unlocked, a
 * press hides the button image, shows the brush, and passes the topping index to the brush and to
 * CupCake_RayCastTopping. A release applies the topping if the raycaster reports a cupcake under
 * the cursor, or hides the brush if not. When locked, a press asks AdsController for a rewarded
 * video, and one second later the key is unlocked if the shared result reads Shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CupCake_ToppingSelection : MonoBehaviour
{

    Image imgOfThis;
    public GameObject moveableMaskBrush;
    public CupCake_CupCakeMoveable _cupCake_CupCakeMoveable;
    public CupCake_RayCastTopping _cupCakeRayCast;

    SoundController soundController;

    public string keyToCheck;
    public GameObject videoIcon;
    AdsController _adsController;
    // Use this for initialization
    void Start()
    {
        _adsController = FindObjectOfType(typeof(AdsController)) as AdsController;

        soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
        imgOfThis = GetComponent<Image>();

        if (MyUtils.GetBool(keyToCheck))
        {
            videoIcon.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ObjectPointerDown(int setTex)
    {
        if (MyUtils.GetBool(keyToCheck))
        {
            imgOfThis.enabled = false;
            _cupCake_CupCakeMoveable.brushInt = setTex;
            moveableMaskBrush.SetActive(true);
            //make changes on cupcake main cup
            _cupCakeRayCast.selectCup = setTex;
            soundController.PlaySidebarSelectItemSound();
        }
        else
        {
            _adsController.SHOW_REWARDED_UNITY();
            StartCoroutine(VideoShownE());
        }

    }

    IEnumerator VideoShownE()
    {

        yield return new WaitForSeconds(1);
        // Checked once, one second after the request. A result that arrives later does not unlock
        // the key for this press.
        if (AdsController.videoResult == "Shown")
        {
            videoIcon.SetActive(false);
            MyUtils.SetBool(keyToCheck, true);
        }
    }

    public void ObjectPointerUp()
    {
        if (MyUtils.GetBool(keyToCheck))
        {
            imgOfThis.enabled = true;
            if (_cupCakeRayCast.canDraw)
            {
                _cupCakeRayCast.ChangeCup();
                soundController.PlayDoneEffectSound();
            }
            else
            {
                moveableMaskBrush.SetActive(false);
            }
        }

    }
}
