// Stand-in for Unity's Input, Time and Screen: the host part sets the pointer, button, keys and touches
// between frames; edges (button up, key down) last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { A, O, P, S, U, Z }

	public enum TouchPhase { Moved }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static bool held, wasHeld, buttonDown, buttonUp, worldPress;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		/// <summary>
		/// True only on the frame of the press here, like GetKeyDown, while Unity's GetKey stays
		/// true as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) => keysDown.Contains(key);

		internal static void BeginFrame()
		{
			buttonDown = held && !wasHeld;
			buttonUp = !held && wasHeld;
		}

		internal static void EndFrame()
		{
			wasHeld = held;
			buttonDown = buttonUp = false;
			keysDown.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime => Engine.DeltaTime;
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}
}
