/*
 * On each frame, casts a ray from the mouse through the camera and sets canDraw when the ray hits
 * an object tagged CupCake.
 */
using UnityEngine;
using System.Collections;

public class CupCake_RayCast : MonoBehaviour 
{
	public Camera camera;
	RaycastHit hit;
	public bool canDraw;
	public int selectCup;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		var ray = camera.ScreenPointToRay(Input.mousePosition);
		Debug.DrawRay(ray.origin, ray.direction * 10, Color.yellow);
		// On a miss, canDraw keeps its previous value.
		if(Physics.Raycast(ray,out hit))
		{
			Debug.Log("Ray Hit " + hit.transform.name);
			if(hit.transform.tag == "CupCake")
			{
				Debug.Log(hit.transform.name);
				canDraw = true;
			}
			else
			{
				canDraw = false;
			}
		}
	}

	public void ChangeCup()
	{
		// Uses the last stored hit, whose object must carry a CupCake_CupCakeSelect component.
		// This object is deactivated 1 s later.
		hit.transform.gameObject.GetComponent<CupCake_CupCakeSelect>().EnableCup(selectCup);	
		Debug.Log(hit.transform.gameObject.name + " changeCupCalled");
		StartCoroutine(DisableLaterE());
	}

	IEnumerator DisableLaterE()
	{
		yield return new WaitForSeconds(1f);
		gameObject.SetActive(false);
	}
}
