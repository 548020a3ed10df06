/*
 * Drives the CupCake scene with scripted pointer, key and UI commands and checks each stage of the
 * game in turn: the sugar pour, choosing cup designs, filling with the pastry bag, baking in the
 * oven, the topping sidebars and the finish. Every test starts a fresh scene and skips ahead by
 * sending a control message or pressing Z, so a stage can be checked without replaying the ones
 * before it. The waits decide how far the scene has run before each assertion, so their lengths
 * are part of what is checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CupCakeTests
{
	/// <summary>
	/// Looks an object up by name; if nothing is found, reading its transform throws, so a
	/// misspelled name fails the test at once.
	/// </summary>
	static Transform T(Player p, string name) => p.Find(name).transform;
	/// <summary>
	/// Uses activeInHierarchy, which is false when any parent is inactive, so a child of a hidden
	/// panel counts as off.
	/// </summary>
	static bool On(Player p, string name) => p.Find(name).activeInHierarchy;
	/// <summary>
	/// Counts exact matches among the printed lines, so repeats can be checked, e.g. the sidebar
	/// sound at 2 and later at 4.
	/// </summary>
	static int Count(Player p, string line) => p.Lines.Count(l => l == line);

	/// <summary>
	/// Vectors match when their distance is under 0.01 world units; the message prints both so a
	/// failing position can be read off.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", was " + actual);

	/// <summary>The camera stands at the marker and looks its way.</summary>
	static void At(Player p, string marker)
	{
		Transform camera = Camera.main.transform, m = T(p, marker);
		Near(m.position, camera.position);
		// Only the forward axes are compared: a dot product above 0.9999 allows under one degree
		// between them, and roll about the view axis is not checked.
		Assert.True(Vector3.Dot(camera.rotation * Vector3.forward, m.rotation * Vector3.forward) > 0.9999f, marker);
	}

	/// <summary>The objects are in front of the camera and on the screen.</summary>
	static void Seen(Player p, params string[] names)
	{
		foreach (var name in names)
		{
			var s = Camera.main.WorldToScreenPoint(T(p, name).position);
			// Only the object's pivot is projected; z above zero means it lies in front of the
			// camera, and the bounds assume a 1280 by 720 screen.
			Assert.True(s.z > 0f && s.x > 0f && s.x < 1280f && s.y > 0f && s.y < 720f, name + " off the screen: " + s);
		}
	}

	/// <summary>
	/// Four commands that press the sidebar button for a design, move the pointer onto a cup,
	/// release and wait; Drop(2, 1) puts design 2 on CupCake1.
	/// </summary>
	static string[] Drop(int design, int cup) => new[] { "ui Cup" + design, "point CupCake" + cup, "up", "wait 1" };

	[Fact]
	public void SugarBoxPoursAndTheCameraGoesToThePan()
	{
		// After 1.1 s the opening camera move has reached the sugar box.
		var p = Play.Scene("CupCake", "wait 1.1");
		At(p, "CamSugarBox");
		Seen(p, "SugarBox", "Bowl");
		var box = p.Get<CupCake_SugarPowder>("SugarBox");
		p.Then("down SugarBox", "wait 0.5");
		// 310 degrees about z is the box tipped to -50 degrees while it pours.
		Assert.Equal(310f, box.transform.localEulerAngles.z, 1);
		Assert.True(box._particle.isPlaying);
		Assert.True(p.Printed("[sound] play sugarDrop"));

		// Released early it stands up and pauses; pressed again it goes on counting.
		p.Then("up", "wait 0.5");
		int paused = box.count;
		Assert.InRange(paused, 1, 100);
		Assert.Equal(0f, box.transform.localEulerAngles.z, 1);
		p.Then("wait 0.5");
		Assert.Equal(paused, box.count);
		// A press released before its pour begins leaves one pour for the next press.
		p.Then("down SugarBox", "wait 0.1", "up", "down SugarBox", "wait 2.5", "up");
		// The count ends at exactly 101, and the sugar in the bowl at its full scale.
		Assert.Equal(101, box.count);
		Near(new Vector3(0.1505f, 0.101f, 0.1505f), T(p, "BowlSugar").localScale);

		// Four seconds later the box is hidden and put back, the camera is at the pan and the bowl
		// has moved to its butter position.
		p.Then("wait 4");
		Assert.False(box.gameObject.activeSelf);
		Near(new Vector3(8.77f, 1.83f, 8.97f), box.transform.localPosition);
		At(p, "CamFryingPan");
		Assert.True(On(p, "OvenBtnHint"));
		Assert.False(On(p, "WeightMachine"));
		Near(T(p, "PosBowlForButter").position, T(p, "Bowl").position);
		Assert.True(On(p, "Egg1") && On(p, "Egg2"));
		Seen(p, "Bowl", "Egg1", "Egg2", "PastryBag");
	}

	[Fact]
	public void CupsDroppedFromTheSidebarShowTheirDesignAndTheFourthStartsTheFilling()
	{
		// Sending GetControl to the pastry bag skips to cup selection; the tray and sidebar are
		// still hidden 1.9 s in and shown by 3.2 s.
		var p = Play.Scene("CupCake", "send PastryBag GetControl", "wait 1.9");
		Assert.True(p.Printed("[anim] PastryBag default"));
		Assert.False(On(p, "Tray"));
		p.Then("wait 1.3");
		Assert.True(On(p, "Tray") && On(p, "CupSidebar"));
		At(p, "CamCupSelection");
		Seen(p, "CupCake1", "CupCake4");

		p.Then(Drop(2, 1));
		// Each cup has three paper children, and only the one for the dropped design is active.
		Assert.Equal(new[] { false, true, false }, new[] { 1, 2, 3 }.Select(d => On(p, "CupCake1Paper" + d)));
		Assert.False(On(p, "CupMoveable2"));
		// A second design on the same cup replaces the first.
		p.Then(Drop(3, 1));
		Assert.Equal(new[] { false, false, true }, new[] { 1, 2, 3 }.Select(d => On(p, "CupCake1Paper" + d)));
		p.Then(Drop(1, 3));
		Assert.True(On(p, "CupCake3Paper1"));
		Assert.False(p.Printed("Now fill with mixture"));

		// A cup chosen again counts once: the filling waits for the fourth cup.
		p.Then(Drop(1, 4));
		Assert.False(p.Printed("Now fill with mixture"));
		p.Then(Drop(2, 2));
		Assert.True(p.Printed("Now fill with mixture"));
		// When the fourth distinct cup gets its paper, the sidebar slides out to x 300 and the
		// camera turns to the bag.
		Near(new Vector3(300f, 0f, 0f), T(p, "CupSidebar").localPosition);
		At(p, "CamPastryBagToCup");
		p.Then("wait 0.3");
		// The bag first travels at the height of the cup top above the first cup, then by 1.7 s
		// has come down onto it and may fill.
		Near(new Vector3(T(p, "CupPos1").position.x, T(p, "CupTop").position.y, 0f), T(p, "PastryBag").position);
		p.Then("wait 1.4");
		Near(T(p, "CupPos1").position, T(p, "PastryBag").position);
		Assert.True(p.Get<CupCake_PastryBag>("PastryBag").canFill);
		Seen(p, "PastryBag", "CupCake1");
	}

	[Fact]
	public void HoldingTheBagFillsEachCupThenTheTrayGoesToTheOven()
	{
		// The two messages skip cup selection, leaving the bag over the first cup and ready to
		// fill.
		var p = Play.Scene("CupCake", "send PastryBag GetControl", "wait 3.2", "send PastryBag GetControlByPastryBag", "wait 1.9");
		var bag = p.Get<CupCake_PastryBag>("PastryBag");
		var batter = T(p, "CupCake1Batter");
		// A short hold lowers the bag and grows the batter; on release the bag stays where it
		// stopped.
		p.Then("down PastryBag", "wait 0.3", "up");
		float y = bag.transform.localPosition.y;
		Assert.InRange(y, -0.2f, -0.02f);
		Assert.True(batter.localScale.x > 0.5f);
		p.Then("wait 0.5");
		Assert.Equal(y, bag.transform.localPosition.y);
		p.Then("down PastryBag", "wait 0.5", "up");
		// A further hold stops growing at 1.8, 1.5, 1.8, the full size every cup is checked
		// against.
		Near(new Vector3(1.8f, 1.5f, 1.8f), batter.localScale);
		p.Then("wait 2");
		// Two seconds after a full cup the bag moves on to the second position and its count
		// becomes 1.
		Near(T(p, "CupPos2").position, bag.transform.position);
		Assert.Equal(1, bag.count);
		Assert.True(p.Printed("[sound] doneEffect"));

		// Three more one-second holds, two seconds apart, fill cups 2 to 4 and set isDone.
		p.Then("down PastryBag", "wait 1", "up", "wait 2", "down PastryBag", "wait 1", "up", "wait 2", "down PastryBag", "wait 1", "up");
		Assert.True(bag.isDone);
		Assert.All(new[] { 2, 3, 4 }, i => Near(new Vector3(1.8f, 1.5f, 1.8f), T(p, "CupCake" + i + "Batter").localScale));
		// The tray then slides to the oven side and the door can be used, but the drag hint
		// appears only about 2.5 s later.
		p.Then("wait 3.4");
		var pan = p.Get<CupCake_BakingPan>("Tray");
		Near(pan.ovenSidePos, pan.transform.localPosition);
		At(p, "CamOven");
		Assert.True(p.Get<CupCake_OvenDoor>("OvenDoor").canOperate);
		Assert.False(On(p, "OvenDragDownHint"));
		p.Then("wait 2.5");
		Assert.True(On(p, "OvenDragDownHint"));
		Assert.False(bag.gameObject.activeSelf);
	}

	[Fact]
	public void TheOvenTakesTheTrayBakesAndGivesItBackForTheToppings()
	{
		// These commands bring the tray to the oven without filling the cups.
		var p = Play.Scene("CupCake", "send PastryBag GetControl", "wait 2.2", "send Tray GetControl", "wait 3.6");
		At(p, "CamOven");
		Seen(p, "OvenDoor", "OvenButton", "Tray");
		var door = p.Get<CupCake_OvenDoor>("OvenDoor");
		var pan = p.Get<CupCake_BakingPan>("Tray");
		var button = p.Get<CupCake_OvenButton>("OvenButton");

		// A drag of 10 px is refused; one of 100 px opens the door and the tray comes onto it.
		p.Then("down OvenDoor", "point 640 346", "up", "wait 0.2");
		Assert.Equal(0f, door.transform.localEulerAngles.x, 1);
		// The longer upward drag opens the door to 85 degrees and brings the tray to the front,
		// where its collider and up hint let it be clicked.
		p.Then("down OvenDoor", "point 640 250", "up", "wait 2.1");
		Assert.Equal(85f, door.transform.localEulerAngles.x, 1);
		Assert.False(On(p, "OvenDragDownHint"));
		Near(pan.ovenFrontPos, pan.transform.localPosition);
		Assert.True(pan._boxCollider.enabled && On(p, "TrayHintUp"));

		// Clicking the tray slides it inside and turns off its collider and hint.
		p.Then("click Tray", "wait 1.1");
		Near(pan.ovenInsidePos, pan.transform.localPosition);
		Assert.False(pan._boxCollider.enabled || On(p, "TrayHintUp"));
		// A press without a drag leaves the door open; a downward drag closes it and arms the oven
		// button.
		p.Then("down OvenDoor", "wait 0.3", "up", "wait 1.2");
		Assert.Equal(85f, door.transform.localEulerAngles.x, 1);
		p.Then("down OvenDoor", "point 640 500", "up", "wait 1.2");
		Assert.Equal(0f, door.transform.localEulerAngles.x, 1);
		Assert.True(button.canIgniteOn && On(p, "OvenDoorBtnHint"));

		// The button swaps its texture and lights the oven; about 1.9 s later the camera moves in,
		// the baking sound plays, the fan turns and every baked cake is shown.
		p.Then("click OvenButton", "wait 1.3");
		Assert.Equal("OvenButtonOn", button.mat.mainTexture.name);
		Assert.True(door.ovenLight.enabled);
		p.Then("wait 1.9");
		Near(new Vector3(1.88f, 3.7f, 10.3f), Camera.main.transform.localPosition);
		Assert.True(p.Printed("[sound] play baking") && door.tweenRotFan.enabled);
		Assert.All(door.cakeBakedOfBakingPan, cake => Assert.True(cake.activeInHierarchy));
		Seen(p, "Tray");
		// Twelve seconds later baking has ended: light and fan off, camera back at the oven
		// marker, button off and the door usable again.
		p.Then("wait 12");
		Assert.True(p.Printed("[sound] stop baking"));
		Assert.False(door.ovenLight.enabled || door.tweenRotFan.enabled);
		At(p, "CamOven");
		Assert.Equal("OvenButtonOff", button.mat.mainTexture.name);
		Assert.True(door.canOperate && On(p, "OvenDragDownHint"));

		// Reopening the door shows the down hint; clicking the tray takes it out and logs Cake
		// Baked.
		p.Then("down OvenDoor", "point 640 250", "up", "wait 1.1");
		Assert.True(On(p, "TrayHintDown"));
		p.Then("click Tray", "wait 2.6");
		Assert.True(p.Printed("Cake Baked"));
		p.Then("wait 1.6");
		Assert.Equal(0f, door.transform.localEulerAngles.x, 1);
		// By then the tray has lost its collider, Rigidbody and pan script, and it and the camera
		// sit at the topping positions with the cream sidebar and arrows shown.
		var tray = p.Find("Tray");
		Assert.Null(tray.GetComponent<BoxCollider>());
		Assert.Null(tray.GetComponent<Rigidbody>());
		Assert.Null(tray.GetComponent<CupCake_BakingPan>());
		Near(new Vector3(9.25f, 0.05f, 0.61f), Camera.main.transform.localPosition);
		Near(new Vector3(9.17f, -0.351f, 0.02f), tray.transform.localPosition);
		Assert.True(On(p, "CreamSidebar") && On(p, "PreviousButton") && On(p, "NextButton"));
		Assert.Equal(CupCake_Manager.CakeGameState.CreamTopping, p.Get<CupCake_Manager>("Manager")._cakeGameState);
		Seen(p, "CupCake1", "CupCake4");
	}

	[Fact]
	public void NextAndPreviousSwapTheSidebarsOnlyAfterBakingAndALockedToppingStaysLocked()
	{
		// Next before baking does nothing: no sidebar sound and no fruit sidebar.
		var p = Play.Scene("CupCake", "ui Next", "wait 1.1");
		Assert.False(p.Printed("[sound] sidebar") || On(p, "FruitSidebar"));
		// Z jumps straight to the baked cake.
		p.Then("key Z");
		Assert.True(p.Printed("Cake Baked"));
		// Sidebars run cream, fruit, decoration; a Next on the last one plays no sound, so three
		// presses count only two sounds, and the Done button is still off 0.9 s after the
		// decoration sidebar arrives.
		p.Then("wait 1.6", "ui Next", "wait 1.1");
		Assert.True(On(p, "FruitSidebar") && !On(p, "CreamSidebar"));
		Near(Vector3.zero, T(p, "FruitSidebar").localPosition);
		p.Then("ui Next", "wait 0.9");
		Assert.True(On(p, "DecorationSidebar") && !On(p, "DoneButton"));
		p.Then("wait 0.2", "ui Next", "wait 1.1");
		Assert.True(On(p, "DoneButton"));
		Assert.Equal(2, Count(p, "[sound] sidebar"));
		// Going back keeps the Done button, and a Previous on the cream sidebar also plays
		// nothing, so the count only rises to 4.
		p.Then("ui Previous", "wait 1.1", "ui Previous", "wait 1.1");
		Assert.True(On(p, "CreamSidebar") && !On(p, "FruitSidebar") && On(p, "DoneButton"));
		p.Then("ui Previous", "wait 1.1");
		Assert.Equal(4, Count(p, "[sound] sidebar"));

		// A locked cream asks for a rewarded ad and shows its video icon, but neither sets its
		// flag nor hands out the brush.
		p.Then("ui Cream1", "wait 1.1", "up");
		Assert.True(p.Printed("[ad] SHOW_REWARDED_UNITY"));
		Assert.False(MyUtils.GetBool("CupCakeCream1") || On(p, "CreamBrush"));
		Assert.True(On(p, "Cream1Video"));
	}

	[Fact]
	public void AnUnlockedToppingFollowsThePointerOntoACupcake()
	{
		var p = Play.Scene("CupCake");
		// The unlock flag is set after the scene starts but before the cream sidebar opens, so the
		// button reads it as unlocked.
		MyUtils.SetBool("CupCakeCream2", true);
		p.Then("send PastryBag GetControl", "wait 2.2", "key Z", "wait 1.6", "ui Cream2", "wait 0.6");
		Assert.False(On(p, "Cream2Video") || p.Get<Image>("Cream2").enabled);
		Assert.True(On(p, "Cream2Brush") && p.Printed("[sound] sidebarSelectItem"));
		p.Then("point CupCake3");
		// While held, the brush projects onto the pointer's screen position.
		Near(Input.mousePosition, (Vector2)Camera.main.WorldToScreenPoint(T(p, "CreamBrush").position));
		p.Then("up");
		// Released on cup 3, only its second cream is shown and the sidebar button is shown again.
		Assert.Equal(new[] { false, true, false }, new[] { 1, 2, 3 }.Select(k => p.Find("CupCake3Cream" + k).activeSelf));
		Assert.True(p.Printed("[sound] doneEffect") && p.Get<Image>("Cream2").enabled);
		Assert.False(On(p, "CreamBrush"));

		// Released over the table, the brush hides and nothing changes.
		p.Then("ui Cream2", "point 100 100", "up");
		Assert.False(On(p, "CreamBrush"));
		Assert.Equal(1, Count(p, "[sound] doneEffect"));
		Assert.Equal(1, p.Lines.Count(l => l.EndsWith("changeCupCalled")));
		Assert.DoesNotContain(p.Lines, l => l.StartsWith("[error]"));
	}

	[Fact]
	public void DoneCelebratesStoresTheFlagShowsTheAdAndPopupAndRestartAsksForTheSelection()
	{
		// Done on the cream sidebar does nothing; it works only after two Next presses reach the
		// decoration sidebar.
		var p = Play.Scene("CupCake", "key Z", "wait 1.6", "ui Done");
		Assert.False(p.Printed("[sound] goodJob"));
		p.Then("ui Next", "wait 1.1", "ui Next", "wait 1.1", "ui Done", "wait 0.5");
		Assert.True(p.Printed("[sound] goodJob"));
		// The decoration sidebar slides out and all three buttons hide.
		Assert.Equal(300f, T(p, "DecorationSidebar").localPosition.x, 1);
		Assert.False(On(p, "PreviousButton") || On(p, "NextButton") || On(p, "DoneButton"));
		p.Then("wait 0.6");
		Assert.True(p.Printed("[anim] Character walking") && On(p, "Firework"));
		p.Then("wait 2");
		// Two seconds on, the camera rig sits over the finished tray: the tray's position projects
		// within 100 px of the 640, 360 screen centre, the anchor's rotation tween runs and the
		// finish flag is stored.
		Near(new Vector3(9.25f, 2.53f, -0.08f), T(p, "CameraAnchor").localPosition);
		Near(Vector3.zero, T(p, "CameraParent").localPosition);
		Near(new Vector3(0f, -1.2f, 0.86f), Camera.main.transform.localPosition);
		Assert.True(p.Get<TweenRotation>("CameraAnchor").enabled && MyUtils.GetBool(MyConstants.PAN_CAKE));
		var tray = Camera.main.WorldToScreenPoint(new Vector3(9.17f, -0.351f, 0.02f));
		Assert.True(((Vector2)tray - new Vector2(640f, 360f)).magnitude < 100f, "tray at " + tray);
		Seen(p, "Character", "Firework");

		p.Then("wait 5");
		Assert.True(p.Printed("[anim] Character dancing"));
		// About five seconds later the character dances facing 173 degrees; the popup is still
		// hidden at that point.
		Assert.Equal(173f, T(p, "Character").localEulerAngles.y, 1);
		Assert.False(On(p, "DonePopup"));
		p.Then("wait 4", "ui Restart");
		// Restart asks for an ad first and then tries to load the selection scene; the logged line
		// after the ad is how that load is seen here.
		p.InOrder("[ad] SHOW_UNITY", "[error] Scene 'Cake_SelectionScreen' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
		Assert.True(On(p, "DonePopup"));
	}
}
