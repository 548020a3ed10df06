using UnityEngine;

/// <summary>
/// While canMask is set and the pointer is held over the cake, paints cream mask maskNo there: a
/// copy of that mask at the ray's hit point, parented to the cake so it turns with it.
/// </summary>
public class MaskCursor : MonoBehaviour {

	public GameObject[] masks;
	public int maskNo;
	public bool canMask;
	Vector3 lastPaintPos;
	RaycastHit hit;

	void Update () 
	{
		// A new copy only where the pointer has moved, so holding still does not pile them up.
		if (canMask && Input.GetMouseButton (0) && Input.mousePosition != lastPaintPos) {
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit) && hit.transform.name == "Cake") {
				lastPaintPos = Input.mousePosition;
				GameObject cream = Instantiate (masks [maskNo]);
				cream.transform.position = hit.point;
				cream.transform.parent = hit.transform;
				cream.SetActive (true);
			}
		}
	}
}
