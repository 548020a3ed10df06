// The pancake scene: PanCake_Bowl with the camera rig, its batter, the drop, its Animation and the pour
// marker; the pan tagged "PanCakeBowl" with PanCakeFryingPan, the batter poured in it and the pancake;
// the stove with PanCake_StoveIgnitor, its flame and the stove marker; the services and the hints.
// Everything sits at the root, so the scripts' local numbers are world positions.
using UnityEngine;
using static Build;

public static class PanCakeScene
{
	public static void Build()
	{
		// The rig looks at the bowl's place and the pan from the bowl's camera pose (8.32, 5.88, 7.76),
		// and starts further back along that view.
		var bowlPose = new Vector3(8.32f, 5.88f, 7.76f);
		var rig = Obj("CameraRig", null, bowlPose);
		MainCamera(rig.transform).fieldOfView = 15f;
		rig.transform.LookAt(new Vector3(8.4f, -0.38f, 9.1f));
		var forward = rig.transform.rotation * Vector3.forward;
		rig.transform.position = bowlPose - forward * 3f;
		Services();
		var hints = Hints().gameObject;

		// The bowl: its rest (returningPos) is the place GetControl puts it at; the collider is on
		// only from CanTransferMixture.
		var bowl = Box("Bowl", null, new Vector3(9.6f, -0.335f, 10.2f), new Vector3(0.2f, 0.2f, 0.2f)).Add<PanCake_Bowl>();
		bowl.cameraGO = rig;
		bowl.returningPos = new Vector3(8.24f, -0.335f, 9.029f);
		bowl._boxCollider = bowl.GetComponent<BoxCollider>();
		bowl._boxCollider.enabled = false;
		bowl._animations = bowl.gameObject.Add<Animation>();
		bowl.cakeMixtureForTransfer = Obj("BowlBatter", bowl.transform, new Vector3(0f, 0.03f, 0f));
		bowl.liquidDropping = Obj("BatterDrop", bowl.transform, new Vector3(-0.1f, -0.05f, 0f), false);
		bowl.liquidDropping.transform.localScale = Vector3.zero;
		var pour = new Vector3(8.398f, 0.177f, 9.178f);
		bowl.camPosForTransferToPastryBag = Marker("PourCamPos", pour - forward * 4f, pour);
		bowl.hintGO = hints;

		// The pan, to the right of and behind the bowl's rest, clear of it, below the pour; its trigger
		// stands above it, where the dragged bowl meets it.
		var pan = Box("Pan", null, new Vector3(8.55f, -0.42f, 9.25f), new Vector3(0.3f, 0.3f, 0.3f), true, false);
		pan.tag = "PanCakeBowl";
		pan.GetComponent<BoxCollider>().center = new Vector3(0f, 0.1f, 0f);
		var fryingPan = pan.Add<PanCakeFryingPan>();
		bowl.panCakePan = pan;
		bowl.cakeMixtureBakingPan = Obj("PanBatter", pan.transform, default, false);
		fryingPan.panCake = Obj("PanCake", pan.transform, default, false);
		fryingPan.cameraGO = rig;
		fryingPan.hintGO = hints;

		// The stove's knob in front of the pan, and the camera's stove pose looking at it and the pan.
		var stovePos = new Vector3(8.55f, -0.55f, 8.8f);
		var stove = Box("Stove", null, stovePos, new Vector3(0.1f, 0.1f, 0.1f)).Add<PanCake_StoveIgnitor>();
		stove.fireFlameGO = Obj("Flame", stove.transform, new Vector3(0f, 0.08f, 0.45f), false);
		stove.texButtonOn = Tex("StoveButtonOn");
		stove.mat = Mat("StoveButton");
		stove._panCakeFryingPan = fryingPan;
		stove.hintGO = hints;
		fryingPan._panCakeStoveIgnitor = stove;
		fryingPan.stovePos = Marker("StoveCamPos", stovePos + new Vector3(0f, 2.2f, -2.4f), stovePos + new Vector3(0f, 0.05f, 0.2f));
	}
}
