using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen image that fades from clear to opaque over the 1 s the menu waits after FadeIn.
/// </summary>
public class Fade : MonoBehaviour
{
	public Image fadeImage;

	public void FadeIn()
	{
		StartCoroutine(FadeInE());
	}

	IEnumerator FadeInE()
	{
		fadeImage.enabled = true;
		for (float t = 0f; t < 1f; t += Time.deltaTime)
		{
			fadeImage.color = new Color(fadeImage.color.r, fadeImage.color.g, fadeImage.color.b, t);
			yield return null;
		}
		fadeImage.color = new Color(fadeImage.color.r, fadeImage.color.g, fadeImage.color.b, 1f);
	}
}
