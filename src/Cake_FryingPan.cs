using UnityEngine;
using System.Collections;

/// <summary>
/// Pours the melted chocolate into the bowl: the pan moves over the bowl, tilts, the chocolate
/// leaves the pan and shows in the bowl, then the pan levels and goes back to the stove.
/// </summary>
public class Cake_FryingPan : MonoBehaviour {

	public Vector3 pourPos;
	Vector3 returningPos;
	public GameObject chocolateInPan, chocolateInBowl;

	SoundController soundController;

	void Start () 
	{
		soundController = FindObjectOfType<SoundController>();
	}

	public void ChocolateToBowl() 
	{
		StartCoroutine (ChocolateToBowlE ());
	}

	IEnumerator ChocolateToBowlE() 
	{
		returningPos = transform.localPosition;
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (gameObject, iTween.Hash ("position", pourPos, "time", 1f,
						"islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0f, 0f, 70f), "time", 0.5f,
						"islocal", true, "easetype", iTween.EaseType.linear));
		soundController.PlayLiquidTransfer ();
		yield return new WaitForSeconds (0.5f);
		chocolateInBowl.SetActive (true);
		iTween.ScaleTo (chocolateInPan.gameObject, iTween.Hash ("scale", Vector3.zero, "time", 1f,
						"islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		soundController.StopLiquidTransferSound ();
		chocolateInPan.SetActive (false);
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", Vector3.zero, "time", 0.5f,
						"islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (gameObject, iTween.Hash ("position", returningPos, "time", 1f,
						"islocal", true, "easetype", iTween.EaseType.linear));
	}
}
