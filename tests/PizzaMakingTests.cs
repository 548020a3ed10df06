/*
 * Plays the PizzaMaking scene by script and checks each step of making a pizza: flour, sifting,
 * water and seasonings, kneading, the dough on the pan, rolling, sauce, mixing, toppings, baking
 * and the way back to the menu. Tests skip ahead by sending the manager's event names as messages,
 * or by pressing A, so each starts at its own step. Progress is read from the manager's game
 * state, from local positions and active flags, and from the sound, ad and scene lines the player
 * prints.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PizzaMakingTests
{
	/// <summary>
	/// The 3.2 s wait lets the opening camera move end before the commands run.
	/// </summary>
	static Player Kitchen(params string[] commands) => Play.Scene("PizzaMaking", "wait 3.2").Then(commands);

	/// <summary>
	/// Positions are compared with Assert.Equal, which uses Vector3's exact Equals, so a position
	/// must land exactly on its target.
	/// </summary>
	static Vector3 Pos(Player p, string name) => p.Find(name).transform.localPosition;

	static MANAGER_PizzaMaking.GameState State(Player p) => p.Get<MANAGER_PizzaMaking>("Manager")._gameState;

	[Fact]
	public void FlourBagPoursOnHoldKeepsItsCountAndHandsOverToTheCollander()
	{
		// The flour bag is still hidden 1.9 s in; by 3.2 s the camera anchor sits on the collander
		// marker.
		var p = Play.Scene("PizzaMaking", "wait 1.9");
		Assert.False(p.Find("FlourBag").activeSelf);
		p.Then("wait 1.3");
		Assert.Equal(Pos(p, "PosFlourBagCollander"), Pos(p, "CameraAnchor"));
		var flour = p.Get<FlourPowder>("FlourBag");
		p.Then("down FlourBag", "wait 1");
		Assert.Equal(52f, p.Find("FlourBag").transform.localEulerAngles.z, 1);
		p.Then("up", "wait 0.5");
		// One second of pouring gives between 10 and 40 grains, and the collander heap's height
		// follows the count: above 8 + 0.35 × count, e.g. over 15 for 20.
		int count = flour.count;
		Assert.InRange(count, 10, 40);
		Assert.True(p.Find("CollanderPowder").transform.localScale.y > 8f + 0.35f * count - 0.01f);
		p.Then("wait 1");
		Assert.Equal(count, flour.count);
		// A tap and then a long hold each start and stop the pour sound; the count stops at 101,
		// the bag hides and the collander takes over.
		p.Then("down FlourBag", "wait 0.1", "up", "down FlourBag", "wait 4", "up", "wait 1.5");
		p.InOrder("[sound] play sugarDrop", "[sound] stop sugarDrop", "[sound] play sugarDrop", "[sound] stop sugarDrop");
		Assert.Equal(101, flour.count);
		Assert.False(p.Find("FlourBag").activeSelf);
		Assert.Equal(MANAGER_PizzaMaking.GameState.FlourIntoBowl, State(p));
		Assert.True(p.Get<Collander>("Collander").enabled);
	}

	[Fact]
	public void CollanderSiftsIntoTheBowlOnlyWhileShakenThenCallsTheWater()
	{
		var p = Kitchen("send Manager FlourToBowlE", "wait 2", "down Collander", "point 700 400");
		Assert.True(p.Printed("[sound] play collander"));
		// Holding still for 0.3 s stops the sifting sound; only motion keeps it going.
		p.Then("wait 0.3");
		Assert.Equal("[sound] stop collander", p.Lines.Last(l => l.StartsWith("[sound]")));
		// Seven 200 px shakes fill the bowl past height 23 and mark the transfer finished.
		for (int i = 0; i < 7; i++)
			p.Then("point 500 400", "point 700 400");
		Assert.True(p.Find("BowlPowder").transform.localScale.y > 23f);
		Assert.True(p.Get<Collander>("Collander").fullyTransfered);
		// After release the collander hides, the water jug appears and the state moves on.
		p.Then("up", "wait 2.5");
		Assert.True(p.Printed("[sound] doneEffect"));
		Assert.False(p.Find("Collander").activeSelf);
		Assert.True(p.Find("WaterJug").activeSelf);
		Assert.Equal(MANAGER_PizzaMaking.GameState.WaterIntoBowl, State(p));
	}

	[Fact]
	public void WaterSaltSugarAndOilPourOneAtATimeThenTheBowlGoesToTheMachine()
	{
		var p = Kitchen("send Manager WaterToBowlE", "wait 1.2", "down WaterJug", "point Bowl", "up", "wait 4");
		Assert.Equal(MANAGER_PizzaMaking.GameState.SaltSugarOilIntoBowl, State(p));
		// Salt dropped away from the bowl is back on its resting spot within 0.6 s.
		p.Then("wait 2", "down Salt", "point 1000 650", "up", "wait 0.6");
		Assert.Equal(new Vector3(1.9f, 0.3f, 3.02f), Pos(p, "Salt"));

		// While the salt pours, neither the sugar nor the oil can be picked up.
		p.Then("down Salt", "point Bowl", "up", "down Sugar", "point 1000 650", "up", "down Oil", "point 1000 650", "up");
		// Sugar and oil are still on their resting spots and the salt is still pouring.
		Assert.Equal(new Vector3(3.1f, 0.3f, 3.02f), Pos(p, "Sugar"));
		Assert.Equal(new Vector3(4.3f, 0.3f, 3.02f), Pos(p, "Oil"));
		Assert.True(p.Find("SaltParticle").activeSelf);
		// Each tool is waited out before the next; the oil tilts to 70 degrees and plays its
		// pouring sound.
		p.Then("wait 4", "down Sugar", "point Bowl", "up", "wait 4.5", "down Oil", "point Bowl", "up", "wait 3");
		Assert.True(p.Printed("[sound] play liquidTransfer"));
		Assert.Equal(70f, p.Find("Oil").transform.localEulerAngles.z, 1);
		p.Then("wait 5");
		// All three tools are counted, the bowl has moved to the dough machine and the hook hint
		// shows.
		Assert.Equal(3, p.Get<FlourExtraIngredients>("SaltSugarOil").toolDoneCount);
		Assert.Equal(new Vector3(-21.29f, -4.16f, 2.65f), Pos(p, "Bowl"));
		Assert.True(p.Find("HintHookUp").activeSelf);
	}

	[Fact]
	public void DoughMachineLiftsLowersKneadsAndSendsTheDoughOn()
	{
		// Key A skips to the dough machine; one upward and one downward drag leave the anchor at
		// 30 degrees and the bowl under the hook.
		var p = Kitchen("key A", "wait 3", "down BlenderMachine", "point 650 300", "up", "down BlenderMachine", "point 650 650", "up", "wait 1.2");
		Assert.Equal(30f, p.Find("BlenderAnchor").transform.localEulerAngles.z, 1);
		Assert.Equal(new Vector3(-21.06f, -3.83f, 4.77f), Pos(p, "Bowl"));
		// A further upward drag shows the button hint and turns off the machine's collider.
		p.Then("down BlenderMachine", "point 650 300", "up");
		Assert.True(p.Find("HintBlenderButton").activeSelf);
		Assert.False(p.Get<BoxCollider>("BlenderMachine").enabled);

		// The hook turns for roughly five seconds and then stops along with the blender sound.
		p.Then("click BlenderButton", "wait 0.5");
		Assert.True(p.Get<TweenRotation>("Hook").enabled);
		p.Then("wait 5");
		Assert.False(p.Get<TweenRotation>("Hook").enabled);
		Assert.True(p.Printed("[sound] stop sauceBlender"));
		// Lowering and raising again returns the bowl to its earlier spot and then sends the dough
		// on to the pizza pan.
		p.Then("wait 1", "down BlenderMachine", "point 650 650", "up", "wait 2", "down BlenderMachine", "point 650 300", "up");
		Assert.Equal(new Vector3(-21.29f, -4.16f, 2.65f), Pos(p, "Bowl"));
		p.Then("wait 2");
		Assert.True(p.Printed("BowlDoughToPizzaPanE"));
		Assert.True(p.Find("PizzaPan").activeSelf);
	}

	/// <summary>
	/// Shared start for the roller test: the bowl is dropped on the pan and seven seconds let the
	/// pour finish.
	/// </summary>
	static Player DoughOnPan() =>
		Kitchen("send Manager BowlDoughToPizzaPanE", "wait 2", "down Bowl", "point PizzaPan", "up", "wait 7");

	[Fact]
	public void BowlIsRefusedBelowItsRestAndPoursTheDoughOntoThePan()
	{
		// Dragged to 740, 200 the bowl stays put, and released at 900, 500 away from the pan it is
		// still on its rest.
		var p = Kitchen("send Manager BowlDoughToPizzaPanE", "wait 2", "down Bowl", "point 740 200");
		Assert.Equal(new Vector3(14.31f, -4.16f, 11.91f), Pos(p, "Bowl"));
		p.Then("point 900 500", "up", "wait 0.6");
		Assert.Equal(new Vector3(14.31f, -4.16f, 11.91f), Pos(p, "Bowl"));

		// Dropped on the pan it logs collided, shows the dough on the pan and hides the bowl's
		// contents; the pan then moves to its rolling spot.
		p.Then("down Bowl", "point PizzaPan", "up", "wait 2.2");
		Assert.True(p.Printed("collided"));
		Assert.True(p.Find("PanDough").activeSelf);
		Assert.False(p.Find("BowlItems").activeSelf);
		p.Then("wait 2.2");
		Assert.Equal(new Vector3(12.63f, -4.02f, 12.49f), Pos(p, "PizzaPan"));
		Assert.True(p.Find("DoughRoller").activeSelf);
	}

	[Fact]
	public void RollerRollsBetweenItsLimitsUntilTheDoughIsWideThenTheSauceStarts()
	{
		var p = DoughOnPan();
		Assert.True(p.Find("HintRoller").activeSelf);
		// The roller follows the pointer in world z but is held between 12 and 13.
		p.Then("down DoughRoller", "point 610 700", "wait 0.5");
		Assert.Equal(13f, p.Find("DoughRoller").transform.position.z, 3);
		p.Then("point 610 100");
		Assert.Equal(12f, p.Find("DoughRoller").transform.position.z, 3);
		// Three seconds of rolling widen the dough past 399; after release the sauce step starts
		// and the camera moves to it.
		p.Then("wait 3", "up", "wait 3");
		Assert.True(p.Find("PanDough").transform.localScale.x > 399f);
		Assert.True(p.Printed("NowMakingSauce"));
		Assert.False(p.Find("DoughRoller").activeSelf);
		Assert.True(p.Find("PotForSauce").activeSelf);
		Assert.False(p.Find("FlourExtraIngredients").activeSelf);
		Assert.Equal(Pos(p, "SauceMaking"), Pos(p, "CameraAnchor"));
	}
}

/// <summary>
/// Covers the sauce, mixer, toppings, baking and finish with the same helpers as the class above.
/// </summary>
public class PizzaSauceToFinishTests
{
	static Player Kitchen(params string[] commands) => Play.Scene("PizzaMaking", "wait 3.2").Then(commands);

	static Vector3 Pos(Player p, string name) => p.Find(name).transform.localPosition;

	[Fact]
	public void PotOpensThenTakesVegetablesOneAtATimeThenTheExtrasThenCloses()
	{
		// A tomato dropped on the capped pot goes back to rest and the cap hint shows.
		var p = Kitchen("send Manager NowSauceMakingE", "wait 2.5", "down Tomato", "point PotForSauce", "up", "wait 0.6");
		Assert.True(p.Find("HintPotCap").activeSelf);
		Assert.Equal(new Vector3(0.9f, 0.3f, -0.315f), Pos(p, "Tomato"));

		// Dragging the cap off lets the tomato in; the onion is refused while the tomato is still
		// going in.
		p.Then("down PotForSauce", "point 500 500", "up", "wait 1", "down Tomato", "point PotForSauce", "up", "down Onion", "point PotForSauce", "up");
		Assert.False(p.Find("HintPotCap").activeSelf);
		Assert.Equal(new Vector3(2.1f, 0.3f, -0.315f), Pos(p, "Onion"));
		// With all three vegetables in, the extras move into place and the dough is swapped for
		// its changed form.
		p.Then("wait 4", "down Onion", "point PotForSauce", "up", "wait 4", "down Garlic", "point PotForSauce", "up", "wait 5");
		Assert.True(p.Find("TomatoInPot").activeSelf && p.Find("GarlicInPot").activeSelf);
		Assert.True(p.Printed("SauceVegiDoneNowSaltEtcE"));
		Assert.Equal(new Vector3(-11.95068f, -3.3f, 9.970215f), Pos(p, "SauceExtras"));
		Assert.True(p.Find("DoughModified").activeSelf);

		// Salt then herbs; after them the cap closes and the camera turns to the stove.
		p.Then("down SauceSalt", "point PotForSauce", "up", "wait 5", "down Herbs", "point PotForSauce", "up", "wait 8");
		Assert.Equal(new Vector3(0f, 0.035f, 0f), Pos(p, "PotCap"));
		Assert.Equal(Pos(p, "PosStove"), Pos(p, "CameraAnchor"));
		Assert.True(p.Find("HintStove").activeSelf);
	}

	[Fact]
	public void StoveCooksAndOnlyTheSecondPressAfterTheSteamSendsToTheMixer()
	{
		// The click on the stove lights the flame and starts its sound.
		var p = Kitchen("send Manager NowSauceMakingE", "wait 2", "send Manager SauceExtraIngredientsDoneE", "wait 4", "click Stove");
		Assert.True(p.Find("Flame").activeSelf);
		Assert.True(p.Printed("[sound] play stoveOn"));
		// A second click 3 s later moves the pot but does not end cooking.
		p.Then("wait 3", "click Stove");
		Assert.Equal(new Vector3(-5.8f, -3.3f, 11.5f), Pos(p, "PotForSauce"));
		Assert.False(p.Printed("[sound] stop stoveOn"));
		p.Then("wait 5");
		// Only a click once the steam shows ends cooking: the sound stops, the mixer appears and
		// the pot moves beside it.
		Assert.True(p.Find("PotSteam").activeSelf);
		p.Then("click Stove", "wait 4");
		Assert.True(p.Printed("[sound] stop stoveOn"));
		Assert.True(p.Find("MixerParent").activeSelf);
		Assert.Equal(Pos(p, "PosMixerPot"), Pos(p, "CameraAnchor"));
		Assert.Equal(new Vector3(-12.29f, -3.37f, 12.47f), Pos(p, "PotForSauce"));
		Assert.True(p.Find("HintPotCapAgain").activeSelf);
	}

	/// <summary>
	/// Sends three events in a row to reach the mixer with the dough already on the pan.
	/// </summary>
	static Player MixerReady() => Kitchen("send Manager BowlDoughToPizzaPanE", "wait 2", "send Manager NowSauceMakingE",
		"send Manager SauceCookedNowBlendInMixerE", "wait 3");

	[Fact]
	public void MixerTakesThePotBlendsAndPoursTheSauceOnTheDough()
	{
		// The pot is set down first; with the mixer cap dragged off, the pot pours into the mixer
		// tipped to 70 degrees and hides when done.
		var p = MixerReady().Then("down PotForSauce", "point 400 500", "up", "wait 1.5");
		Assert.True(p.Find("HintMixerCap").activeSelf);
		p.Then("down MixerCap", "point 400 600", "up", "wait 0.3", "down PotForSauce", "point MixerParent", "up", "wait 1");
		Assert.Equal(70f, p.Find("PotForSauce").transform.localEulerAngles.z, 1);
		Assert.True(p.Get<Animator>("PotAndMixerAnimation").enabled);
		p.Then("wait 6");
		Assert.False(p.Find("PotForSauce").activeSelf);
		Assert.True(p.Find("HintMixerBtn").activeSelf);

		// Two clicks 2 s apart start the blade; a third after 3.5 s ends blending, and the mixer
		// moves to its pouring spot.
		p.Then("click MixerBtn", "wait 2", "click MixerBtn");
		Assert.True(p.Get<TweenRotation>("MixerBlade").enabled);
		p.Then("wait 3.5", "click MixerBtn", "wait 5");
		Assert.True(p.Printed("MixerBlended"));
		Assert.Equal(new Vector3(9.05f, -3.33f, -11.93f), Pos(p, "MixerParent"));
		// Pouring onto the pan adds the sauce layer and brings out the topping sidebar and its
		// done button.
		p.Then("down MixerParent", "point PizzaPan", "up", "wait 10");
		Assert.True(p.Find("DoughSauce").activeSelf);
		Assert.True(p.Printed("SauceTranferedE"));
		Assert.True(p.Find("ToppingSidebar").activeSelf && p.Find("ToppingDoneButton").activeSelf);
	}

	/// <summary>
	/// Passed straight to Play.Scene, so the first entry is the opening wait that the Kitchen
	/// helper otherwise adds.
	/// </summary>
	static readonly string[] ToToppings = { "wait 3.2", "send Manager BowlDoughToPizzaPanE", "wait 2", "send Manager MixerDoneE", "wait 4.5",
		"send Manager SauceTransferedE", "wait 2.5" };

	static Player Toppings() => Play.Scene("PizzaMaking", ToToppings);

	[Fact]
	public void LockedToppingAndCheeseAskForAnAdAndStayLocked()
	{
		var p = Toppings().Then("ui Olive", "up", "ui Cheese", "up", "wait 1.2");
		Assert.Equal(2, p.Lines.Count(l => l == "[ad] SHOW_REWARDED_UNITY"));
		Assert.True(p.Find("OliveVideoIcon").activeSelf && p.Find("CheeseVideoIcon").activeSelf);
		Assert.Null(p.Find("OliveTopping(Clone)"));
		Assert.False(p.Find("CheeseMoveable").activeSelf);
	}

	[Fact]
	public void UnlockedToppingStaysOnThePizzaOnlyAndCheeseBurstsOverThePan()
	{
		// Starting without a script lets the unlock flags be set before the toppings sidebar reads
		// them.
		var p = new Player();
		p.Start("PizzaMaking");
		MyUtils.SetBool("Olive", true);
		MyUtils.SetBool("Cheese", true);
		p.Then(ToToppings);
		Assert.False(p.Find("OliveVideoIcon").activeSelf);
		p.Then("ui Olive", "point PizzaPan", "wait 0.2");
		var held = p.Find("OliveTopping(Clone)").transform;
		// While held the olive is on layer 2, Unity's Ignore Raycast layer, at y -4; after release
		// it is back on layer 0.
		Assert.Equal(2, held.gameObject.layer);
		Assert.Equal(-4f, held.position.y, 3);
		p.Then("up");
		Assert.True(p.Printed("[sound] doneEffect"));
		Assert.Equal(0, held.gameObject.layer);
		// A second olive released off the pizza is removed, leaving only the placed one.
		p.Then("ui Olive", "point 100 650");
		Assert.Equal(2, Host.Objects.Count(o => o.name == "OliveTopping(Clone)"));
		int done = p.Lines.Count(l => l == "[sound] doneEffect");
		p.Then("up", "wait 0.1");
		Assert.Single(Host.Objects, o => o.name == "OliveTopping(Clone)");
		// The placed olive takes no part in the other's release.
		Assert.Equal(done, p.Lines.Count(l => l == "[sound] doneEffect"));

		// Cheese released on the pan hides its sprite and bursts particles for about one second;
		// the P and O keys start and stop them.
		p.Then("ui Cheese", "point PizzaPan");
		Assert.True(p.Get<SpriteRenderer>("CheeseMoveable").enabled);
		p.Then("up");
		Assert.False(p.Find("CheeseMoveable").activeSelf);
		Assert.True(p.Get<ParticleSystem>("CheeseParticle").isPlaying);
		p.Then("wait 1.1");
		Assert.False(p.Get<ParticleSystem>("CheeseParticle").isPlaying);
		p.Then("key P");
		Assert.True(p.Get<ParticleSystem>("CheeseParticle").isPlaying);
		p.Then("key O");
		Assert.False(p.Get<ParticleSystem>("CheeseParticle").isPlaying);
	}

	[Fact]
	public void BakingRunsFromTheDoorAndButtonToThePulledOutPizzaAndThePopup()
	{
		// Done on the toppings moves the camera to the oven; an upward drag opens the door and
		// puts the pan in front.
		var p = Toppings().Then("ui ToppingDone", "wait 2.5");
		Assert.Equal(Pos(p, "PosOven"), Pos(p, "CameraAnchor"));
		Assert.True(p.Find("HintDoorDown").activeSelf);
		p.Then("down OvenDoor", "point 640 200", "up", "wait 2.2");
		Assert.Equal(85f, p.Find("OvenDoor").transform.localEulerAngles.x, 1);
		Assert.Equal(new Vector3(-4.35f, -9.9f, 7.83f), Pos(p, "PizzaPan"));

		// After the pan goes in, a plain press leaves the door open and a downward drag closes it,
		// so the button can start baking.
		p.Then("click PizzaPan", "wait 1.2", "down OvenDoor", "wait 0.3", "up", "wait 1.5");
		Assert.Equal(85f, p.Find("OvenDoor").transform.localEulerAngles.x, 1);
		p.Then("down OvenDoor", "point 640 500", "up", "wait 1.5", "click OvenButton", "wait 6");
		Assert.True(p.Get<Light>("OvenLight").enabled);
		Assert.True(p.Printed("[sound] play baking"));
		// Six seconds in, the mushroom and olive materials already show their baked textures.
		Assert.Equal("MashromBaked", p.Get<MANAGER_PizzaMaking>("Manager").matMashrom.mainTexture.name);
		Assert.Equal("OliveBaked", p.Get<MANAGER_PizzaMaking>("Manager").matOlive.mainTexture.name);
		// When baking ends the light is off, the grated cheese is scaled to nothing and the button
		// hint asks for another press.
		p.Then("wait 14");
		Assert.False(p.Get<Light>("OvenLight").enabled);
		Assert.Equal(Vector3.zero, p.Find("GratedCheese").transform.localScale);
		Assert.True(p.Find("HintOvenButton").activeSelf);

		// Reopening and clicking the pan takes the pizza out, closes the door and starts the
		// fireworks; the popup and its ad follow 7.5 s later.
		p.Then("click OvenButton", "down OvenDoor", "point 640 200", "up", "wait 2.5", "click PizzaPan", "wait 3");
		Assert.True(p.Printed("PizzaMade"));
		Assert.Equal(new Vector3(7.17f, -4.02f, -11.67f), Pos(p, "PizzaPan"));
		Assert.Equal(0f, p.Find("OvenDoor").transform.localEulerAngles.x, 1);
		Assert.True(p.Find("Firework").activeSelf);
		p.Then("wait 7.5");
		Assert.True(p.Find("DonePopup").activeSelf);
		Assert.True(p.Printed("[ad] SHOW_UNITY"));

		// The slider sets the baked overlay's alpha directly to the chosen value.
		p.Then("slide BakedOverlay 0.25");
		Assert.Equal(0.25f, p.Get<OvenDoor>("OvenDoor").matBaked.color.a);
	}

	[Fact]
	public void DoneGoesToTheMenuWhosePlayComesBackToTheKitchen()
	{
		// Done before the pizza is made is refused; once it is made, Done loads the menu and the
		// kitchen's manager is gone.
		var p = Kitchen("ui Done", "send Manager PizzaMadeE", "wait 8.5", "ui Done", "wait 0.1");
		Assert.True(p.Printed("control Done is not shown"));
		Assert.True(p.Printed("[scene] PizzaMainmenu"));
		Assert.Null(p.Find("Manager"));
		// Play from the menu returns to the kitchen, which starts over at the flour bag.
		p.Then("ui Play", "wait 12");
		Assert.Equal("[scene] PizzaMaking", p.Lines.Last(l => l.StartsWith("[scene]")));
		p.Then("wait 3.2");
		Assert.True(p.Find("FlourBag").activeSelf);
	}
}
