// The cake kitchen, in metres, seen along +z: the stove where the chocolate melts in the frying pan and is
// poured into the bowl, the oven with its door, button and baking pan, and the cake on its stand with the
// sidebars (cream, side and upper toppings, decorations), the photo plane and the camera rig.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class CakeScene
{
	public static void Build()
	{
		Services();
		var hints = Hints();
		var hintGO = hints.gameObject;
		hints.ovenBtnHint.SetActive(true);

		// The oven door moves the rig (1.88, 2.35, 7.9) toward the oven at (1.88, 3.7, 10.3) while baking. CameraTest
		// pitches the anchor and places the camera in it: 40 degrees and (10.13, 0.07, 0.71) look down on the cake at a
		// slant, 90 and (10, 0, 1.48) from above for the photo. The cake's centre is on the anchor's x axis, and the rig
		// is turned over (180 about x) so that the pitch swings the camera up, not down.
		var rig = Obj("CameraRig", null, new Vector3(1.88f, 2.35f, 7.9f));
		var anchor = Obj("CameraAnchor", rig.transform).transform;
		var cam = MainCamera(anchor);
		var eye = cam.transform;
		rig.transform.localEulerAngles = new Vector3(180f, 0f, 0f);
		anchor.localEulerAngles = new Vector3(40f, 0f, 0f);
		anchor.position = new Vector3(-8.35f, -0.25f, 8.3f);
		eye.localPosition = new Vector3(10.13f, 0.07f, 0.71f);
		eye.LookAt(new Vector3(1.85f, -0.3f, 8.6f));
		cam.gameObject.Add<CameraZoomTouch>().myCamera = cam;

		// Stove: the pan comes to (1.254, -0.273, 9.055); the spoon (its collider stirs) holds the visible spoon.
		var stove = Box("Stove", null, new Vector3(1.45f, -0.28f, 8.85f), new Vector3(0.06f, 0.04f, 0.04f)).Add<Cake_StoveIgnitor>();
		stove.mat = Mat("StoveKnob");
		stove.texButtonOff = Tex("StoveOff");
		stove.texButtonOn = Tex("StoveOn");
		stove.fireFlameGO = Obj("StoveFlame", null, new Vector3(1.254f, -0.29f, 9.055f), false);
		stove.hintGO = hintGO;
		var fryingPan = Obj("FryingPan", null, new Vector3(0.9f, -0.273f, 9.055f), false);
		var items = Obj("PanItems", fryingPan.transform, new Vector3(0f, 0.03f, 0f));
		var spoon = Box("WoodenSpoon", items.transform, Vector3.zero, new Vector3(0.03f, 0.03f, 0.2f)).Add<Cake_WoodenSpoon>();
		var mixer = spoon.gameObject.Add<Cake_SpoonManualMixer>();
		mixer.enabled = false;
		mixer.bowlItemAnchor = items;
		mixer.cakeWoodenSpoon = spoon;
		var spoonRef = Obj("SpoonRefrence", spoon.transform, new Vector3(0f, 0.2f, 0f), false);
		var cube = Obj("ChocolateCube", spoonRef.transform, new Vector3(0f, 0f, 0.06f));
		cube.transform.localScale = Vector3.one * 0.04f;
		var melted = Obj("MeltedChocolate", fryingPan.transform, default, false);
		spoon.spoonRefrence = stove.spoonRefrence = spoonRef;
		spoon.chocolateCube = stove.chocolateCube = cube;
		spoon.fullChocolateGO = melted;
		spoon.meltedChocolate = new[] { Obj("ChocolatePieces", fryingPan.transform) };
		spoon._cakeStoveIgnitor = stove;
		spoon.cakeSpoonManualMixture = mixer;
		spoon.hintGO = hintGO;
		stove.fryingPanGO = fryingPan;
		stove.woodenSpoon = spoon.gameObject;
		var pan = stove._cakeFryingPan = fryingPan.Add<Cake_FryingPan>();
		pan.pourPos = new Vector3(1.15f, -0.07f, 9.5f);
		pan.chocolateInPan = melted;
		pan.chocolateInBowl = Obj("BowlChocolate", Obj("Bowl", null, new Vector3(0.95f, -0.25f, 9.5f)).transform, default, false);

		// Oven, turned to face the camera: its door turns 85 degrees about x toward it; the pan waits on the counter.
		var oven = Obj("Oven", null, new Vector3(2.3f, -0.3f, 11.8f)).transform;
		var door = Obj("OvenDoor", oven, new Vector3(0f, 0.02f, 0.25f));
		var doorBox = door.Add<BoxCollider>();
		doorBox.center = new Vector3(0f, 0.2f, 0f);
		doorBox.size = new Vector3(0.5f, 0.4f, 0.03f);
		var ovenDoor = door.Add<Cake_OvenDoor>();
		ovenDoor.dragUp = false;
		ovenDoor.cameraGO = rig;
		ovenDoor.hintGO = hintGO;
		ovenDoor.tweenRotFan = Obj("OvenFan", oven, new Vector3(0f, 0.2f, -0.2f)).Add<TweenRotation>();
		ovenDoor.tweenRotFan.to = new Vector3(0f, 0f, 360f);
		ovenDoor.tweenRotFan.enabled = false;
		ovenDoor.ovenLight = Obj("OvenLight", oven, new Vector3(0f, 0.35f, 0f)).Add<Light>();
		ovenDoor.ovenLight.intensity = 4f;
		ovenDoor.ovenLight.enabled = false;
		var bakingPan = Box("BakingPan", oven, new Vector3(-0.45f, 0.03f, 0.55f), new Vector3(0.3f, 0.05f, 0.25f)).Add<Cake_BakingPan>();
		bakingPan._boxCollider = bakingPan.GetComponent<BoxCollider>();
		bakingPan._boxCollider.enabled = false;
		bakingPan.ovenFrontPos = new Vector3(0f, 0.1f, 0.5f);
		bakingPan.ovenInsidePos = new Vector3(0f, 0.1f, 0f);
		bakingPan.hintUp = Obj("PanInHint", oven, new Vector3(0f, 0.3f, 0.5f), false);
		bakingPan.hintDown = Obj("PanOutHint", oven, new Vector3(0f, 0.3f, 0.5f), false);
		bakingPan._cakeOvenDoor = ovenDoor;
		ovenDoor._cakeBakingPan = bakingPan;
		ovenDoor.cakeBakedOfBakingPan = Obj("BakedCake", bakingPan.transform, new Vector3(0f, 0.04f, 0f), false);
		var ovenButton = Box("OvenButton", oven, new Vector3(-0.2f, 0.38f, 0.26f), new Vector3(0.05f, 0.05f, 0.02f)).Add<Cake_OvenButton>();
		ovenButton.mat = Mat("OvenButton");
		ovenButton.texButtonOff = Tex("OvenButtonOff");
		ovenButton.texButtonOn = Tex("OvenButtonOn");
		ovenButton._cakeOvenDoor = ovenDoor;
		ovenButton.hintGO = hintGO;
		ovenDoor._cakeOvenButton = ovenButton;
		oven.localEulerAngles = new Vector3(0f, 180f, 0f);

		// The cake on its turning stand; toppings and decorations are its children, so they turn with it.
		var stand = Obj("CakeStand", null, new Vector3(1.9f, -0.3f, 8.3f)).Add<TweenRotation>();
		stand.from = new Vector3(0f, 180f, 0f);
		stand.to = new Vector3(0f, 540f, 0f);
		stand.duration = 30f;
		var cake = Box("Cake", stand.transform, new Vector3(0f, 0.05f, 0f), new Vector3(0.24f, 0.1f, 0.24f));
		var side = cake.Add<Cake_SideToppingTextureChange>();
		side.mat = Mat("CakeSide");
		side.tex = Textures("SideTex", 3);
		var decoration = cake.Add<Cake_Decoration>();
		decoration.decorations = Objects("CakeDecoration", 3, cake.transform);
		var rotate = Obj("CakeRotate").Add<CakeAndCameraRotate>();
		rotate.cake = cake;
		var rayCast = cam.gameObject.Add<RayCastToCake>();
		rayCast.camera = cam;
		var maskCursor = cam.gameObject.Add<MaskCursor>();
		maskCursor.masks = Objects("CreamMask", 3, null);

		// The photo: the camera plane (CameraTest) shows the webcam behind the cake; Cake_TopTextureChange's item 8 starts it.
		var normalUI = Obj("NormalUI");
		var cameraUI = Obj("CameraUI", null, default, false);
		var plane = Obj("CameraPlane", eye, new Vector3(0f, 0f, 2f), false);
		plane.transform.localRotation = Quaternion.identity;
		plane.Add<Renderer>().material = Mat("CameraPlane");
		var photo = plane.Add<CameraTest>();
		photo.plane = plane;
		photo._tweenRotCake = stand;
		photo.cameraAnchor = anchor;
		photo.cameraGO = eye;
		photo.normalUI = normalUI;
		photo.cameraUI = cameraUI;
		photo.leftRightButtons = Obj("LeftRightButtons");
		Controls.Button("Capture", cameraUI, photo.Capture);
		Controls.Button("Flip", cameraUI, photo.CameraFlip);
		// The photo hides the top texture changer's object; Capture shows it again with the left and right buttons.
		var top = photo.leftRightButtons.Add<Cake_TopTextureChange>();
		top.mat = Mat("CakeTop");
		top.tex = Textures("TopTex", 8);
		top.cameraPlane = plane;

		// The sidebars (EventTriggers: pointer-down with the item number, pointer-up), each with the brush that follows the pointer.
		var cream = Sidebar<Cake_SidebarMaskBrush>("Cream", normalUI, out var creamIcon);
		cream.keyToCheck = "CakeCream";
		cream.videoIcon = creamIcon;
		cream.moveableMaskBrush = Follower<Cake_MoveableMaskBrush>("CreamBrush", 3, eye, out cream._cakeMoveableMaskBrush);
		cream.cakeCameraRotate = rotate.gameObject;
		cream._maskCursor = maskCursor;
		Controls.Trigger(cream.name, cream.gameObject, cream.ObjectPointerDown, cream.ObjectPointerUp);
		var sideBar = Sidebar<Cake_SidebarSideTopping>("Side", normalUI, out var sideBarIcon);
		sideBar.keyToCheck = "CakeSideTopping";
		sideBar.videoIcon = sideBarIcon;
		sideBar.moveableMaskBrush = Follower<Cake_UpperTextureTopping>("SideBrush", 3, eye, out sideBar._cakeUpperTextureTopping);
		sideBar.cakeCameraRotate = rotate.gameObject;
		sideBar._cakeSideToppingTextureChange = side;
		sideBar._rayCastToCake = rayCast;
		sideBar.toppingGO = Obj("SideTopping", cake.transform, default, false);
		Controls.Trigger(sideBar.name, sideBar.gameObject, sideBar.ObjectPointerDown, sideBar.ObjectPointerUp);
		var upperBar = Sidebar<Cake_SidebarUpperTopping>("Upper", normalUI, out var upperBarIcon);
		upperBar.keyToCheck = "CakeUpperTopping";
		upperBar.videoIcon = upperBarIcon;
		upperBar.moveableMaskBrush = Follower<Cake_UpperTextureTopping>("UpperBrush", 9, eye, out upperBar._cakeUpperTextureTopping);
		upperBar.cakeCameraRotate = rotate.gameObject;
		upperBar._cakeTopTextureChange = top;
		upperBar._rayCastToCake = rayCast;
		upperBar.toppingGO = Obj("UpperTopping", cake.transform, default, false);
		Controls.Trigger(upperBar.name, upperBar.gameObject, upperBar.ObjectPointerDown, upperBar.ObjectPointerUp);
		var decorationBar = Sidebar<Cake_TopDecoration>("Decoration", normalUI, out var decorationBarIcon);
		decorationBar.keyToCheck = "CakeDecoration";
		decorationBar.videoIcon = decorationBarIcon;
		decorationBar.moveableMaskBrush = Follower<Cake_UpperTextureTopping>("DecorationBrush", 3, eye, out decorationBar._cakeUpperTextureTopping);
		decorationBar.cakeCameraRotate = rotate.gameObject;
		decorationBar._rayCastToCake = rayCast;
		decorationBar._cakeDecoration = decoration;
		Controls.Trigger(decorationBar.name, decorationBar.gameObject, decorationBar.ObjectPointerDown, decorationBar.ObjectPointerUp);
	}

	static Texture2D[] Textures(string name, int count)
	{
		var tex = new Texture2D[count];
		for (int i = 0; i < count; i++)
			tex[i] = Tex(name + i);
		return tex;
	}

	/// <summary>Hidden placeholders named name0, name1...</summary>
	static GameObject[] Objects(string name, int count, Transform parent)
	{
		var objects = new GameObject[count];
		for (int i = 0; i < count; i++)
			objects[i] = Obj(name + i, parent, default, false);
		return objects;
	}

	/// <summary>A sidebar under the normal UI: its image and its lock icon.</summary>
	static T Sidebar<T>(string name, GameObject normalUI, out GameObject videoIcon) where T : MonoBehaviour
	{
		var bar = Obj(name, normalUI.transform);
		bar.Add<Image>();
		videoIcon = Obj(name + "Video", bar.transform);
		return bar.Add<T>();
	}

	/// <summary>The hidden brush that follows the pointer 0.3 m before the camera, with its brush images.</summary>
	static GameObject Follower<T>(string name, int count, Transform eye, out T follower) where T : Cake_UpperTextureTopping
	{
		var go = Obj(name, eye, new Vector3(0f, 0f, 0.3f), false);
		go.transform.localRotation = Quaternion.identity;
		follower = go.Add<T>();
		follower.maskBrush = Objects(name, count, go.transform);
		return go;
	}
}
