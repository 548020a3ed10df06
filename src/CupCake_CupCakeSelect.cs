using UnityEngine;

/// <summary>
/// A cup on the tray. EnableCup shows the chosen cup variant, only one at a time, and counts the
/// choice with the manager.
/// </summary>
public class CupCake_CupCakeSelect : MonoBehaviour
{
	public GameObject[] cups;
	public CupCake_Manager _cupCakeManager;

	public void EnableCup(int selectCup)
	{
		for (int i = 0; i < cups.Length; i++)
		{
			cups[i].SetActive(false);
		}
		cups[selectCup].SetActive(true);
		_cupCakeManager.CupCakeSelected();
	}
}
