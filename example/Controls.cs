// The scene's UI controls, as the scene would wire them: a button's click, an EventTrigger's pointer-down
// (with the item number the script takes) and pointer-up, or a slider's change handler. A control on an
// object that is not shown takes no press, as with Unity's event system.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Controls
{
	public class Control
	{
		public Action click;
		public Action<int> down;
		public Action up;
		public Slider slider;
		public Action changed;
		public GameObject shown;
	}

	public static readonly Dictionary<string, Control> all = new Dictionary<string, Control>();

	public static void Button(string name, GameObject shown, Action click) => all[name] = new Control { click = click, shown = shown };
	public static void Trigger(string name, GameObject shown, Action<int> down, Action up) => all[name] = new Control { down = down, up = up, shown = shown };
	public static void Slider(string name, Slider slider, Action changed) => all[name] = new Control { slider = slider, changed = changed, shown = slider.gameObject };
}
