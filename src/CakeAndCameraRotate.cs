using UnityEngine;

/// <summary>
/// While canCakeRotate is true and this object is active, horizontal drags turn the cake about its
/// vertical axis.
/// </summary>
public class CakeAndCameraRotate : MonoBehaviour {

	public static bool canCakeRotate = true;
	public GameObject cake;
	public float speed = 0.5f;
	float previousX;

	void Update () 
	{
		if (canCakeRotate && Input.GetMouseButton (0) && !Input.GetMouseButtonDown (0)) {
			cake.transform.localRotation = cake.transform.localRotation * Quaternion.AngleAxis ((previousX - Input.mousePosition.x) * speed, Vector3.up);
		}
		previousX = Input.mousePosition.x;
	}
}
