using UnityEngine;

public class Exit : MonoBehaviour
{
	/// <summary>
	/// Set before a scene change to the loading screen; nothing here reads it yet.
	/// </summary>
	public static bool stopAtLoading;
}
