// The player's commands: each typed line moves the pointer, presses, waits, sends a
// message or shows an object, and runs the frames it takes on the engine stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Player
{
	public readonly List<string> Lines = new List<string>();
	readonly Action<string> print;
	/// <summary>
	/// The control pressed by a ui command that has no click handler; the next up command runs its
	/// up handler and then clears it.
	/// </summary>
	Controls.Control held;

	public Player(Action<string> print = null)
	{
		// A no-op default lets Print call print without a null check.
		this.print = print ?? (line => { });
		// Print is handed to Host as its Output, so lines written there go through the same list
		// and callback.
		Host.Output = Print;
	}

	void Print(string line)
	{
		Lines.Add(line);
		print(line);
	}

	/// <summary>A fresh run: the scenes registered and this one loaded.</summary>
	public void Start(string scene)
	{
		Host.Reset();
		Scenes.Register();
		Host.LoadScene(scene);
	}

	/// <summary>
	/// Prefers an active object of that name, so an inactive one with the same name is returned
	/// only when no active one exists; null when there is none.
	/// </summary>
	public GameObject Find(string name) =>
		Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Host.Objects.FirstOrDefault(o => o.name == name);

	public void Run(string line)
	{
		// Only a line with at least one word is echoed and run; a blank line prints nothing.
		var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		Print("> " + line.Trim());
		// Errors in a command's words are printed and the script goes on: float.Parse throws
		// FormatException, Enum.Parse an ArgumentException for an unknown key name, and a missing
		// word an IndexOutOfRangeException; any other exception reaches the caller.
		try
		{
			Execute(words);
		}
		catch (FormatException)
		{
			Print("bad number in: " + line.Trim());
		}
		catch (ArgumentException)
		{
			Print("bad argument in: " + line.Trim());
		}
		catch (IndexOutOfRangeException)
		{
			Print("missing argument in: " + line.Trim());
		}
	}

	void Execute(string[] w)
	{
		switch (w[0])
		{
			case "wait":
				Host.RunSeconds(Number(w[1]));
				break;
			case "key":
				Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				Host.RunFrames(1);
				break;
			case "point":
				// Two numbers after point are screen coordinates; a single word is an object name.
				if (w.Length > 2)
					Point(new Vector2(Number(w[1]), Number(w[2])));
				else
					PointAt(w[1]);
				break;
			case "down":
				// With a name, the button goes down only if the pointer reached the object;
				// without one it goes down wherever the pointer already is.
				if (w.Length > 1 && !PointAt(w[1]))
					break;
				Press(true);
				break;
			case "up":
				// The held control's up handler runs before the release frame, and held is cleared
				// so a second up does not call it again.
				Handle(held?.up);
				held = null;
				Press(false);
				break;
			case "click":
				if (PointAt(w[1]))
				{
					Press(true);
					Press(false);
				}
				break;
			case "ui":
				// The optional number is parsed as a float and truncated, so ui Cream 1.7 passes
				// 1; without it, 0 is passed.
				UseControl(w[1], w.Length > 2 ? (int)Number(w[2]) : 0);
				break;
			case "slide":
				if (Control(w[1], out var slider) && slider.slider != null)
				{
					// The value is set and the changed handler runs with no frame in between or
					// after.
					slider.slider.value = Number(w[2]);
					Handle(slider.changed);
				}
				break;
			case "send":
				Named(w[1])?.SendMessage(w[2]);
				break;
			case "pinch":
				Pinch(Number(w[1]));
				break;
			case "show":
				Show(Named(w[1]));
				break;
			default:
				Print("unknown command: " + w[0]);
				break;
		}
	}

	/// <summary>
	/// Invariant culture keeps 0.5 meaning a half, whatever the machine's locale.
	/// </summary>
	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	GameObject Named(string name)
	{
		var go = Find(name);
		if (go == null)
			Print("no object named " + name);
		return go;
	}

	bool Control(string name, out Controls.Control control)
	{
		// The out control is null whenever false is returned, including for a control whose shown
		// object is inactive.
		if (!Controls.all.TryGetValue(name, out control))
			Print("no control named " + name);
		else if (control.shown != null && !control.shown.activeInHierarchy)
		{
			Print("control " + name + " is not shown");
			control = null;
		}
		return control != null;
	}

	/// <summary>The screen position of the object's collider centre (or of the object).</summary>
	bool Screen(string name, out Vector2 position)
	{
		position = default;
		var go = Named(name);
		if (go == null || Camera.main == null)
			return false;
		var box = go.GetComponent<BoxCollider>();
		position = Camera.main.WorldToScreenPoint(box != null ? go.transform.TransformPoint(box.center) : go.transform.position);
		return true;
	}

	bool PointAt(string name)
	{
		if (!Screen(name, out var target))
			return false;
		Point(target);
		return true;
	}

	/// <summary>Moves the pointer onto the position over 10 frames; with the button held this is a drag.</summary>
	void Point(Vector2 target)
	{
		Vector2 start = Input.mousePosition;
		// Ten equal steps from the current pointer, one frame each: from (0,0) to (100,50) the
		// first frame sees (10,5) and the tenth sees the target itself.
		for (int i = 1; i <= 10; i++)
		{
			Host.SetPointer(start + (target - start) * (i / 10f));
			Host.RunFrames(1);
		}
	}

	/// <summary>
	/// onWorld is false only for a UI control's press, from UseControl.
	/// </summary>
	static void Press(bool down, bool onWorld = true)
	{
		Host.SetButton(down, onWorld);
		Host.RunFrames(1);
	}

	void UseControl(string name, int number)
	{
		if (!Control(name, out var control))
			return;
		// A click control runs at once and takes one frame; it is not held, so a later up does
		// nothing for it.
		if (control.click != null)
		{
			Handle(control.click);
			Host.RunFrames(1);
			return;
		}
		held = control;
		// The down handler gets the number and runs inside Handle, so an exception is logged and
		// the button still goes down for a frame.
		Handle(() => control.down?.Invoke(number));
		Press(true, false);
	}

	/// <summary>Runs a UI handler as the event system would: an exception is logged and play goes on.</summary>
	static void Handle(Action handler)
	{
		try
		{
			handler?.Invoke();
		}
		catch (Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}
	}

	/// <summary>Two touches about the screen centre that move apart by the distance over 10 frames.</summary>
	void Pinch(float distance)
	{
		const float start = 200f;
		for (int i = 1; i <= 10; i++)
		{
			// The spread grows from 200 by a tenth of distance per frame: for 40, the first frame
			// puts the touches at 638 and 642 with deltas -2 and +2, and the tenth at 520 and 760;
			// a negative distance brings them together.
			float before = start + distance * (i - 1) / 10f, after = start + distance * i / 10f;
			Host.SetTouches(TouchAt(640f - after / 2f, (before - after) / 2f), TouchAt(640f + after / 2f, (after - before) / 2f));
			Host.RunFrames(1);
		}
		// Clearing the touches leaves later frames with no touch at all.
		Host.SetTouches();
	}

	static Touch TouchAt(float x, float dx) => new Touch { position = new Vector2(x, 360f), deltaPosition = new Vector2(dx, 0f), phase = TouchPhase.Moved };

	void Show(GameObject go)
	{
		if (go == null)
			return;
		var t = go.transform;
		// The screen part is shown only when the object lies in front of the camera, with z above
		// 0.
		Print(go.name + " active=" + go.activeInHierarchy + " position=" + t.localPosition + " rotation=" + t.localEulerAngles + " scale=" + t.localScale
			+ (Screen(go.name, out var onScreen) && Camera.main.WorldToScreenPoint(t.position).z > 0f ? " screen=" + onScreen : ""));
		foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform) && !(c is iTween)))
		{
			// Only public instance fields of primitive, enum or string type are listed, and
			// Object's name is left out; enabled is a property, so it is added by hand.
			var fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
				.Where(f => f.DeclaringType != typeof(UnityEngine.Object) && (f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string)))
				.Select(f => f.Name + "=" + Format(f.GetValue(c)));
			if (c is Behaviour b)
				fields = fields.Prepend("enabled=" + b.enabled);
			Print("  " + c.GetType().Name + ": " + string.Join(" ", fields));
		}
	}

	/// <summary>
	/// Floats show at most three decimals, so 0.10000001 prints as 0.1; null gives an empty string.
	/// </summary>
	static string Format(object value) => value is float f ? f.ToString("0.###", CultureInfo.InvariantCulture) : value + "";
}
