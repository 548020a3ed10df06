/*
 * Shows a device camera feed on a plane and switches the scene between camera mode and the normal
 * view. Start uses the second listed device when there is more than one, otherwise the first,
 * binds the feed to the plane and enters camera mode once. Later enables re-enter camera mode
 * through OnEnable. Camera stops the cake rotation, poses the cake and camera, shows the camera UI
 * and starts the feed. Capture stops the feed and restores the rotating cake, the normal UI and
 * the camera position.
 */
using UnityEngine;
using System.Collections;

public class CameraTest : MonoBehaviour {

	public WebCamTexture mCamera;
	WebCamDevice[] devices;
	public GameObject plane;
	bool isFirstTime = true;

	public TweenRotation _tweenRotCake; 
	public Transform cameraAnchor, cameraGO;
	public GameObject normalUI, cameraUI, leftRightButtons;
	SoundController _soundController;

	/// <summary>
	/// The first enable runs before Start has created mCamera, so isFirstTime skips it and Start
	/// calls Camera instead.
	/// </summary>
	void OnEnable() 
	{
		if (!isFirstTime) {
			Camera ();
		}
	}

	void Start () 
	{
		_soundController = FindObjectOfType<SoundController>();

		mCamera = new WebCamTexture ();
		devices = WebCamTexture.devices;

		if (devices.Length > 1) {
			mCamera.deviceName = devices [1].name;
		} else {
			mCamera.deviceName = devices [0].name;
		}

		Debug.Log (devices.Length);
		plane.GetComponent<Renderer>().material.mainTexture = mCamera;

		if (isFirstTime) {
			isFirstTime = false;
			Camera ();
		}
	}



	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.A)) {
			Camera ();
		}

		if (Input.GetKeyDown (KeyCode.S)) {
			Capture ();
		}
	}

	public void Camera() 
	{
		_tweenRotCake.enabled = false;
		_tweenRotCake.gameObject.transform.localRotation = Quaternion.Euler (0f, 180f, 0f);
		cameraAnchor.transform.localRotation = Quaternion.Euler (90f, 0f, 0f);
		cameraGO.transform.localPosition = new Vector3 (10f, 0f, 1.48f);

		normalUI.SetActive (false);
		leftRightButtons.SetActive (false);
		cameraUI.SetActive (true);
		mCamera.Play();

		StartCoroutine (AdjustAgainE ());
	}

	IEnumerator AdjustAgainE() 
	{
		yield return new WaitForSeconds (1f);
		_tweenRotCake.gameObject.transform.localRotation = Quaternion.Euler (0f, 180f, 0f);
		cameraAnchor.transform.localRotation = Quaternion.Euler (90f, 0f, 0f);
	}

	public void Capture() 
	{
		mCamera.Stop();
		_tweenRotCake.enabled = true;
		cameraAnchor.transform.localRotation = Quaternion.Euler (40f, 0f, 0f);
		cameraGO.transform.localPosition = new Vector3 (10.13f, 0.07f, 0.71f);

		normalUI.SetActive (true);
		cameraUI.SetActive (false);
		leftRightButtons.SetActive (true);

		CakeAndCameraRotate.canCakeRotate = true;

		_soundController.PlayCameraCaptureSound ();
	}

	/// <summary>
	/// Switches only between the first two devices. With a single device, or a current name that
	/// matches neither, nothing changes.
	/// </summary>
	public void CameraFlip() 
	{
		if (devices.Length > 1) {
			if (mCamera.deviceName == devices [0].name) {
				mCamera.deviceName = devices [1].name;
				mCamera.Stop ();
				mCamera.Play ();
			} else if (mCamera.deviceName == devices [1].name) {
				mCamera.deviceName = devices [0].name;
				mCamera.Stop ();
				mCamera.Play ();
			}
		}
	}
}
