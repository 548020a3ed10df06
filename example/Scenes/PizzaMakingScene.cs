// The pizza kitchen: MANAGER_PizzaMaking and every object its fields and the stage scripts' fields name,
// at the positions the scripts' own numbers imply (all stations sit at the root, so local is world).
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class PizzaMakingScene
{
	static MANAGER_PizzaMaking m;
	static Camera camera;

	public static void Build()
	{
		// The manager is made before anything else, because every step below fills its fields or
		// hands it to the stage scripts as _manager.
		m = Obj("Manager").Add<MANAGER_PizzaMaking>();
		Services();
		m.anchorCamera = Obj("CameraAnchor", null, new Vector3(0f, 2f, -6f));
		camera = MainCamera(m.anchorCamera.transform);
		// The camera's Animator is added disabled.
		m._animCam = camera.gameObject.Add<Animator>();
		m._animCam.enabled = false;
		// The camera anchor's turn is a LoopTween with a zero target, disabled, lasting 0.5 s.
		m._tweenRotcameraParent = Loop<TweenRotation>(m.anchorCamera, default);

		// Each marker sits at its first point and faces the second through LookAt; most look from
		// z 4.5 to 6 toward the station row near z 12, dropping 1.2 to 2.8 m on the way.
		m.posFlourBagCollander = Marker("PosFlourBagCollander", new Vector3(12.6f, -0.6f, 4.5f), new Vector3(12.6f, -1.8f, 12.47f));
		m.posFlourBowlCollander = Marker("PosFlourBowlCollander", new Vector3(12.15f, -1.5f, 5f), new Vector3(12.15f, -3f, 12.47f));
		m.posFlourBowlWaterJug = Marker("PosFlourBowlWaterJug", new Vector3(13f, -1.8f, 5.5f), new Vector3(13f, -3.6f, 12.47f));
		m.posBowlSaltSugarOil = Marker("PosBowlSaltSugarOil", new Vector3(-12.5f, -1.5f, 5f), new Vector3(-12.5f, -3.8f, 12.47f));
		m.posFlourBowlToMachine = Marker("PosFlourBowlToMachine", new Vector3(-19.5f, -1f, -3.5f), new Vector3(-21f, -3f, 3.7f));
		m.posDoughToPizzaPan = Marker("PosDoughToPizzaPan", new Vector3(13f, -1f, 4.5f), new Vector3(13f, -3.8f, 12f));
		m.sauceMaking = Marker("SauceMaking", new Vector3(-7.5f, -1.2f, 5f), new Vector3(-7.5f, -3.4f, 12.5f));
		m.posStove = Marker("PosStove", new Vector3(-5.8f, -1.5f, 5f), new Vector3(-5.8f, -3.6f, 11f));
		m.posMixerPot = Marker("PosMixerPot", new Vector3(-12.8f, -1.5f, 6f), new Vector3(-12.8f, -2.9f, 12.4f));
		m.posSauceToDough = Marker("PosSauceToDough", new Vector3(7.7f, -1f, -18f), new Vector3(7.7f, -3.8f, -11.8f));
		m.posOven = Marker("PosOven", new Vector3(-4.04f, -8.01f, -3.76f), new Vector3(-4.3f, -9.6f, 9.5f));

		// The order matters: FlourStage sets m._bowl, which Machine and PanAndDough use;
		// PanAndDough sets m.pizzaPan and m._pizzaPan, which Mixer, Toppings and Oven use; and
		// Mixer sets m._mixerParent, whose doughSauce Oven reads.
		FlourStage();
		ExtraIngredients();
		Machine();
		PanAndDough();
		Sauce();
		Mixer();
		Toppings();
		Oven();

		m.donePopup = Obj("DonePopup", null, default, false);
		m.firework = Obj("Firework", null, default, false);
		// The Done button's shown object is the hidden done popup.
		Controls.Button("Done", m.donePopup, m.DoneButton);
		// Each name fills three manager fields by reflection; "Pepperoni" sets matPepperoni,
		// pepperoniNormal and pepperoniBaked, and "Mashrom" sets matMashrom, mashromNormal and
		// mashromBaked.
		foreach (var name in new[] { "Olive", "Tomato", "Mashrom", "Pepperoni", "Sauce" })
		{
			Set("mat" + name, Mat(name));
			Set(name.ToLower() + "Normal", Tex(name + "Normal"));
			Set(name.ToLower() + "Baked", Tex(name + "Baked"));
		}
	}

	/// <summary>
	/// Type.GetField with only a name finds public fields; for a name with no such field it returns
	/// null, and the SetValue call then throws.
	/// </summary>
	static void Set(string field, object value) => typeof(MANAGER_PizzaMaking).GetField(field).SetValue(m, value);

	/// <summary>
	/// Every caller here keeps the default, so each loop tween starts disabled, with a 0.5 s
	/// duration and only its target set.
	/// </summary>
	static T Loop<T>(GameObject go, Vector3 to, bool enabled = false) where T : LoopTween
	{
		var tween = go.Add<T>();
		tween.to = to;
		tween.duration = 0.5f;
		tween.enabled = enabled;
		return tween;
	}

	/// <summary>
	/// Hints are hidden and sit 1.5 m above their parent's origin.
	/// </summary>
	static GameObject Hint(string name, Transform parent) => Obj(name, parent, new Vector3(0f, 1.5f, 0f), false);

	/// <summary>
	/// The four groups made here get these settings: the jug "SaltSugarOilIntoBowlE" with 0 and
	/// true; salt, sugar and oil "BowlToMachineE" with 2 and true; the sauce vegetables 2 with
	/// false; and the sauce extras 1 with true.
	/// </summary>
	static FlourExtraIngredients Extras(GameObject go, string methodToCall, int maxDoneCount, bool canOperate)
	{
		var extras = go.Add<FlourExtraIngredients>();
		extras._manager = m;
		extras.methodToCall = methodToCall;
		extras.maxDoneCount = maxDoneCount;
		extras.canOperate = canOperate;
		return extras;
	}

	/// <summary>A shaker or jug (SaltBottle) that pours into the object named target.</summary>
	static SaltBottle Bottle(string name, Transform parent, Vector3 position, string target, Vector3 collidePos, FlourExtraIngredients extras)
	{
		// Every bottle has the same 0.6 by 1.2 by 0.6 box, a hidden particle 0.8 m below its
		// centre, and a shake tween on a child model that moves 0.15 m up. It also tilts 110
		// degrees about z and has a 2 s animation time.
		var bottle = Box(name, parent, position, new Vector3(0.6f, 1.2f, 0.6f)).Add<SaltBottle>();
		bottle.boxCollider = bottle.GetComponent<BoxCollider>();
		bottle.particle = Obj(name + "Particle", bottle.transform, new Vector3(0f, -0.8f, 0f), false);
		bottle.canTransferMixture = true;
		bottle._extraIngredients = extras;
		bottle._tweenPosSaltShake = Loop<TweenPosition>(Obj(name + "Model", bottle.transform), new Vector3(0f, 0.15f, 0f));
		bottle.collidePos = collidePos;
		bottle.collideRot = new Vector3(0f, 0f, 110f);
		bottle.animTime = 2f;
		bottle.colliderName = target;
		return bottle;
	}

	static void FlourStage()
	{
		// The bowl is a trigger with its collider off at first; its x and z match the collander's
		// actualPos (12.15, -2.2, 12.47), which puts that pose 1.96 m above the bowl's centre.
		var bowl = Box("Bowl", null, new Vector3(12.15f, -4.16f, 12.47f), new Vector3(1.6f, 1f, 1.6f), true);
		m._bowl = bowl.Add<Bowl>();
		m._bowl.boxCollider = bowl.GetComponent<BoxCollider>();
		m._bowl.boxCollider.enabled = false;
		m._bowl.items = Obj("BowlItems", bowl.transform, new Vector3(0f, 0.59f, 0f));
		m._bowl.water = Obj("BowlWater", m._bowl.items.transform, default, false);
		m._bowl.powder = Obj("BowlPowder", m._bowl.items.transform, default, false);
		// The bowl powder and the collander powder are both scaled 8 times, which is the same
		// scale on each side.
		m._bowl.powder.transform.localScale = new Vector3(8f, 8f, 8f);
		m._bowl.dough = Obj("BowlDough", m._bowl.items.transform, default, false);
		m._bowl.returningPos = new Vector3(14.31f, -4.16f, 11.91f);

		var collander = Box("Collander", null, new Vector3(12.15f, 4f, 12.47f), new Vector3(2f, 0.6f, 2f));
		m._collander = collander.Add<Collander>();
		// The collander starts at y 4 with both its script and its box disabled.
		m._collander.enabled = false;
		m._collander.actualPos = new Vector3(12.15f, -2.2f, 12.47f);
		m._collander._boxCollider = collander.GetComponent<BoxCollider>();
		m._collander._boxCollider.enabled = false;
		m._collander.collanderPowder = Obj("CollanderPowder", collander.transform);
		m._collander.collanderPowder.transform.localScale = new Vector3(8f, 8f, 8f);
		m._collander.bowlPowder = m._bowl.powder;
		m._collander._particle = collander.Add<ParticleSystem>();
		m._collander.bowlGO = bowl;
		m._collander._manager = m;

		// The flour bag starts inactive, and its sugarPowderBowl field gets the collander's powder
		// rather than the bowl's.
		m.flourBag = Box("FlourBag", null, new Vector3(13.6f, -0.6f, 12.47f), new Vector3(1f, 1.4f, 0.8f), false, false);
		var flour = m.flourBag.Add<FlourPowder>();
		flour._particle = m.flourBag.Add<ParticleSystem>();
		flour.sugarPowderBowl = m._collander.collanderPowder;
		flour._manager = m;
	}

	static void ExtraIngredients()
	{
		m.flourExtraIngredientsGO = Obj("FlourExtraIngredients");
		var tools = m.flourExtraIngredientsGO.transform;
		var jugExtras = Extras(Obj("JugExtras", tools), "SaltSugarOilIntoBowlE", 0, true);
		// The tools group is at the origin, so the jug's numbers are world ones: it stands at
		// (14.6, -3.6, 12.47), with its collide point at (13.1, -2.6, 12.47).
		m.waterJug = Bottle("WaterJug", tools, new Vector3(14.6f, -3.6f, 12.47f), "Bowl", new Vector3(13.1f, -2.6f, 12.47f), jugExtras).gameObject;
		m.waterJug.SetActive(false);

		// The salt, sugar and oil sit beside the bowl's salt station; the oil's own pour spot is local to this group.
		var group = Obj("SaltSugarOil", tools, new Vector3(-13.85f, -3.98f, 9.45f)).transform;
		// Salt, sugar and oil share this one FlourExtraIngredients. Each sits 0.3 m above the
		// group, on the world row z 12.47; salt, for example, is at -13.85 + 1.9 = -11.95 on x.
		m._flourExtraIngredient = Extras(group.gameObject, "BowlToMachineE", 2, true);
		// Salt and sugar share the collide point (-0.93, 1.1, 3.02), local to the group, which is
		// (-14.78, -2.88, 12.47) in world space.
		Bottle("Salt", group, new Vector3(1.9f, 0.3f, 3.02f), "Bowl", new Vector3(-0.93f, 1.1f, 3.02f), m._flourExtraIngredient);
		Bottle("Sugar", group, new Vector3(3.1f, 0.3f, 3.02f), "Bowl", new Vector3(-0.93f, 1.1f, 3.02f), m._flourExtraIngredient);
		var oil = Box("Oil", group, new Vector3(4.3f, 0.3f, 3.02f), new Vector3(0.6f, 1.2f, 0.6f)).Add<OliveOil>();
		oil.boxCollider = oil.GetComponent<BoxCollider>();
		oil.liquidDropping = Obj("OilDropping", oil.transform, new Vector3(0f, -0.8f, 0f));
		// The oil's drop starts at zero scale and its Animation disabled, and its cap sits 0.055 m
		// above the bottle's origin.
		oil.liquidDropping.transform.localScale = Vector3.zero;
		oil.canTransferMixture = true;
		oil._animations = oil.gameObject.Add<Animation>();
		oil._animations.enabled = false;
		oil.cap = Obj("OilCap", oil.transform, new Vector3(0f, 0.055f, 0f));
		oil._extraIngredients = m._flourExtraIngredient;
	}

	static void Machine()
	{
		var machine = Obj("DoughMachine", null, new Vector3(-21.06f, -2f, 5.8f)).transform;
		// BlenderAnchor holds both the arm's box, 0.8 m up and 1 m toward -z, and the Hook that
		// the button's loop tween turns about y.
		var anchor = Obj("BlenderAnchor", machine);
		var arm = Box("BlenderMachine", anchor.transform, new Vector3(0f, 0.8f, -1f), new Vector3(0.8f, 0.6f, 1.4f)).Add<BlenderMachine>();
		arm._blenderCollider = arm.GetComponent<BoxCollider>();
		arm.blenderAnchor = anchor;
		arm.canIntract = true;
		// The manager's hintMachineHookUp and the arm's hintToHookupMachine are one object.
		m.hintMachineHookUp = arm.hintToHookupMachine = Hint("HintHookUp", machine);
		arm.hintToHookDownMachine = Hint("HintHookDown", machine);
		arm.bowlGO = m._bowl.gameObject;
		arm._manager = m;

		// The button sits at local (1.2, -1.5, -1.2), which is world (-19.86, -3.5, 4.6).
		var button = Box("BlenderButton", machine, new Vector3(1.2f, -1.5f, -1.2f), new Vector3(0.5f, 0.5f, 0.3f)).Add<BlenderButton>();
		button.texButtonOff = Tex("BlenderOff");
		button.texButtonOn = Tex("BlenderOn");
		button.mat = Mat("BlenderButton");
		button.hintGO = Hint("HintBlenderButton", button.transform);
		button._tweenRot = Loop<TweenRotation>(Obj("Hook", anchor.transform, new Vector3(0f, -0.6f, -1f)), new Vector3(0f, 360f, 0f));
		button._blenderMachine = arm;
		arm._blenderButton = button;
	}

	static void PanAndDough()
	{
		// The pan is an inactive trigger tagged "Pizza". The bowl gets both the pan and its
		// collider.
		var pan = Box("PizzaPan", null, new Vector3(11.6f, -4.02f, 11.91f), new Vector3(3f, 0.6f, 3f), true, false);
		pan.tag = "Pizza";
		m.pizzaPan = pan;
		m._pizzaPan = pan.Add<PizzaPan>();
		m._pizzaPan._boxCollider = pan.GetComponent<BoxCollider>();
		m._pizzaPan.hintUp = Hint("HintPanPush", pan.transform);
		m._pizzaPan.hintDown = Hint("HintPanPull", pan.transform);
		m._bowl.pizzaPan = pan;
		m._bowl.pizzaPanCollider = m._pizzaPan._boxCollider;

		// doughOriginal and the bowl's pizzaPanDough are one object, scaled 300; doughUnbaked and
		// doughModified are also a single object. Both sit 0.2 m above the pan, hidden.
		m.doughOriginal = m._bowl.pizzaPanDough = Obj("PanDough", pan.transform, new Vector3(0f, 0.2f, 0f), false);
		m._bowl.pizzaPanDough.transform.localScale = new Vector3(300f, 300f, 300f);
		m.doughUnbaked = m.doughModified = Obj("DoughModified", pan.transform, new Vector3(0f, 0.2f, 0f), false);
		// The grated cheese is left active, though it is shown only once the inactive pan is.
		m.gratedCheese = Obj("GratedCheese", pan.transform, new Vector3(0f, 0.3f, 0f));

		// The roller starts inactive at y 3, and its initialPos is 0.52 m above the pan's centre
		// height.
		var roller = Box("DoughRoller", null, new Vector3(12.63f, 3f, 12f), new Vector3(2.4f, 0.5f, 0.6f), false, false).Add<DoughRoller>();
		roller.doughToRoll = m._bowl.pizzaPanDough;
		roller.hintGO = Hint("HintRoller", roller.transform);
		roller.initialPos = new Vector3(12.63f, -3.5f, 12f);
		roller._manager = m;
		m._bowl.doughRoller = roller.gameObject;
	}

	static void Sauce()
	{
		var potRoot = Box("PotForSauce", null, new Vector3(-8.6f, -3.37f, 12.47f), new Vector3(1.2f, 1.2f, 1.6f), true, false);
		m.potForSauce = potRoot;
		var pot = m._potForSauce = potRoot.Add<PotForSauce>();
		pot.pot = Obj("Pot", potRoot.transform);
		// The pot model is scaled 10, so the cap's local 0.035 offset is 0.35 m in world space.
		pot.pot.transform.localScale = new Vector3(10f, 10f, 10f);
		pot.potCap = Obj("PotCap", pot.pot.transform, new Vector3(0f, 0.035f, 0f));
		// The cap's rest object sits at the root origin.
		pot.potCapParent = Obj("PotCapRest");
		pot.potCapHint = Hint("HintPotCap", potRoot.transform);
		pot.hint2 = Hint("HintPotCapAgain", potRoot.transform);
		pot.hintForTransfer = Hint("HintPotTransfer", potRoot.transform);
		pot._manager = m;
		pot.returningPos = new Vector3(-12.29f, -3.37f, 12.47f);

		// The vegetables tip in at their own local pour spot, just above the pot.
		m.sauceVegiParent = Obj("SauceVegetables", null, new Vector3(-6.99f, -3.74f, 12.815f), false);
		pot._ingredients = Extras(m.sauceVegiParent, "SauceVegiDoneNowSaltEtcE", 2, false);
		float x = 0.9f;
		foreach (var name in new[] { "Tomato", "Onion", "Garlic" })
		{
			var veg = Box(name, m.sauceVegiParent.transform, new Vector3(x, 0.3f, -0.315f), new Vector3(0.8f, 0.8f, 0.8f)).Add<SauceIngredient>();
			veg.boxCollider = veg.GetComponent<BoxCollider>();
			veg.canTransferMixture = true;
			veg._extraIngredients = pot._ingredients;
			veg.itemsToDrop = Obj(name + "Pieces", veg.transform);
			// Each vegetable's in-pot copy is a hidden child of the pot model, so it takes that
			// model's 10 times scale.
			veg.bowlItems = Obj(name + "InPot", pot.pot.transform, default, false);
			x += 1.2f;
		}

		// The group's z 9.97 plus the bottles' 2.5 puts both bottles at world z 12.47, and their
		// shared collide point at (-12.6, -1.9, 12.47). Their target name matches the pot root's
		// name.
		m.sauceExtraIngredientsParent = Obj("SauceExtras", null, new Vector3(-16f, -3.3f, 9.97f), false);
		var extras = Extras(m.sauceExtraIngredientsParent, "SauceExtraIngredientsDoneE", 1, true);
		Bottle("SauceSalt", m.sauceExtraIngredientsParent.transform, new Vector3(0f, 0f, 2.5f), "PotForSauce", new Vector3(3.4f, 1.4f, 2.5f), extras);
		Bottle("Herbs", m.sauceExtraIngredientsParent.transform, new Vector3(1.2f, 0f, 2.5f), "PotForSauce", new Vector3(3.4f, 1.4f, 2.5f), extras);

		var knob = Box("Stove", null, new Vector3(-5.8f, -4.3f, 10.3f), new Vector3(0.5f, 0.4f, 0.3f));
		var stove = m._stoveBtn = knob.Add<StoveBtn>();
		// The flame is a root object at (-5.8, -3.9, 11.5), on the same x as the knob and the
		// PosStove marker.
		stove.fireFlameGO = Obj("Flame", null, new Vector3(-5.8f, -3.9f, 11.5f), false);
		stove.texButtonOff = Tex("StoveOff");
		stove.texButtonOn = Tex("StoveOn");
		stove.mat = Mat("StoveKnob");
		stove.potSauce = potRoot;
		stove.hintGO = Hint("HintStove", knob.transform);
		stove._manager = m;
		stove.potSteamParticle = Obj("PotSteam", potRoot.transform, new Vector3(0f, 1f, 0f), false);
	}

	static void Mixer()
	{
		// The mixer is an inactive trigger whose returningPos (9.05, -3.33, -11.93) lies on the -z
		// side, near where PosSauceToDough looks.
		var mixer = Box("MixerParent", null, new Vector3(-13.27f, -2.87f, 12.25f), new Vector3(0.6f, 2f, 0.6f), true, false);
		m.mixerParent = mixer;
		var parent = m._mixerParent = mixer.Add<MixerParent>();
		parent.returningPos = new Vector3(9.05f, -3.33f, -11.93f);
		parent.sauce = Obj("MixerSauce", mixer.transform, new Vector3(-0.174f, 0.202f, 0.234f));
		parent.sauceParticle = Obj("SauceParticle", mixer.transform, default, false);
		// The dough sauce is a hidden child of the pizza pan, 0.25 m up; the oven door later gets
		// this same object.
		parent.doughSauce = Obj("DoughSauce", m.pizzaPan.transform, new Vector3(0f, 0.25f, 0f), false);
		parent._manager = m;
		m._animOfPotAndMixer = Obj("PotAndMixerAnimation").Add<Animator>();
		m._animOfPotAndMixer.enabled = false;

		var cap = Obj("MixerCap", mixer.transform, new Vector3(0.134f, -0.071f, 0f));
		var capBox = cap.Add<BoxCollider>();
		// The cap's collider is centred 1.15 m above the cap's origin, 0.7 by 0.3 by 0.7 in size.
		capBox.center = new Vector3(0f, 1.15f, 0f);
		capBox.size = new Vector3(0.7f, 0.3f, 0.7f);
		m._mixerCap = cap.Add<MixerCap>();
		m._mixerCap.hint = Hint("HintMixerCap", cap.transform);
		m._mixerCap.cap = cap;
		m._mixerCap.bottom = Obj("MixerBottom", mixer.transform);
		m._mixerCap.sauce = Obj("MixerCapSauce", cap.transform, default, false);
		m._mixerCap._manager = m;

		var button = Box("MixerBtn", mixer.transform, new Vector3(0f, -0.8f, -0.45f), new Vector3(0.3f, 0.3f, 0.3f)).Add<MixerBtn>();
		button.texButtonOff = Tex("MixerOff");
		button.texButtonOn = Tex("MixerOn");
		button.mat = Mat("MixerButton");
		button.hintGO = Hint("HintMixerBtn", button.transform);
		// The mixer blade's loop tween turns it about y, as the blender hook's tween does.
		button._tweenRot = Loop<TweenRotation>(Obj("MixerBlade", mixer.transform), new Vector3(0f, 360f, 0f));
		button._manager = m;
		m._mixerBtn = button;
	}

	static void Toppings()
	{
		// The topping sidebar starts hidden, placed 300 on x.
		m.sideBarTopping = Obj("ToppingSidebar", null, new Vector3(300f, 0f, 0f), false);
		m.doneBtnTopping = Obj("ToppingDoneButton", null, default, false);
		Controls.Button("ToppingDone", m.doneBtnTopping, m.ToppingDoneNowBake);
		// The ray uses the camera field that Build sets before any station is made.
		var ray = Obj("RayCastToPizza").Add<RayCastToPizza>();
		ray.camera = camera;
		var templates = Obj("ToppingTemplates").transform;
		foreach (var name in new[] { "Olive", "Tomato", "Mashrom", "Pepperoni" })
		{
			// Each topping has a hidden template under ToppingTemplates. Its parent field is its
			// own transform, and its refrenceTopping is the pizza pan.
			var topping = Box(name + "Topping", templates, default, new Vector3(0.3f, 0.3f, 0.3f), false, false).Add<PizzaToppingObject>();
			topping.parent = topping.transform;
			topping.refrenceTopping = m.pizzaPan.transform;
			topping._rayCastPizza = ray;
			topping._manager = m;
			var button = Obj(name + "Button", m.sideBarTopping.transform).Add<Pizza_ToppingDecoration>();
			button.gameObject.Add<Image>();
			button.fruitGO = topping.gameObject;
			button.instantiateParent = m.pizzaPan;
			button.keyToCheck = name;
			button.videoIcon = Obj(name + "VideoIcon", button.transform);
			button._manager = m;
			// The pointer-down ignores the item number the trigger passes and calls
			// ObjectPointerDown with no argument.
			Controls.Trigger(name, button.gameObject, i => button.ObjectPointerDown(), button.ObjectPointerUp);
		}

		var cheese = Obj("CheeseButton", m.sideBarTopping.transform).Add<Pizza_TopDecoration>();
		cheese.gameObject.Add<Image>();
		// The cheese's moving image starts inactive with a SpriteRenderer, and its objectToEnable
		// is the grated cheese made in PanAndDough.
		var moveable = Obj("CheeseMoveable", null, default, false).Add<MovingImages>();
		moveable.srOfThis = moveable.gameObject.Add<SpriteRenderer>();
		cheese.moveableImage = moveable.gameObject;
		cheese._rayCastToPizza = ray;
		cheese.objectToEnable = m.gratedCheese;
		cheese.keyToCheck = "Cheese";
		cheese.videoIcon = Obj("CheeseVideoIcon", cheese.transform);
		cheese._manager = m;
		// The cheese particle stays active, 1 m above the pan, with its own loop tween about y.
		m.cheeseParticle = Obj("CheeseParticle", m.pizzaPan.transform, new Vector3(0f, 1f, 0f));
		var emitter = cheese._cheeseParticleEmitter = m.cheeseParticle.Add<CheeseParticleEmitter>();
		emitter._ps = m.cheeseParticle.Add<ParticleSystem>();
		emitter._tweenRot = Loop<TweenRotation>(m.cheeseParticle, new Vector3(0f, 360f, 0f));
		Controls.Trigger("Cheese", cheese.gameObject, i => cheese.ObjectPointerDown(), cheese.ObjectPointerUp);
	}

	static void Oven()
	{
		var oven = Obj("Oven", null, new Vector3(-4.35f, -10.4f, 9.3f));
		// The 180 degree turn maps a child's local (x, y, z) to (-x, y, -z); the fan's local (0,
		// 1, -3) lands at world (-4.35, -9.4, 12.3).
		oven.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		var doorGO = Obj("OvenDoor", oven.transform);
		var doorBox = doorGO.Add<BoxCollider>();
		doorBox.center = new Vector3(0f, 0.9f, 0f);
		doorBox.size = new Vector3(2.4f, 1.8f, 0.2f);
		var door = m._ovenDoor = doorGO.Add<OvenDoor>();
		door.dragUp = false;
		// The door moves the camera anchor, not the camera itself.
		door.cameraGO = m.anchorCamera;
		door._BakingPan = m._pizzaPan;
		door.tweenRotFan = Loop<TweenRotation>(Obj("OvenFan", oven.transform, new Vector3(0f, 1f, -3f)), new Vector3(0f, 0f, 360f));
		door.ovenLight = Obj("OvenLight", oven.transform).Add<Light>();
		door.ovenLight.enabled = false;
		door.ovenLight.intensity = 4f;
		door.hintDown = Hint("HintDoorDown", oven.transform);
		door.hintUp = Hint("HintDoorUp", oven.transform);
		door._manager = m;
		door.doughSauce = m._mixerParent.doughSauce;
		door._bakingDoughMatAnim = Obj("BakingDoughAnimation").Add<Animator>();
		door._bakingDoughMatAnim.enabled = false;
		door.matBaked = Mat("BakedOverlay");
		door.sliderMatBaked = Obj("BakedOverlaySlider").Add<Slider>();
		// The slider is registered with the door's value-change handler as its change action.
		Controls.Slider("BakedOverlay", door.sliderMatBaked, door.SliderValueChangeMatAnim);
		m._pizzaPan._ovenDoor = door;

		// The button is a root object at (-1.5, -9, 9.3), 2.85 m along +x and 1.4 m above the
		// oven's origin; it and the door are then linked both ways.
		var button = m._ovenButton = Box("OvenButton", null, new Vector3(-1.5f, -9f, 9.3f), new Vector3(0.5f, 0.5f, 0.3f)).Add<OvenButton>();
		button.texButtonOff = Tex("OvenOff");
		button.texButtonOn = Tex("OvenOn");
		button.mat = Mat("OvenButton");
		button._OvenDoor = door;
		button.hintGO = Hint("HintOvenButton", button.transform);
		door._OvenButton = button;
	}
}
