/*
 * Places the mixing bowl for each stage. Once it is set beside the pizza pan, the player can drag
 * it in screen space until it touches an object named PizzaPan. That contact locks dragging and
 * runs a timed sequence: the bowl tips, its contents move onto the pan, the pan's dough appears,
 * the bowl lifts away and the dough roller is activated. canTransferMixture gates dragging, and
 * isCollided makes the pour run once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bowl : MonoBehaviour {

	public BoxCollider boxCollider;
	public GameObject water;
	public GameObject powder;
	public GameObject dough;
	public GameObject items;
	public GameObject pizzaPanDough;
	public GameObject pizzaPan;
	public BoxCollider pizzaPanCollider;
	public bool canTransferMixture;
	private Vector3 screenSpace;
	private Vector3 offset;
	public Vector3 returningPos;
	bool isCollided;
	public GameObject doughRoller;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void EnableCollider () {
		boxCollider.enabled = true;
	}

	public void BowlNearToMachine()
	{
		// Places the bowl behind the machine and slides it forward along z to the spot that
		// BlenderMachine.BowlOutE also uses.
		transform.localPosition = new Vector3(-21.29f, -4.16f, -7.03f);
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-21.29f, -4.16f, 2.65f), "time", 0.5f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		boxCollider.enabled = false;
	}

	public void BowlToSaltSugarOil () {
		transform.localPosition = new Vector3(-14.78f, -4.16f, 12.47f);
		boxCollider.enabled = true;
	}

	public void BowlToPizzaPan ()
	{
		transform.localPosition = new Vector3(14.31f, -4.16f, 11.91f);
		items.transform.localPosition = new Vector3(0f, 0.59f, 0f); 
		dough.transform.localPosition = new Vector3(0f, 0f, 0f); 
		pizzaPan.SetActive(true);
		boxCollider.enabled = true;
 		water.SetActive(false);
		powder.SetActive(false);
		dough.SetActive(true);
		// The mouse handlers move the bowl only after this call.
		canTransferMixture = true;
	}

	void OnMouseDrag () {
		if (canTransferMixture && !isCollided) {
			Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
			// Every placement in this class uses a height of -4.16, so this check keeps the bowl
			// from being dragged below where it rests; x and y follow the cursor while z stays
			// fixed.
			if (curPosition.y > -4.16f) {
				transform.position = new Vector3(curPosition.x, curPosition.y, transform.position.z);
			}
		}
	}

	void OnMouseDown()	{
		if (canTransferMixture && !isCollided) {
		    screenSpace = Camera.main.WorldToScreenPoint(transform.position);
		    // Storing the gap between the bowl and the cursor at the bowl's screen depth keeps the
		    // bowl from jumping to the cursor when dragging starts.
		    offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
		}
	}

	void OnMouseUp () {
		if (canTransferMixture && !isCollided) {
			// On release the bowl glides back to returningPos, unless it has already reached the
			// pan.
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "PizzaPan" && !isCollided) {
			isCollided = true;
			// With isCollided set and both colliders off, no further triggers or drags happen
			// while the sequence runs.
			boxCollider.enabled = false;
			pizzaPanCollider.enabled = false;
			Debug.Log("collided");
			StartCoroutine(CollidedE());
		}
	}
	IEnumerator CollidedE () {
		yield return new WaitForSeconds(0.3f);
		// The tilt to 112 degrees takes 1 s, but the contents start moving 0.5 s into it; the
		// roller appears about 4.3 s after contact.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(13.96f, -1.22f, 11.91f), "time", 0.5f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		
		//1st time
		iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 112f), "time", 1f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(items.gameObject, iTween.Hash("position", new Vector3(-1.553f, 3.454f, 0.573f), "time", 1f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(items.gameObject, iTween.Hash("rotation", new Vector3(0, 0, -115.2f), "time", 1f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		items.SetActive(false);
		pizzaPanDough.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		
		//2nd time
		iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.5f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);

		//3rd time
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(13.96f, 7f, 11.91f), "time", 1f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(pizzaPan.gameObject, iTween.Hash("position", new Vector3(12.63f, -4.02f, 12.49f), "time", 0.5f,
	            "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        doughRoller.SetActive(true);
	}
}
