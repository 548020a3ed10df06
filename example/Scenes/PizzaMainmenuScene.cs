// The main menu scene: Pizza_MainmenuManager with its buttons, the loading view, the fade, the services
// and the three menu characters.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class PizzaMainmenuScene
{
	public static void Build()
	{
		// The rig stands 3 m up and 12 m back on -z and faces the world origin, so the three
		// character stages, at x from -4 to 3 and z from 0 to 3, lie in front of it.
		var rig = Obj("CameraRig", null, new Vector3(0f, 3f, -12f));
		rig.transform.LookAt(Vector3.zero);
		MainCamera(rig.transform);
		Services();

		var fade = Obj("Fade").Add<Fade>();
		// The fade image starts disabled and at alpha 0, so it covers nothing until Fade changes
		// it.
		fade.fadeImage = fade.gameObject.Add<Image>();
		fade.fadeImage.enabled = false;
		fade.fadeImage.color = new Color(0f, 0f, 0f, 0f);

		var menu = Obj("MenuManager").Add<Pizza_MainmenuManager>();
		menu.playBtnGO = Obj("PlayButton");
		menu.moreGameBtnGO = Obj("MoreGamesButton");
		menu.rateUsBtnGO = Obj("RateUsButton");
		menu.loadingGO = Obj("Loading", null, default, false);
		menu.imgOfPizza = Obj("PizzaImage", menu.loadingGO.transform).Add<Image>();
		// The pizza image under the hidden loading view starts with a fill of 0.
		menu.imgOfPizza.fillAmount = 0f;

		Controls.Button("Play", menu.playBtnGO, menu.PlayButtonMethod);
		Controls.Button("RateUs", menu.rateUsBtnGO, menu.RateUsButtonMethod);
		Controls.Button("MoreGames", menu.moreGameBtnGO, menu.MoreGamesButtonMethod);
		// These five controls are stored with a null shown object, unlike the three menu buttons
		// above, which each name their own object.
		Controls.Button("PrivacyPolicy", null, menu.PrivacyPolicy);
		Controls.Button("UnitySimple", null, menu.UnitySimple);
		Controls.Button("UnityRewarded", null, menu.UnityRewarded);
		Controls.Button("Admob", null, menu.Admob);
		Controls.Button("Chartboost", null, menu.Chartboost);

		// Each character is a child of its own stage object, so the stage's position places it;
		// the animation script's _anim is the Animator added beside it.
		var pizzaChef = Obj("PizzaChef", Obj("PizzaChefStage", null, new Vector3(-4f, 0f, 2f)).transform);
		pizzaChef.Add<PizzaCharacterAnimation>()._anim = pizzaChef.Add<Animator>();
		var chef = Obj("Chef", Obj("ChefStage", null, new Vector3(3f, 0f, 0f)).transform);
		chef.Add<CharacterAnimation>()._anim = chef.Add<Animator>();
		chef.Add<LookTowardsMouse>();
		var valentine = Obj("Valentine", Obj("ValentineStage", null, new Vector3(0f, 0f, 3f)).transform);
		valentine.Add<ValentineCharacterAnimation>()._anim = valentine.Add<Animator>();
	}
}
