using UnityEngine;

/// <summary>
/// A cup on the tray. EnableCup shows the chosen cup variant, only one at a time, and counts the
/// cup's first choice with the manager.
/// </summary>
public class CupCake_CupCakeSelect : MonoBehaviour
{
	public GameObject[] cups;
	public CupCake_Manager _cupCakeManager;
	bool isSelected;

	public void EnableCup(int selectCup)
	{
		for (int i = 0; i < cups.Length; i++)
		{
			cups[i].SetActive(false);
		}
		cups[selectCup].SetActive(true);
		// A cup counts once; choosing it again only changes its paper.
		if (!isSelected)
		{
			isSelected = true;
			_cupCakeManager.CupCakeSelected();
		}
	}
}
