/*
 * Runs steps of the pancake frying stage. GetControl is private, so it is reached by SendMessage.
 * It sets canControl, then after a second glides the camera to stovePos over one second and hands
 * control to the stove ignitor. StartBaking shows the pancake after one second, and five seconds
 * later sends OvenBtnHintOn to the hint object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanCakeFryingPan : MonoBehaviour
{
    public bool canControl;
    public GameObject cameraGO;
    public PanCake_StoveIgnitor _panCakeStoveIgnitor;
    public Transform stovePos;
    public GameObject panCake;
    public GameObject hintGO;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void GetControl()
    {
        canControl = true;

        StartCoroutine(ForStovePosE());

    }

    IEnumerator ForStovePosE()
    {
        yield return new WaitForSeconds(1);
        iTween.MoveTo(cameraGO.gameObject, iTween.Hash("position", stovePos.localPosition, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(cameraGO.gameObject, iTween.Hash("rotation", stovePos.localEulerAngles, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(1);
        _panCakeStoveIgnitor.canControl = true;
    }

    public void StartBaking()
    {
        StartCoroutine(StartBakingE());
    }

    IEnumerator StartBakingE()
    {
        yield return new WaitForSeconds(1);
        panCake.SetActive(true);
        yield return new WaitForSeconds(5);

        hintGO.SendMessage("OvenBtnHintOn");

    }
}
