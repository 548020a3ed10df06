using UnityEngine;

/// <summary>
/// Each frame, casts from the pointer through camera; canChangeTex is true only while the ray hits
/// the object named Cake.
/// </summary>
public class RayCastToCake : MonoBehaviour
{
	public Camera camera;
	RaycastHit hit;

	public bool canChangeTex;

	void Update()
	{
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		canChangeTex = Physics.Raycast(ray, out hit) && hit.transform.name == "Cake";
	}
}
