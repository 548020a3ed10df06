// Stand-in for the ad service. No ad is ever shown here: each request prints "[ad] <name>", and
// videoResult is never set to "Shown", so a rewarded unlock never happens; only a test's own line may set it.
using UnityEngine;

public class AdsController : MonoBehaviour
{
	public static AdsController _adsController;
	public static string videoResult = "";

	void Awake()
	{
		_adsController = this;
	}

	public void MAIN_MENU() => Request("MAIN_MENU");
	public void SHOW_CHARTBOOST() => Request("SHOW_CHARTBOOST");
	public void SHOW_UNITY() => Request("SHOW_UNITY");
	public void SHOW_REWARDED_UNITY() => Request("SHOW_REWARDED_UNITY");
	public void SHOW_ADMOB_INTERSTITIAL() => Request("SHOW_ADMOB_INTERSTITIAL");

	static void Request(string name) => Debug.Log("[ad] " + name);
}
