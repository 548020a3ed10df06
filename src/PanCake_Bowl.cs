/*
 * Runs the bowl's part of the pancake stage. GetControl moves the camera in and places the bowl.
 * CanTransferMixture then makes the bowl draggable and shows the pan. Touching a trigger tagged
 * PanCakeBowl ends dragging and starts a scripted pour. The bowl tilts, the mixture shrinks while
 * the baking-pan mixture appears, then the bowl returns, the pan is sent GetControl, and a hint is
 * shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanCake_Bowl : MonoBehaviour
{
    public GameObject cameraGO;
    /// <summary>
    /// Gates dragging and the pour trigger. CanTransferMixture sets it, and the first matching
    /// contact clears it, so the pour runs once for each CanTransferMixture call.
    /// </summary>
    public bool canTransferMixture;
    public BoxCollider _boxCollider;
    public Vector3 returningPos;
    /// <summary>
    /// The bowl's screen position at the press. Its z is reused while dragging, so the bowl keeps
    /// its distance from the camera.
    /// </summary>
    Vector3 screenSpace;
    Vector3 offset;

    public GameObject cakeMixtureForTransfer;
    public GameObject liquidDropping;
    public Animation _animations;
    public GameObject panCakePan;
    public Transform camPosForTransferToPastryBag, camPosForFoldingPastryBag;
    public GameObject cakeMixtureBakingPan;


    public GameObject hintGO;

    SoundController soundController;
    // Use this for initialization
    void Start()
    {
        soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void GetControl()
    {
        StartCoroutine(GetControlAnimE());
    }

    IEnumerator GetControlAnimE()
    {
        yield return new WaitForSeconds(1);
        iTween.MoveTo(cameraGO.gameObject, iTween.Hash("position", new Vector3(8.32f, 5.88f, 7.76f), "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.7f);
        // Set 0.7 s into the 1.5 s camera move, as a jump rather than a tween. Its y equals the
        // -0.335 floor checked in OnMouseDrag.
        transform.localPosition = new Vector3(8.24f, -0.335f, 9.029f);

    }
    public void CanTransferMixture()
    {
        canTransferMixture = true;
        _boxCollider.enabled = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        //pancake pan
        panCakePan.SetActive(true);
    }

    void OnMouseDrag()
    {
        if (canTransferMixture)
        {
            // Follows the cursor in x and y at the depth taken at the press, and z stays fixed. A
            // cursor point at or below y -0.335 is skipped, so the bowl holds its last position
            // instead of going lower.
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPos = Camera.main.ScreenToWorldPoint(curScreenSpace);
            if (curPos.y > -0.335f)
            {
                transform.position = new Vector3(curPos.x, curPos.y, transform.position.z);
            }
        }
    }
    void OnMouseDown()
    {
        if (canTransferMixture)
        {
            screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
        }
    }
    void OnMouseUp()
    {
        if (canTransferMixture)
        {
            // Each release while dragging is allowed sends the bowl back over 0.5 s, so a drop
            // away from the target resets it.
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // The flag and collider are cleared before the coroutine starts, so the pour begins only
        // once.
        if (other.gameObject.tag == "PanCakeBowl" && canTransferMixture)
        {
            canTransferMixture = false;
            _boxCollider.enabled = false;
            StartCoroutine(CakeMixtureToFryingPanE());
        }
    }

    IEnumerator CakeMixtureToFryingPanE()
    {
        // The whole pour takes 1+1+1+0.45+5+1+0.6+2 = about 12 seconds. The 5-second wait matches
        // the 5-second shrink of the transfer mixture, so the sound stops when it reaches zero.
        yield return new WaitForSeconds(1);
        iTween.MoveTo(cameraGO.gameObject, iTween.Hash("position", new Vector3(camPosForTransferToPastryBag.localPosition.x, camPosForTransferToPastryBag.localPosition.y, camPosForTransferToPastryBag.localPosition.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(8.398f, 0.177f, 9.178f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 56), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        //movement of liquid cake in pastry bag
        iTween.MoveTo(cakeMixtureForTransfer.gameObject, iTween.Hash("position", new Vector3(-0.00523f, 0.00495f, -0.00066f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(cakeMixtureForTransfer.gameObject, iTween.Hash("rotation", new Vector3(-7.7f, -98, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);

        //cake mixture dropping
        liquidDropping.SetActive(true);
        iTween.ScaleTo(liquidDropping.gameObject, iTween.Hash("scale", new Vector3(0.01255978f, 0.01255978f, 0.01255978f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.45f);

        soundController.PlayMixtureTransferSound();
        cakeMixtureBakingPan.SetActive(true);
        //pounring...
        iTween.ScaleTo(cakeMixtureForTransfer.gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 5f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5);
        soundController.StopMixtureTransferSound();
        _animations.Play("Take 0010");
        yield return new WaitForSeconds(1);
        liquidDropping.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.6f);

        // Sent 0.6 s into the bowl's 1-second return, so the pan's step starts while the bowl is
        // still moving.
        panCakePan.SendMessage("GetControl");
        
        yield return new WaitForSeconds(2);

        hintGO.SendMessage("OvenBtnHintOn");
    }
}
