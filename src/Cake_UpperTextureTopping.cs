/*
 * Runs a brush that follows the pointer. On each enable it shows maskBrush[brushInt] 0.5 s later,
 * and each frame it moves to the pointer's world point at a camera distance equal to its local z.
 * A left-button release hides that brush and deactivates the object.
 */
using UnityEngine;

public class Cake_UpperTextureTopping : MonoBehaviour {

	public GameObject[] maskBrush;
	public int brushInt;

	void OnEnable() 
	{
		Invoke ("EnableMaskBrush", 0.5f);
	}

	SoundController soundController;
	
	void Start () 
	{
		soundController = FindObjectOfType<SoundController>();
	}

	void EnableMaskBrush() 
	{
		maskBrush [brushInt].SetActive (true);
	}

	void Update () 
	{
		if (Input.GetMouseButtonUp (0)) {
			maskBrush [brushInt].SetActive (false);
			gameObject.SetActive (false);
		}

		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, transform.localPosition.z));

	}

	public void OnMouseDragX() {
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, transform.localPosition.z));
		Debug.Log ("This method is not calling ");
	}
}
