using UnityEngine;

/// <summary>
/// The decorations that can be put on the cake; SetDecoration shows the one of that number.
/// </summary>
public class Cake_Decoration : MonoBehaviour {

	public GameObject[] decorations;

	public void SetDecoration(int i) 
	{
		decorations [i].SetActive (true);
	}
}
