// The host part's own calls into the engine stand-in (not Unity's): the player (example/) and the tests
// register scene builders, load a scene, run frames, and set the pointer, button, keys and touches.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Where printed lines go (Debug.Log, [error], [url], [scene], [sound], [anim], [ad]).</summary>
		public static Action<string> Output { get => Engine.output; set => Engine.output = value; }

		public static void RegisterScene(string name, Action build) => Engine.scenes[name] = build;

		/// <summary>Loads the scene now, as at the program's start.</summary>
		public static void LoadScene(string name) => Engine.Load(name);

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
				Engine.Frame();
		}

		public static void RunSeconds(float seconds) => RunFrames((int)Math.Round(seconds * 60f));

		/// <summary>Every object of the scene, inactive ones included.</summary>
		public static IEnumerable<GameObject> Objects => Engine.objects.Where(o => !o.destroyed);

		public static void SetPointer(Vector2 position) => Input.mousePosition = position;

		/// <summary>Holds or releases the button; a press that is not on the world (a UI control) sends no mouse messages.</summary>
		public static void SetButton(bool held, bool onWorld = true)
		{
			if (held && !Input.held)
				Input.worldPress = onWorld;
			Input.held = held;
		}

		public static void PressKey(KeyCode key) => Input.keysDown.Add(key);

		public static void SetTouches(params Touch[] touches) => Input.touches = touches;

		/// <summary>A fresh start: time, input, scene, statics of the stand-in and PlayerPrefs.</summary>
		public static void Reset()
		{
			Engine.frame = 0;
			Engine.now = 0;
			Engine.pendingScene = null;
			Engine.pendingDestroy.Clear();
			Input.held = Input.wasHeld = false;
			Input.mousePosition = Vector3.zero;
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			PlayerPrefs.ints.Clear();
			AdsController.videoResult = "";
		}
	}
}
