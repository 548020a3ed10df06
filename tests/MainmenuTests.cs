/*
 * Runs the pizza main menu and checks its timed start: music and an ad, a pulsing play button, the
 * characters' animations and a character that turns toward the pointer, then the play button's
 * fade and loading bar into the kitchen and the buttons that open pages or request ads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainmenuTests
{
	[Fact]
	public void MenuStartsMusicAdPulseCharactersAndLook()
	{
		var p = Play.Scene("PizzaMainmenu", "wait 2.1");
		p.InOrder("[sound] play bgMusic", "[ad] MAIN_MENU");
		// At 2.1 s the play button is mid-pulse above 1.1 scale and has settled back to 1 by 2.7
		// s.
		Assert.True(p.Find("PlayButton").transform.localScale.x > 1.1f);
		p.Then("wait 0.6");
		Assert.Equal(1f, p.Find("PlayButton").transform.localScale.x, 3);

		p.Then("wait 4");
		p.InOrder("[anim] Chef Idle", "[anim] Chef Excited", "[anim] PizzaChef walking", "[anim] Chef Walking");
		Assert.Equal(new Vector3(0f, 0f, -9f), p.Find("PizzaChef").transform.localPosition);
		Assert.True(p.Printed("[anim] Valentine happy"));

		// The character takes the pointer as its target only while the button is held, and after a short
		// press it turns on until it faces the pointer's point on the ground.
		var chef = p.Find("Chef").transform;
		p.Then("point 100 300");
		float before = chef.eulerAngles.y;
		p.Then("down", "wait 0.02", "up", "point 1200 300", "wait 2");
		Assert.NotEqual(before, chef.eulerAngles.y, 1);
		Assert.InRange(chef.eulerAngles.y, 180f, 360f);
		// The pointer ray at 100, 300 meets a level plane at the chef's height; the chef must face
		// that point within about one degree, so the later pointer at 1200 was ignored.
		var ray = Camera.main.ScreenPointToRay(new Vector3(100f, 300f, 0f));
		new Plane(Vector3.up, chef.position).Raycast(ray, out float distance);
		Assert.True(Vector3.Dot(chef.rotation * Vector3.forward, (ray.GetPoint(distance) - chef.position).normalized) > 0.9999f);
	}

	[Fact]
	public void PlayFadesFillsToChartboostAndLoadsPizzaMaking()
	{
		var p = Play.Scene("PizzaMainmenu", "wait 2.2", "ui Play");
		Assert.True(p.Printed("[sound] buttonTap"));
		var loading = p.Find("Loading");
		var image = p.Get<Image>("PizzaImage");
		// The fade is fully opaque about 2 s after the press; the loading bar reads 0.4 some 2.3 s
		// later, the ad comes within the next second and the kitchen loads once the bar is full.
		p.Then("wait 2.05");
		Assert.Equal(1f, p.Get<Image>("Fade").color.a, 3);
		Assert.True(loading.activeSelf);
		Assert.Equal(1f, p.Find("PlayButton").transform.localScale.x, 3);

		p.Then("wait 2.3");
		Assert.Equal(0.4f, image.fillAmount, 3);
		Assert.False(p.Printed("[ad] SHOW_CHARTBOOST"));
		p.Then("wait 1");
		Assert.True(p.Printed("[ad] SHOW_CHARTBOOST"));
		p.Then("wait 3");
		Assert.Equal(1f, image.fillAmount, 3);
		Assert.True(p.Printed("[scene] PizzaMaking"));
		Assert.NotNull(p.Find("Manager").GetComponent<MANAGER_PizzaMaking>());
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirPageAfterTheClickPrivacyAtOnce()
	{
		var p = Play.Scene("PizzaMainmenu", "wait 0.1", "ui RateUs", "wait 0.1");
		Assert.True(p.Printed("[sound] buttonTap"));
		Assert.True(p.Find("RateUsButton").transform.localScale.x > 1.2f);
		// No page opens during the button's 0.8 s press animation; the privacy page opens with no
		// such delay.
		p.Then("wait 0.7");
		Assert.DoesNotContain(p.Lines, l => l.StartsWith("[url]"));
		p.Then("wait 0.3", "ui MoreGames", "wait 1.1", "ui PrivacyPolicy");
		p.InOrder("[url] " + MyConstants.RATE_URL, "[url] https://play.google.com/store/apps/developer?id=Example+Studio",
			"[url] http://studio.example/privacy.html");
		Assert.Equal(1f, p.Find("MoreGamesButton").transform.localScale.x, 3);
	}

	[Fact]
	public void AdButtonsRequestTheirAds()
	{
		var p = Play.Scene("PizzaMainmenu", "wait 0.1", "ui UnitySimple", "ui UnityRewarded", "ui Admob", "ui Chartboost");
		p.InOrder("[ad] SHOW_UNITY", "[ad] SHOW_REWARDED_UNITY", "[ad] SHOW_ADMOB_INTERSTITIAL", "[ad] SHOW_CHARTBOOST");
	}
}
