/*
 * Plays the Cake scene through Player command lines and checks what results. Each test starts the
 * scene with Play.Scene and a first script, gives more lines through Then, and asserts positions,
 * rotations, active flags, textures and printed lines such as the [sound] and [ad] ones. Time
 * passes only through wait commands and the frames each pointer move or press takes, so every
 * timing here counts those frames. CakeAndCameraRotate.canCakeRotate is a static field, so each
 * test that depends on it sets it itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CakeTests
{
	/// <summary>Sweeps the pointer across the pan, from the bowl to the stove knob and back: about half a turn each.</summary>
	static string[] Stir(int sweeps) => Enumerable.Range(0, sweeps).Select(i => i % 2 == 0 ? "point Bowl" : "point Stove").ToArray();

	static Vector3 ScreenOf(Player p, string name)
	{
		var t = p.Find(name).transform;
		return Camera.main.WorldToScreenPoint(t.TransformPoint(t.GetComponent<BoxCollider>().center));
	}

	static Player Unlocked(string key)
	{
		// The flag is set only after 0.1 s of frames have run, so only reads after that see it.
		var p = Play.Scene("Cake", "wait 0.1");
		MyUtils.SetBool(key, true);
		return p;
	}

	[Fact]
	public void ChocolateMeltsOnTheStoveAndPoursIntoTheBowl()
	{
		var p = Play.Scene("Cake", "wait 0.1", "click Stove");
		p.InOrder("Ignition", "[sound] play stoveOn");
		Assert.True(p.Find("StoveFlame").activeSelf);
		Assert.False(p.Find("OvenBtnHint").activeSelf);
		p.Then("wait 4");
		// This is the pan's resting place; the same position is expected again once the chocolate
		// is poured.
		Assert.Equal(new Vector3(1.254f, -0.273f, 9.055f), p.Find("FryingPan").transform.localPosition);
		Assert.Equal(Vector3.zero, p.Find("SpoonRefrence").transform.localPosition);
		var cube = p.Find("ChocolateCube").transform;
		Assert.Equal("WoodenSpoon", cube.parent.name);

		// The press lowers the spoon; the stirring is on 1 s later.
		var spoon = p.Get<Cake_WoodenSpoon>("WoodenSpoon");
		var mixer = p.Get<Cake_SpoonManualMixer>("WoodenSpoon");
		// Half a second after the click the mixer is still off; a further 0.6 s makes 1.1 s, past
		// the one-second delay, before the button goes down on the spoon.
		p.Then("click WoodenSpoon", "wait 0.5");
		Assert.Equal(new Vector3(0f, 0f, -0.0105f), spoon.transform.localPosition);
		Assert.False(mixer.enabled);
		// Marks where the stirring's lines begin, so the manualMixer check looks only at lines
		// printed after it.
		int before = p.Lines.Count;
		p.Then("wait 0.6", "down WoodenSpoon", "wait 0.5");
		Assert.True(mixer.enabled);
		// A press without stirring melts nothing.
		Assert.Equal(0, spoon.count);
		var items = p.Find("PanItems").transform;
		p.Then(Stir(4));
		// After four sweeps only bounds are checked; the exact 15 is checked once ten sweeps and
		// the release are done.
		Assert.InRange(spoon.count, 4, 14);
		Assert.True(cube.localScale.x < 0.04f);
		Assert.NotEqual(0f, items.eulerAngles.y, 1);
		Assert.Contains("[sound] play manualMixer", p.Lines.Skip(before));
		// With the pointer still for 0.2 s, the last printed line is the mixer sound's stop.
		p.Then("wait 0.2");
		Assert.Equal("[sound] stop manualMixer", p.Lines.Last());

		p.Then(Stir(6));
		p.Then("up", "wait 1.6");
		Assert.Equal(15, spoon.count);
		Assert.False(mixer.enabled);
		Assert.Equal(0f, cube.localScale.x, 4);
		Assert.True(p.Find("MeltedChocolate").activeSelf);
		Assert.False(p.Find("ChocolatePieces").activeSelf);
		Assert.Equal(new Vector3(0f, 0.07871f, 0f), spoon.transform.localPosition);
		Assert.False(p.Find("SpoonRefrence").activeSelf);
		Assert.True(p.Find("OvenBtnHint").activeSelf);

		// Now that the chocolate has melted, a press on the stove is taken: the flame goes off and
		// the pan tilts 70 degrees over the bowl before the pour.
		p.Then("click Stove", "wait 2");
		Assert.True(p.Printed("[sound] stop stoveOn"));
		Assert.False(p.Find("OvenBtnHint").activeSelf);
		Assert.False(p.Find("StoveFlame").activeSelf);
		var pan = p.Find("FryingPan").transform;
		Assert.Equal(new Vector3(1.15f, -0.07f, 9.5f), pan.localPosition);
		Assert.Equal(70f, pan.localEulerAngles.z, 2);
		p.Then("wait 4");
		p.InOrder("[sound] play liquidTransfer", "[sound] stop liquidTransfer");
		Assert.True(p.Find("BowlChocolate").activeSelf);
		Assert.False(p.Find("MeltedChocolate").activeSelf);
		Assert.Equal(new Vector3(1.254f, -0.273f, 9.055f), pan.localPosition);
		Assert.Equal(0f, pan.localEulerAngles.z, 2);
	}

	[Fact]
	public void StoveAndSpoonWaitForTheirStep()
	{
		// A second press before the chocolate has melted does not switch the stove off.
		var p = Play.Scene("Cake", "wait 0.1", "click Stove", "wait 4", "click Stove", "wait 3");
		Assert.DoesNotContain("[sound] stop stoveOn", p.Lines);
		Assert.Equal(new Vector3(1.254f, -0.273f, 9.055f), p.Find("FryingPan").transform.localPosition);
		// Moving the pointer before the stirring is on melts nothing.
		p.Then("click WoodenSpoon", "down WoodenSpoon", "point Bowl", "up");
		Assert.Equal(0, p.Get<Cake_WoodenSpoon>("WoodenSpoon").count);
		Assert.DoesNotContain("[sound] play manualMixer", p.Lines);
	}

	[Fact]
	public void OvenTakesThePanInBakesAndGivesItBack()
	{
		// The drag-down hint shows between 2.4 s and 2.6 s after the door gets control.
		var p = Play.Scene("Cake", "wait 0.1", "send OvenDoor GetControl", "wait 2.4");
		Assert.False(p.Find("OvenDragDownHint").activeSelf);
		p.Then("wait 0.2");
		Assert.True(p.Find("OvenDragDownHint").activeSelf);
		var door = p.Find("OvenDoor").transform;
		var pan = p.Get<Cake_BakingPan>("BakingPan");
		// A drag from the door down to the Cake opens the door to 85 degrees.
		p.Then("down OvenDoor", "point Cake", "up", "wait 2.1");
		Assert.Equal(85f, door.localEulerAngles.x, 2);
		Assert.True(p.Printed("[sound] ovenDoor"));
		Assert.False(p.Find("OvenDragDownHint").activeSelf);
		Assert.Equal(pan.ovenFrontPos, pan.transform.localPosition);
		Assert.True(p.Find("PanInHint").activeSelf);

		p.Then("click BakingPan", "wait 1.1");
		Assert.Equal(pan.ovenInsidePos, pan.transform.localPosition);
		Assert.False(pan._boxCollider.enabled);
		// Only an upward drag closes the door: a still press does not.
		p.Then("down OvenDoor", "wait 0.3", "up", "wait 1.2");
		Assert.Equal(85f, door.localEulerAngles.x, 2);
		// Dragging from the door up to the OvenButton closes it.
		p.Then("down OvenDoor", "point OvenButton", "up", "wait 1.2");
		Assert.Equal(0f, door.localEulerAngles.x, 2);

		var rig = p.Find("CameraRig").transform;
		var light = p.Get<Light>("OvenLight");
		// The bake follows a timeline: by 2.3 s the rig has moved and the light is on, by 3.4 s
		// the baking sound and fan have started, by 10.9 s the light is out and the fan off, and
		// by 15.5 s the rig is back.
		p.Then("click OvenButton", "wait 2.3");
		Assert.Equal("OvenButtonOn", p.Get<Cake_OvenButton>("OvenButton").mat.mainTexture.name);
		Assert.Equal(new Vector3(1.88f, 3.7f, 10.3f), rig.localPosition);
		Assert.True(light.enabled);
		p.Then("wait 1.1");
		Assert.True(p.Printed("[sound] play baking"));
		Assert.True(p.Get<TweenRotation>("OvenFan").enabled);
		Assert.True(p.Find("BakedCake").activeSelf);
		p.Then("wait 7.5");
		Assert.False(light.enabled);
		Assert.True(light.intensity < 0.01f);
		Assert.True(p.Printed("[sound] stop baking"));
		Assert.False(p.Get<TweenRotation>("OvenFan").enabled);
		p.Then("wait 4.6");
		Assert.Equal(new Vector3(1.88f, 2.35f, 7.9f), rig.localPosition);
		Assert.Equal("OvenButtonOff", p.Get<Cake_OvenButton>("OvenButton").mat.mainTexture.name);

		p.Then("down OvenDoor", "point Cake", "up", "wait 1.2");
		Assert.Equal(85f, door.localEulerAngles.x, 2);
		Assert.True(p.Find("PanOutHint").activeSelf);
		p.Then("click BakingPan", "wait 2.1");
		Assert.Equal(new Vector3(-0.45f, 0.03f, 0.55f), pan.transform.localPosition);
		Assert.False(p.Find("PanOutHint").activeSelf);
		p.Then("wait 1");
		Assert.Equal(0f, door.localEulerAngles.x, 2);
	}

	[Fact]
	public void OvenRefusesEarlyPressesAndShortDrags()
	{
		// Before the door gets control, the button, the pan and a door drag all change nothing.
		var p = Play.Scene("Cake", "wait 0.1", "click OvenButton", "click BakingPan", "down OvenDoor", "point Cake", "up", "wait 2");
		var door = p.Find("OvenDoor").transform;
		Assert.Equal(0f, door.localEulerAngles.x, 2);
		Assert.Equal(new Vector3(1.88f, 2.35f, 7.9f), p.Find("CameraRig").transform.localPosition);
		// A null texture shows the button was never switched.
		Assert.Null(p.Get<Cake_OvenButton>("OvenButton").mat.mainTexture);
		var at = ScreenOf(p, "OvenDoor");
		// The point is ten pixels from the door's screen centre, which is too short a drag to open
		// it.
		p.Then("send OvenDoor GetControl", "down OvenDoor", $"point {at.x} {at.y - 10}", "up", "wait 1.5");
		Assert.Equal(0f, door.localEulerAngles.x, 2);
		Assert.DoesNotContain("[sound] ovenDoor", p.Lines);
	}

	[Fact]
	public void LockedItemsRequestAnAdAndStayLocked()
	{
		// The locked cream is pressed, dragged onto the cake and released, and a rewarded ad is
		// requested instead.
		var p = Play.Scene("Cake", "wait 0.1", "ui Cream 1", "point Cake", "up", "wait 1.1");
		Assert.True(p.Printed("[ad] SHOW_REWARDED_UNITY"));
		Assert.False(p.Find("CreamBrush").activeSelf);
		Assert.False(MyUtils.GetBool("CakeCream"));
		Assert.True(p.Find("CreamVideo").activeSelf);
		Assert.DoesNotContain(p.Find("Cake").transform.Children(), c => c.name.StartsWith("CreamMask"));
		Assert.DoesNotContain("[sound] toolEnd", p.Lines);

		// Upper and decoration items change nothing; a side item's release over the cake still sets its texture.
		p.Then("ui Upper 2", "point Cake", "up", "ui Decoration 1", "point Cake", "up", "ui Side 2", "point Cake", "up", "wait 1.1");
		// One ad request each for cream, upper, decoration and side makes four.
		Assert.Equal(4, p.Lines.Count(l => l == "[ad] SHOW_REWARDED_UNITY"));
		Assert.Null(p.Get<Cake_TopTextureChange>("LeftRightButtons").mat.mainTexture);
		Assert.False(p.Find("UpperTopping").activeSelf);
		Assert.False(p.Find("CakeDecoration1").activeSelf);
		Assert.Equal("SideTex0", p.Get<Cake_SideToppingTextureChange>("Cake").mat.mainTexture.name);
		Assert.False(MyUtils.GetBool("CakeSideTopping"));
	}

	[Fact]
	public void UnlockedCreamFollowsThePointerAndPaintsTheCake()
	{
		var p = Unlocked("CakeCream");
		// The field is static, so it is set here rather than left at whatever an earlier test
		// left.
		CakeAndCameraRotate.canCakeRotate = true;
		var cake = p.Find("Cake").transform;
		var turn = cake.localEulerAngles.y;
		p.Then("ui Cream 1", "wait 0.6");
		Assert.True(p.Printed("[sound] sidebarSelectItem"));
		Assert.True(p.Find("CreamBrush1").activeSelf);
		Assert.False(p.Find("CakeRotate").activeSelf);
		Assert.False(p.Get<Image>("Cream").enabled);
		p.Then("point Cake");
		var brush = p.Find("CreamBrush").transform;
		// The brush sits under the pointer to within a hundredth of a pixel.
		Assert.True(((Vector2)Input.mousePosition - (Vector2)Camera.main.WorldToScreenPoint(brush.position)).magnitude < 0.01f);
		var creams = cake.Children().Where(c => c.name == "CreamMask1(Clone)").ToList();
		Assert.NotEmpty(creams);
		Assert.All(creams, c => Assert.True(c.gameObject.activeSelf));
		// The cake did not turn while the cream was dragged across it.
		Assert.Equal(turn, cake.localEulerAngles.y, 2);
		// The last one is where the pointer is, on the cake's box.
		Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var hit);
		Assert.Equal(hit.point, creams.Last().position);

		p.Then("up");
		Assert.True(p.Printed("[sound] toolEnd"));
		Assert.False(p.Find("CreamBrush").activeSelf);
		Assert.False(p.Find("CreamBrush1").activeSelf);
		Assert.True(p.Find("CakeRotate").activeSelf);
		Assert.False(p.Get<MaskCursor>("MainCamera").canMask);
		int count = cake.childCount;
		// After the release, a drag off the cake adds no child, because masking is off.
		p.Then("down", "point 900 100", "up");
		Assert.Equal(count, cake.childCount);
	}

	[Fact]
	public void SideAndUpperToppingsChangeTheCakeOnlyWhenReleasedOverIt()
	{
		var p = Unlocked("CakeSideTopping");
		MyUtils.SetBool("CakeUpperTopping", true);
		var side = p.Get<Cake_SideToppingTextureChange>("Cake");
		var top = p.Get<Cake_TopTextureChange>("LeftRightButtons");
		p.Then("ui Side 2", "point Cake", "up");
		Assert.Equal("SideTex2", side.mat.mainTexture.name);
		Assert.True(p.Find("SideTopping").activeSelf);
		Assert.True(p.Printed("[sound] doneEffect"));
		p.Then("ui Upper 3", "point Cake", "up");
		Assert.Equal("TopTex3", top.mat.mainTexture.name);
		Assert.True(p.Find("UpperTopping").activeSelf);
		Assert.True(p.Printed("upper texture change"));

		int done = p.Lines.Count(l => l == "[sound] doneEffect");
		// The point (100, 650) is off the cake, so these releases change neither texture and play
		// no doneEffect.
		p.Then("ui Side 1", "point 100 650", "up", "ui Upper 5", "point 100 650", "up");
		Assert.Equal("SideTex2", side.mat.mainTexture.name);
		Assert.Equal("TopTex3", top.mat.mainTexture.name);
		Assert.Equal(done, p.Lines.Count(l => l == "[sound] doneEffect"));
		// Key U then applies side item 1, the last side item chosen, and plays doneEffect once.
		p.Then("key U");
		Assert.Equal("SideTex1", side.mat.mainTexture.name);
		Assert.Equal(done + 1, p.Lines.Count(l => l == "[sound] doneEffect"));
	}

	[Fact]
	public void UpperItemEightTakesThePhoto()
	{
		var p = Unlocked("CakeUpperTopping");
		CakeAndCameraRotate.canCakeRotate = true;
		// The buttons of the hidden camera UI cannot be pressed yet.
		p.Then("ui Capture", "ui Flip", "ui Upper 8", "point Cake", "up", "wait 0.6");
		Assert.DoesNotContain("[sound] cameraCapture", p.Lines);
		var photo = p.Get<CameraTest>("CameraPlane");
		var stand = p.Get<TweenRotation>("CakeStand");
		var anchor = p.Find("CameraAnchor").transform;
		var eye = p.Find("MainCamera").transform;
		// Taking the photo turns cake rotation off and starts the front camera.
		Assert.False(CakeAndCameraRotate.canCakeRotate);
		Assert.True(photo.mCamera.isPlaying);
		Assert.Equal("Front Camera", photo.mCamera.deviceName);
		Assert.False(stand.enabled);
		Assert.Equal(new Vector3(0f, 180f, 0f), stand.transform.localEulerAngles);
		Assert.Equal(90f, anchor.localEulerAngles.x, 1);
		Assert.Equal(new Vector3(10f, 0f, 1.48f), eye.localPosition);
		Assert.True(p.Find("CameraUI").activeSelf);
		Assert.False(p.Find("NormalUI").activeSelf);
		Assert.False(p.Find("LeftRightButtons").activeSelf);
		// The photo looks down on the cake.
		var cake = Camera.main.WorldToScreenPoint(p.Find("Cake").transform.position);
		Assert.InRange(cake.x, 400f, 880f);
		Assert.InRange(cake.y, 100f, 620f);
		Assert.True(eye.position.y - p.Find("Cake").transform.position.y > 1.4f);

		p.Then("ui Flip");
		Assert.Equal("Back Camera", photo.mCamera.deviceName);
		Assert.True(photo.mCamera.isPlaying);
		p.Then("ui Flip");
		Assert.Equal("Front Camera", photo.mCamera.deviceName);

		// Capture undoes the photo set-up: the camera stops, the stand turns again, the anchor is
		// back at 40 degrees and rotation is allowed again.
		p.Then("ui Capture");
		Assert.False(photo.mCamera.isPlaying);
		Assert.True(stand.enabled);
		Assert.Equal(new Vector3(40f, 0f, 0f), anchor.localEulerAngles);
		Assert.Equal(new Vector3(10.13f, 0.07f, 0.71f), eye.localPosition);
		Assert.True(p.Find("NormalUI").activeSelf);
		Assert.False(p.Find("CameraUI").activeSelf);
		Assert.True(p.Find("LeftRightButtons").activeSelf);
		Assert.True(CakeAndCameraRotate.canCakeRotate);
		Assert.True(p.Printed("[sound] cameraCapture"));

		// Key A opens the camera view again, and key S leaves it just as Capture does.
		p.Then("key A");
		Assert.True(photo.mCamera.isPlaying);
		Assert.Equal(90f, anchor.localEulerAngles.x, 1);
		Assert.True(p.Find("CameraUI").activeSelf);
		p.Then("key S");
		Assert.False(photo.mCamera.isPlaying);
		Assert.Equal(new Vector3(40f, 0f, 0f), anchor.localEulerAngles);

		// The top texture changer is shown again with the buttons: a top texture and a second photo follow.
		p.Then("ui Upper 3", "point Cake", "up");
		Assert.Equal("TopTex3", p.Get<Cake_TopTextureChange>("LeftRightButtons").mat.mainTexture.name);
		p.Then("ui Upper 8", "point Cake", "up", "wait 0.6");
		Assert.True(photo.mCamera.isPlaying);
		// No [error] line may appear anywhere in the run, the second photo included.
		Assert.DoesNotContain(p.Lines, l => l.StartsWith("[error]"));
	}

	[Fact]
	public void DecorationShowsOnTheCake()
	{
		var p = Unlocked("CakeDecoration");
		p.Then("ui Decoration 2", "wait 0.6");
		Assert.True(p.Find("DecorationBrush2").activeSelf);
		// Released off the cake, the decoration stays hidden.
		p.Then("point 100 650", "up");
		Assert.False(p.Find("CakeDecoration2").activeSelf);
		p.Then("ui Decoration 2", "point Cake", "up");
		Assert.True(p.Find("CakeDecoration2").activeSelf);
		Assert.Equal("Cake", p.Find("CakeDecoration2").transform.parent.name);
		Assert.False(p.Find("CakeDecoration1").activeSelf);
		Assert.False(p.Find("DecorationBrush").activeSelf);
	}

	[Fact]
	public void DragsTurnTheCakeAndPinchZoomsWithinLimits()
	{
		var p = Play.Scene("Cake", "wait 0.1");
		var cake = p.Find("Cake").transform;
		CakeAndCameraRotate.canCakeRotate = true;
		// A 200-pixel drag from x 1100 to x 900 leaves the cake at 100 degrees about y.
		p.Then("point 1100 100", "down", "point 900 100", "up");
		Assert.Equal(100f, cake.localEulerAngles.y, 1);

		var cam = Camera.main;
		// Pinches add up: 40 brings the field of view to 40, a further 100 stops at 20, and -150
		// stops at 80, the two ends of its range.
		p.Then("pinch 40");
		Assert.Equal(40f, cam.fieldOfView, 2);
		p.Then("pinch 100");
		Assert.Equal(20f, cam.fieldOfView, 2);
		p.Then("pinch -150");
		Assert.Equal(80f, cam.fieldOfView, 2);
		// In orthographic mode a pinch changes orthographicSize, which stops at 0.1, and leaves
		// the field of view at 80.
		cam.orthographic = true;
		p.Then("pinch -4");
		Assert.Equal(7f, cam.orthographicSize, 2);
		p.Then("pinch 100");
		Assert.Equal(0.1f, cam.orthographicSize, 3);
		Assert.Equal(80f, cam.fieldOfView, 2);
	}
}

static class TransformExtensions
{
	/// <summary>
	/// childCount is read when the method is called, but GetChild only as the sequence is walked,
	/// so the children must not change in between.
	/// </summary>
	public static System.Collections.Generic.IEnumerable<Transform> Children(this Transform t) =>
		Enumerable.Range(0, t.childCount).Select(t.GetChild);
}
