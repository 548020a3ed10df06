/*
 * Applies a top-topping choice. Index 8 stops cake rotation and runs CameraCapture. Any other
 * index hides cameraPlane, sets the material's main texture to tex[changeTex] and plays the
 * completion sound.
 */
using UnityEngine;
using System.Collections;

public class Cake_TopTextureChange : MonoBehaviour {

	public Texture2D[] tex;
	public Material mat;
	public int changeTex;
	public GameObject cameraPlane;
	SoundController soundController;

	void Start () 
	{
		soundController = FindObjectOfType<SoundController>();
	}

	void Update () 
	{

	}

	public void ChangeUpperToppingTexture() 
	{
		if (changeTex != 8) {
			cameraPlane.SetActive (false);
			mat.SetTexture ("_MainTex", tex [changeTex]);
			Debug.Log ("upper texture change");
			soundController.PlayDoneEffectSound ();
		} else if (changeTex == 8) {
			
			CakeAndCameraRotate.canCakeRotate = false;
			StartCoroutine (CameraCapture ());
		}
	}

	IEnumerator CameraCapture() 
	{

		// Turning the plane off and then on gives its components a fresh enable even when it was
		// already active. Half a second later this object deactivates itself.
		cameraPlane.SetActive (false);
		cameraPlane.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		gameObject.SetActive (false);
	}
}
