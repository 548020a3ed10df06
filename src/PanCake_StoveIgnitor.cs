using UnityEngine;

/// <summary>
/// The pancake stove: a press once the pan has given it control lights it and starts baking.
/// </summary>
public class PanCake_StoveIgnitor : MonoBehaviour
{
    public bool canControl;
    public GameObject fireFlameGO;
    public Texture2D texButtonOn;
    public Material mat;
    public PanCakeFryingPan _panCakeFryingPan;
    public GameObject hintGO;

    SoundController soundController;

    void Start()
    {
        soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
    }

    void OnMouseDown()
    {
        if (canControl)
        {
            canControl = false;
            fireFlameGO.SetActive(true);
            mat.SetTexture("_MainTex", texButtonOn);
            soundController.PlayStoveOnSound();
            hintGO.SendMessage("OvenBtnHintOff");
            _panCakeFryingPan.StartBaking();
        }
    }
}
