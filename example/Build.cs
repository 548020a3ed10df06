// Helpers for the scene builders: the fewest objects the scripts' fields need, made in code with the
// names, tags, positions and Inspector values the scripts rely on. Art is plain named placeholders.
using System.Reflection;
using UnityEngine;

public static class Build
{
	/// <summary>A new object under the parent (or at the root) at that local position.</summary>
	public static GameObject Obj(string name, Transform parent = null, Vector3 position = default, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.localPosition = position;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.SetActive(active);
		return go;
	}

	/// <summary>An object with a BoxCollider of that size.</summary>
	public static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, bool trigger = false, bool active = true)
	{
		var go = Obj(name, parent, position, active);
		var box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	public static T Add<T>(this GameObject go) where T : Component => go.AddComponent<T>();

	public static Texture2D Tex(string name) => new Texture2D(2, 2) { name = name };
	public static Material Mat(string name) => new Material(name);

	/// <summary>A camera marker at that position looking at the station.</summary>
	public static Transform Marker(string name, Vector3 position, Vector3 lookAt)
	{
		var marker = Obj(name, null, position).transform;
		marker.LookAt(lookAt);
		return marker;
	}

	/// <summary>The main camera: tagged MainCamera, under the parent at its local origin.</summary>
	public static Camera MainCamera(Transform parent)
	{
		var go = Obj("MainCamera", parent);
		go.tag = "MainCamera";
		return go.Add<Camera>();
	}

	/// <summary>The SoundController with a placeholder clip, named as its field, in every clip field; and the ad stand-in.</summary>
	public static SoundController Services()
	{
		var sound = Obj("SoundController").Add<SoundController>();
		foreach (var field in typeof(SoundController).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(sound, new AudioClip { name = field.Name });
		Obj("AdsController").Add<AdsController>();
		return sound;
	}

	/// <summary>The hint receiver with its four hint objects, hidden.</summary>
	public static HintController Hints()
	{
		var hints = Obj("Hints").Add<HintController>();
		hints.ovenBtnHint = Obj("OvenBtnHint", hints.transform, default, false);
		hints.ovenDragDownHint = Obj("OvenDragDownHint", hints.transform, default, false);
		hints.ovenDragUpHint = Obj("OvenDragUpHint", hints.transform, default, false);
		hints.ovenDoorBtnHint = Obj("OvenDoorBtnHint", hints.transform, default, false);
		return hints;
	}
}
