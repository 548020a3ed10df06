/*
 * Runs the main menu: Start finds the sound, ads and fade helpers, starts music, calls the
 * main-menu ad hook and begins a looping pulse on the play button. Each button handler points
 * btnGO at its button, runs a short click scale animation and plays a tap sound. Play stops the
 * pulse and runs PlayE, which fades, fills a loading image in two stages around an ad call, then
 * loads PizzaMaking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

#pragma warning disable 618

public class Pizza_MainmenuManager : MonoBehaviour
{
	private SoundController _soundController;
	public GameObject playBtnGO, moreGameBtnGO, rateUsBtnGO;
	private GameObject btnGO;
	private Fade _fade;

	private AdsController _adsController;

	private bool hasAd = false;

	public GameObject loadingGO;
	public Image imgOfPizza;
	/// <summary>
	/// Holds the loading image's fill amount; it starts at 0 and only PlayE raises it.
	/// </summary>
	private float fill;

	private bool isAnim = true;
	private IEnumerator popAnim;

	void Start()
	{
		_soundController = FindObjectOfType<SoundController>();
		_adsController = FindObjectOfType<AdsController>();
		// The iterator is kept in popAnim so PlayButtonMethod can stop this exact coroutine.
		StartCoroutine(popAnim = PopAnimE());

		_fade = FindObjectOfType<Fade>();

		if (_soundController != null)
		    _soundController.PlayBgMusic();

		AdsController._adsController.MAIN_MENU();
	}

	void Update()
    {
    }

	public void PlayButtonMethod()
	{
		// Only the first press loads; isAnim is cleared by it.
		if (!isAnim)
			return;
		Exit.stopAtLoading = true;
		btnGO = playBtnGO;

		isAnim = false;
		StopCoroutine(popAnim);
		playBtnGO.transform.localScale = Vector3.one;

		StartCoroutine(ButtonClickAnimE());

		StartCoroutine(PlayE());

		if (_soundController != null)
			_soundController.PlayButtonTapSound();
	}

	public void RateUsButtonMethod()
	{
		btnGO = rateUsBtnGO;

		StartCoroutine(ButtonClickAnimE());

		// Invoke finds RateUs by its name string, so renaming that method stops the page from
		// opening; the delay lets the click animation play first.
		Invoke("RateUs", 1f);

		if (_soundController != null)
			_soundController.PlayButtonTapSound();
	}

	public void MoreGamesButtonMethod()
	{
		btnGO = moreGameBtnGO;

		StartCoroutine(ButtonClickAnimE());

		Invoke("MoreGames", 1f);

		if (_soundController != null)
			_soundController.PlayButtonTapSound();
	}

	#region Coroutine Methods



	IEnumerator PopAnimE()
	{
		yield return new WaitForSeconds(1f);

		yield return new WaitForSeconds(1f);

		// Each pass pulses the button twice, about 0.26 s per pulse, then rests 2 s; the loop ends
		// when the coroutine is stopped or isAnim is false at the check.
		while(isAnim)
		{
			iTween.ScaleTo(playBtnGO.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true,
				"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.13f);
			iTween.ScaleTo(playBtnGO.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.15f, "islocal", true,
				"easetype", iTween.EaseType.linear));

			yield return new WaitForSeconds(0.13f);
			iTween.ScaleTo(playBtnGO.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true,
				"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.13f);
			iTween.ScaleTo(playBtnGO.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.15f, "islocal", true,
				"easetype", iTween.EaseType.linear));

			yield return new WaitForSeconds(2f);
		}
    }

	IEnumerator ButtonClickAnimE()
	{
		// btnGO is read again after the wait, so the shrink goes to whichever button was set last.
		iTween.ScaleTo(btnGO.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true));
		yield return new WaitForSeconds(0.14f);
		iTween.ScaleTo(btnGO.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.15f, "islocal", true));
	}

	IEnumerator PlayE()
	{
		yield return new WaitForSeconds(1f);

		if(_fade != null)
		{
			_fade.FadeIn();
			yield return new WaitForSeconds(1f);
		}

		loadingGO.SetActive(true);

		yield return new WaitForSeconds(1f);

		// First stage: 40 steps of 0.01 take fill from 0 to 0.40 over about 1.2 s, before the ad
		// call.
		for(int i = 0; i < 40; i++)
		{
			yield return new WaitForSeconds(0.03f);
			fill += 0.01f;
			Debug.Log(i + "--" + fill);
			imgOfPizza.fillAmount = fill;
		}

		yield return new WaitForSeconds(1f);
		AdsController._adsController.SHOW_CHARTBOOST();

		yield return new WaitForSeconds(1f);

		// Second stage: 60 more steps take fill from 0.40 to 1.00, so the image is full when the
		// scene load starts.
		for(int i = 0; i < 60; i++)
		{
			Debug.Log(i);
			yield return new WaitForSeconds(0.03f);
			fill += 0.01f;
			imgOfPizza.fillAmount = fill;
		}

		SceneManager.LoadSceneAsync("PizzaMaking");
	}

	#endregion

	#region EXTRA METHODS

	void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	void RateUs()
	{
		Application.OpenURL(MyConstants.RATE_URL);
	}

	/// <summary>
	/// These public hooks use the ads controller found in Start and depend on that lookup having
	/// found one.
	/// </summary>
	public void UnitySimple()
	{
		_adsController.SHOW_UNITY();
	}

	public void UnityRewarded()
	{
		_adsController.SHOW_REWARDED_UNITY();
	}

	public void Admob()
	{
		_adsController.SHOW_ADMOB_INTERSTITIAL();
	}

	public void Chartboost()
	{
		_adsController.SHOW_CHARTBOOST();
	}

	public void PrivacyPolicy()
	{
        Application.OpenURL("http://studio.example/privacy.html");
	}

	#endregion
}
