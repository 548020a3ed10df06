/*
 * Makes a sprite follow the mouse at 10 units in front of the camera, and deactivates the object
 * on left-button release.
 */
using UnityEngine;

public class MovingImages : MonoBehaviour 
{
    public SpriteRenderer srOfThis;

    SoundController soundController;
    // Use this for initialization

    private void OnEnable()
    {
        // Hides the sprite on each enable and shows it again 0.1 s later through EnableSprite.
        srOfThis.enabled = false;
        Invoke("EnableSprite", 0.1f);
    }

    void Start () 
	{
        soundController = FindObjectOfType<SoundController>();
    }

    void EnableSprite()
    {
        srOfThis.enabled = true;
    }
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonUp(0))
        {
            srOfThis.enabled = false;
            this.gameObject.SetActive(false);
        }
        transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
	}
}
