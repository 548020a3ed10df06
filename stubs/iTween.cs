// Stand-in for the iTween plug-in (not served by any registry): MoveTo, RotateTo and ScaleTo with the
// "position", "rotation", "scale", "time", "delay", "islocal" and "easetype" keys the scripts pass. Each call
// adds a tween component to the target that moves linearly, ends exactly on the target and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	enum Kind { Move, Rotate, Scale }

	Kind kind;
	Vector3 from, to;
	float time = 1f, delay;
	bool isLocal, running, finished;
	double age;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, Kind.Move, (Vector3)args["position"], args);
	public static void RotateTo(GameObject target, Hashtable args) => Add(target, Kind.Rotate, (Vector3)args["rotation"], args);
	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, Kind.Scale, (Vector3)args["scale"], args);

	static void Add(GameObject target, Kind kind, Vector3 to, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.to = to;
		if (args.ContainsKey("time"))
			tween.time = Convert.ToSingle(args["time"]);
		if (args.ContainsKey("delay"))
			tween.delay = Convert.ToSingle(args["delay"]);
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
	}

	/// <summary>After its delay it starts from the current value and ends the other running tween of its kind.</summary>
	void Update()
	{
		if (finished)
			return;
		age += Time.deltaTime;
		if (age + 1e-4 < delay)
			return;
		if (!running)
		{
			running = true;
			from = Current();
			foreach (var other in GetComponents<iTween>())
				if (other != this && other.running && !other.finished && other.kind == kind)
				{
					other.finished = true;
					Destroy(other);
				}
		}
		float t = time <= 0f || age - delay + 1e-4 >= time ? 1f : (float)((age - delay) / time);
		Apply(t);
		if (t >= 1f)
		{
			finished = true;
			Destroy(this);
		}
	}

	Vector3 Current()
	{
		if (kind == Kind.Scale)
			return transform.localScale;
		if (kind == Kind.Rotate)
			return isLocal ? transform.localEulerAngles : transform.eulerAngles;
		return isLocal ? transform.localPosition : transform.position;
	}

	void Apply(float t)
	{
		if (kind == Kind.Scale)
			transform.localScale = Vector3.Lerp(from, to, t);
		else if (kind == Kind.Move && isLocal)
			transform.localPosition = Vector3.Lerp(from, to, t);
		else if (kind == Kind.Move)
			transform.position = Vector3.Lerp(from, to, t);
		else
		{
			// Each Euler axis turns the shorter way round; the end is the target exactly.
			var euler = t >= 1f ? to : new Vector3(from.x + Mathf.DeltaAngle(from.x, to.x) * t,
				from.y + Mathf.DeltaAngle(from.y, to.y) * t, from.z + Mathf.DeltaAngle(from.z, to.z) * t);
			if (isLocal)
				transform.localRotation = Quaternion.Euler(euler);
			else
				transform.rotation = Quaternion.Euler(euler);
		}
	}
}
