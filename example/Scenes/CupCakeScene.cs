// The cupcake kitchen: CupCake_Manager and every object its fields and the cupcake scripts' fields name.
// The stations sit at the root, so local is world: sugar box (7.75, 0.5, 9), frying pan (4.6, 0.1, 9), cup
// table (5, -0.351, 0), oven (1.88, -1.4, 10.5), topping table (9.17, -0.351, 0.02). The camera is
// CameraAnchor > CameraParent > MainCamera; the parent's pose (0, 0.6, -1.75), tilted 30 degrees down, makes
// CakeBakedE's camera (9.25, 0.05, 0.61) look down at the tray's topping place, as GamePlayEndE's end pose
// does from higher up. The markers are children of CameraParent, as the scripts move the camera to their
// local poses.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class CupCakeScene
{
	static readonly string[] toppings = { "Cream", "Fruit", "Decoration" };
	static CupCake_Manager m;
	static Transform parent, canvas;
	static Camera camera;
	static GameObject hints;
	static CupCake_BakingPan pan;
	static GameObject[] baked;

	public static void Build()
	{
		Services();
		hints = Hints().gameObject;
		m = Obj("Manager").Add<CupCake_Manager>();
		m.hintGO = hints;
		m.anchorCamera = Obj("CameraAnchor");
		m.cameraParent = Obj("CameraParent", m.anchorCamera.transform, new Vector3(0f, 0.6f, -1.75f));
		parent = m.cameraParent.transform;
		camera = MainCamera(parent);
		parent.localEulerAngles = new Vector3(30f, 0f, 0f);
		m.cameraGO = camera.gameObject;
		// After the finish the view circles the tray.
		m._tweenRotOfCamera = m.anchorCamera.Add<TweenRotation>();
		m._tweenRotOfCamera.from = new Vector3(60f, 0f, 0f);
		m._tweenRotOfCamera.to = new Vector3(60f, 360f, 0f);
		m._tweenRotOfCamera.duration = 20f;
		m._tweenRotOfCamera.enabled = false;
		canvas = Obj("Canvas").transform;

		Sugar();
		Cups();
		Oven();
		Toppings();
		Finish();
	}

	/// <summary>A camera marker at that world position looking at the station.</summary>
	static Transform View(string name, Vector3 position, Vector3 lookAt)
	{
		var marker = Marker(name, position, lookAt);
		marker.parent = parent;
		return marker;
	}

	static void Sugar()
	{
		m.weightMachine = Obj("WeightMachine", null, new Vector3(7.5f, 0f, 9f));
		m.bowlGO = Obj("Bowl", null, new Vector3(7.5f, 0.15f, 9f));
		var sugar = Obj("BowlSugar", m.bowlGO.transform);
		sugar.transform.localScale = new Vector3(0.1f, 0f, 0.1f);
		// Tilted to (0, 180, -50) its top leans to -x, over the bowl.
		m.sugarBox = Box("SugarBox", null, new Vector3(8f, 0.9f, 9f), new Vector3(0.4f, 0.6f, 0.3f), false, false);
		m.sugarBox.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		var box = m.sugarBox.Add<CupCake_SugarPowder>();
		box._particle = m.sugarBox.Add<ParticleSystem>();
		box.sugarPowderBowl = sugar;
		box._cupCakeManager = m;
		m.camSugarBox = View("CamSugarBox", new Vector3(7.75f, 1.8f, 6.9f), new Vector3(7.75f, 0.5f, 9f));

		// The frying pan's station: the bowl comes beside the pan, the eggs and the pastry bag wait there.
		m.posBowlForButter = Obj("PosBowlForButter", null, new Vector3(4.3f, 0.15f, 9f)).transform;
		m.egg1 = Obj("Egg1", null, new Vector3(4.9f, 0.05f, 8.8f), false);
		m.egg2 = Obj("Egg2", null, new Vector3(5.1f, 0.05f, 8.8f), false);
		m.camFryingPan = View("CamFryingPan", new Vector3(4f, 1.6f, 7.5f), new Vector3(4.6f, 0.1f, 9f));
	}

	static void Cups()
	{
		// The tray's box holds the cups; it stays off until the oven so the cups take the pointer's rays.
		var tray = Box("Tray", null, new Vector3(5f, -0.351f, 0f), new Vector3(1.3f, 0.4f, 0.5f), false, false);
		m.bakingTray = tray;
		tray.Add<Rigidbody>();
		pan = tray.Add<CupCake_BakingPan>();
		pan._boxCollider = tray.GetComponent<BoxCollider>();
		pan._boxCollider.center = new Vector3(0f, 0.15f, 0f);
		pan._boxCollider.enabled = false;
		pan.hintUp = Obj("TrayHintUp", tray.transform, new Vector3(0f, 0.5f, 0f), false);
		pan.hintDown = Obj("TrayHintDown", tray.transform, new Vector3(0f, 0.5f, 0f), false);
		pan._cupCakeManager = m;
		pan.cameraGO = camera.gameObject;
		m.camCupSelection = View("CamCupSelection", new Vector3(5.4f, 1.2f, -1.3f), tray.transform.position);
		m.camPastryBagToCup = View("CamPastryBagToCup", new Vector3(4.6f, 1.1f, -1.4f), new Vector3(5f, 0f, 0f));

		var bag = Box("PastryBag", null, new Vector3(4f, 0.4f, 9.3f), new Vector3(0.15f, 0.4f, 0.15f)).Add<CupCake_PastryBag>();
		bag.GetComponent<BoxCollider>().center = new Vector3(0f, 0.25f, 0f);
		m.pastryBag = bag.gameObject;
		bag._animation = bag.gameObject.Add<Animation>();
		bag._cupCakeManager = m;
		bag.bakingTray = tray;
		bag.cake = new GameObject[4];
		bag.cupTop = Obj("CupTop", null, new Vector3(5f, 0.3f, 0f)).transform;
		var cupPos = new Transform[4];
		baked = new GameObject[4];

		m.cupSelectSideBar = Obj("CupSidebar", canvas, default, false);
		for (int d = 0; d < 3; d++)
		{
			var item = Obj("CupItem" + (d + 1), m.cupSelectSideBar.transform);
			var moveable = Obj("CupMoveable" + (d + 1), item.transform, default, false).Add<CupCake_RayCast>();
			moveable.camera = camera;
			moveable.selectCup = d;
			Controls.Trigger("Cup" + (d + 1), item, n => moveable.gameObject.SetActive(true), moveable.ChangeCup);
		}

		for (int i = 0; i < 4; i++)
		{
			float x = -0.45f + 0.3f * i;
			var cup = Box("CupCake" + (i + 1), tray.transform, new Vector3(x, 0.08f, 0f), new Vector3(0.25f, 0.25f, 0.25f));
			cup.tag = "CupCake";
			var select = cup.Add<CupCake_CupCakeSelect>();
			select._cupCakeManager = m;
			select.cups = new GameObject[3];
			for (int d = 0; d < 3; d++)
				select.cups[d] = Obj(cup.name + "Paper" + (d + 1), cup.transform, default, false);
			bag.cake[i] = Obj(cup.name + "Batter", cup.transform);
			bag.cake[i].transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			cupPos[i] = Obj("CupPos" + (i + 1), null, new Vector3(5f + x, -0.216f, 0f)).transform;
			// The baked cake, shown in the oven, carries a topping holder for each sidebar.
			baked[i] = Obj("AfterBaking", cup.transform, new Vector3(0f, 0.15f, 0f), false);
			for (int c = 0; c < 3; c++)
			{
				var topping = Obj(cup.name + toppings[c], baked[i].transform).Add<CupCake_Topping>();
				topping.items = new GameObject[3];
				for (int k = 0; k < 3; k++)
					topping.items[k] = Obj(topping.name + (k + 1), topping.transform, default, false);
			}
		}
		bag.cupPos1 = cupPos[0];
		bag.cupPos2 = cupPos[1];
		bag.cupPos3 = cupPos[2];
		bag.cupPos4 = cupPos[3];
	}

	static void Oven()
	{
		var oven = Obj("Oven", null, new Vector3(1.88f, -1.4f, 10.5f)).transform;
		var door = Box("OvenDoor", oven, new Vector3(0f, -0.4f, 0.5f), new Vector3(1.2f, 0.8f, 0.05f)).Add<CupCake_OvenDoor>();
		door.GetComponent<BoxCollider>().center = new Vector3(0f, 0.4f, 0f);
		door.dragUp = false;
		door._cakeBakingPan = pan;
		door.cameraGO = camera.gameObject;
		door.tweenRotFan = Obj("OvenFan", oven, new Vector3(0f, 0.3f, 0f)).Add<TweenRotation>();
		door.tweenRotFan.to = new Vector3(0f, 0f, 360f);
		door.tweenRotFan.enabled = false;
		door.cakeBakedOfBakingPan = baked;
		door.ovenLight = Obj("OvenLight", oven, new Vector3(0f, 0.4f, 0f)).Add<Light>();
		door.ovenLight.enabled = false;
		door.ovenLight.intensity = 4f;
		door.hintGO = hints;

		var button = Box("OvenButton", oven, new Vector3(-0.57f, 0.55f, 0.52f), new Vector3(0.15f, 0.15f, 0.05f)).Add<CupCake_OvenButton>();
		button.texButtonOff = Tex("OvenButtonOff");
		button.texButtonOn = Tex("OvenButtonOn");
		button.mat = Mat("OvenButton");
		button._cupCakeOvenDoor = door;
		button.hintGO = hints;
		door._cakeOvenButton = button;
		// Turned round once its parts are on, so that its front, with the door hinged at the bottom, faces the camera (-z).
		oven.localEulerAngles = new Vector3(0f, 180f, 0f);

		// The tray waits at the oven's side, comes onto the open door, and goes in.
		pan._cupCakeOvenDoor = door;
		pan.ovenSidePos = new Vector3(3.5f, -1.55f, 9.7f);
		pan.ovenFrontPos = new Vector3(1.88f, -1.55f, 9.7f);
		pan.ovenInsidePos = new Vector3(1.88f, -1.55f, 10.6f);
		// The door's own moves (1.88, 2.35, 7.9) out and (1.88, 3.7, 10.3) in are this view's.
		pan.camOven = View("CamOven", parent.TransformPoint(new Vector3(1.88f, 2.35f, 7.9f)), oven.position);
	}

	static void Toppings()
	{
		// The table under the tray's topping place: a release off the cupcakes hits it (canDraw false), not
		// nothing, which would leave canDraw as it was and the hit empty.
		Box("ToppingTable", null, new Vector3(9.17f, -0.45f, 0.02f), new Vector3(3f, 0.1f, 3f));
		var bars = new GameObject[3];
		for (int c = 0; c < 3; c++)
		{
			bars[c] = Obj(toppings[c] + "Sidebar", canvas, default, false);
			// The brush follows the pointer at its local z in front of the camera.
			var brush = Obj(toppings[c] + "Brush", camera.transform, new Vector3(0f, 0f, 1f), false);
			brush.transform.localRotation = Quaternion.identity;
			var moveable = brush.Add<CupCake_CupCakeMoveable>();
			moveable.maskBrush = new GameObject[3];
			var ray = brush.Add<CupCake_RayCastTopping>();
			ray.childIndex = c;
			ray.camera = camera;
			for (int k = 0; k < 3; k++)
			{
				string name = toppings[c] + (k + 1);
				moveable.maskBrush[k] = Obj(name + "Brush", brush.transform, default, false);
				var item = Obj(name, bars[c].transform);
				item.Add<Image>();
				var selection = item.Add<CupCake_ToppingSelection>();
				selection.moveableMaskBrush = brush;
				selection._cupCake_CupCakeMoveable = moveable;
				selection._cupCakeRayCast = ray;
				selection.keyToCheck = "CupCake" + name;
				selection.videoIcon = Obj(name + "Video", item.transform);
				int number = k;
				Controls.Trigger(name, item, n => selection.ObjectPointerDown(number), selection.ObjectPointerUp);
			}
		}
		m.creamSidebar = bars[0];
		m.fruitToppingSideBar = bars[1];
		m.topDecorationSideBar = bars[2];
	}

	static void Finish()
	{
		m.previousStateBtn = Obj("PreviousButton", canvas, default, false);
		m.forwardStateBtn = Obj("NextButton", canvas, default, false);
		m.doneButton = Obj("DoneButton", canvas, default, false);
		m.donePopup = Obj("DonePopup", canvas, default, false);
		var restart = Obj("RestartButton", m.donePopup.transform);
		Controls.Button("Previous", m.previousStateBtn, m.PreviousState);
		Controls.Button("Next", m.forwardStateBtn, m.NextState);
		Controls.Button("Done", m.doneButton, m.GamePlayEnd);
		Controls.Button("Restart", restart, m.RestartLevel);

		m.character = Obj("Character", null, new Vector3(9.9f, -0.4f, 0.5f), false);
		var dancer = m.character.Add<CharacterGamePlay>();
		dancer._anim = m.character.Add<Animator>();
		dancer.character = m.character;
		m.firework = Obj("Firework", null, new Vector3(9.25f, 0.3f, 0.4f), false);
	}
}
