/*
 * Drives the PanCake scene with typed commands and checks the results. The first test follows the
 * full sequence: the bowl is dragged onto the pan and pours, the camera moves to the pour view and
 * then the stove view, the stove lights on click, and the pancake appears. The second test checks
 * the bowl's dragging limits.
 */
using UnityEngine;
using Xunit;

public class PanCakeTests
{
	static readonly Vector3 Rest = new Vector3(8.24f, -0.335f, 9.029f);

	/// <summary>
	/// A distance under 0.001 counts as equal, so small float drift from movement passes; the
	/// failure message shows both vectors.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.001f, expected + " != " + actual);

	[Fact]
	public void BatterIsDraggedOntoThePanPouredAndThePanTakesTheCameraToTheStoveWhereThePancakeBakes()
	{
		// The stove does not light before the pan has control.
		var p = Play.Scene("PanCake", "wait 0.1", "click Stove", "send Bowl GetControl", "wait 2.6");
		var stove = p.Get<PanCake_StoveIgnitor>("Stove");
		Assert.False(p.Find("Flame").activeSelf);
		Assert.False(p.Printed("[sound] play stoveOn"));
		var rig = p.Find("CameraRig").transform;
		var bowl = p.Find("Bowl").transform;
		Near(new Vector3(8.32f, 5.88f, 7.76f), rig.position);
		Near(Rest, bowl.position);
		Assert.False(p.Find("Pan").activeSelf);

		p.Then("send Bowl CanTransferMixture", "wait 0.6", "down Bowl", "point Pan", "up", "wait 2.5");
		// After the drop on the pan, canTransferMixture is already false, which shows the pour has
		// started.
		Assert.False(p.Get<PanCake_Bowl>("Bowl").canTransferMixture);
		Near(new Vector3(8.398f, 0.177f, 9.178f), bowl.position);
		Near(p.Find("PourCamPos").transform.position, rig.position);

		p.Then("wait 8.2");
		// Other printed lines may fall between these three.
		p.InOrder("[sound] play mixtureTransfer", "[sound] stop mixtureTransfer", "[anim] Bowl Take 0010");
		Assert.Equal(Vector3.zero, p.Find("BowlBatter").transform.localScale);
		Assert.True(p.Find("PanBatter").activeSelf);
		Assert.False(p.Find("BatterDrop").activeSelf);
		Near(Rest, bowl.position);
		Assert.Equal(0f, bowl.eulerAngles.z, 3);
		Assert.True(p.Get<PanCakeFryingPan>("Pan").canControl);
		Assert.False(p.Find("OvenBtnHint").activeSelf);

		p.Then("wait 1.5");
		Near(p.Find("StoveCamPos").transform.position, rig.position);
		Assert.True(stove.canControl);
		Assert.True(p.Find("OvenBtnHint").activeSelf);

		p.Then("click Stove");
		Assert.True(p.Find("Flame").activeSelf);
		Assert.Equal("StoveButtonOn", stove.mat.mainTexture.name);
		Assert.True(p.Printed("[sound] play stoveOn"));
		Assert.False(stove.canControl);
		Assert.False(p.Find("OvenBtnHint").activeSelf);

		p.Then("wait 0.9");
		// The pancake must appear between 0.9 and 1.1 seconds after the stove click.
		Assert.False(p.Find("PanCake").activeSelf);
		p.Then("wait 0.2");
		Assert.True(p.Find("PanCake").activeSelf);
		Assert.False(p.Find("OvenBtnHint").activeSelf);
		p.Then("wait 5");
		Assert.True(p.Find("OvenBtnHint").activeSelf);
	}

	[Fact]
	public void BowlDragsOnlyWhenAllowedNeverBelowItsRestAndReturnsWhenReleasedAwayFromThePan()
	{
		// Before CanTransferMixture a drag does not move it.
		var p = Play.Scene("PanCake", "send Bowl GetControl", "wait 2.6", "down Bowl", "point 450 450", "up");
		var bowl = p.Find("Bowl").transform;
		Near(Rest, bowl.position);

		p.Then("send Bowl CanTransferMixture", "wait 0.6", "down Bowl", "point 500 200");
		// Pointing at 500 200 leaves the bowl at Rest, because it never goes below its resting
		// height.
		Near(Rest, bowl.position);
		p.Then("point 450 450");
		Assert.True(bowl.position.x < 8.1f && bowl.position.y > -0.335f);
		Assert.Equal(Rest.z, bowl.position.z, 3);

		p.Then("up", "wait 0.6");
		Near(Rest, bowl.position);
		p.Then("wait 4");
		// A release away from the pan keeps canTransferMixture set, plays no pour sound and gives
		// the pan no control.
		Assert.True(p.Get<PanCake_Bowl>("Bowl").canTransferMixture);
		Assert.False(p.Printed("[sound] play mixtureTransfer"));
		Assert.False(p.Get<PanCakeFryingPan>("Pan").canControl);
	}
}
