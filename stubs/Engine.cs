// Stand-in for Unity's player loop: the scene's objects, the frame (mouse events, triggers, Start, Update,
// Invoke, coroutines, end of frame), message lookup by name, Instantiate and scene loading. Time is
// simulated: a frame is 1/60 s and nothing runs between frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal sealed class Pending
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
		}

		internal const float DeltaTime = 1f / 60f;
		internal static Action<string> output = Console.WriteLine;
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Behaviour> behaviours = new List<Behaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		internal static GameObject mouseTarget;
		internal static string pendingScene;
		internal static bool loading;
		internal static int frame;
		internal static double now;

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Print(string line) => output(line);

		/// <summary>The method by name, private ones and ones declared in a base class included.</summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found))
				return found;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a message if the behaviour has it; an exception is logged, as Unity does, and the frame goes on.</summary>
		internal static bool CallMessage(Behaviour b, string name, object arg = null)
		{
			var method = FindMethod(b.GetType(), name);
			if (method == null)
				return false;
			try
			{
				var result = method.Invoke(b, method.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine && b is MonoBehaviour mb)
					StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
			return true;
		}

		internal static void LogException(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message);

		internal static void SendMessage(GameObject go, string name, object value)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (var b in go.components.OfType<Behaviour>().ToList())
					received |= !b.destroyed && CallMessage(b, name, value);
			if (!received)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static void SendToObject(GameObject go, string name, object arg = null)
		{
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed && (b.enabled || name.StartsWith("OnTrigger")) && go.activeInHierarchy)
					CallMessage(b, name, arg);
		}

		static IEnumerable<GameObject> Tree(GameObject go) =>
			new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

		/// <summary>Awake (once) and OnEnable for the behaviours that just became active in the hierarchy.</summary>
		internal static void Activate(GameObject root)
		{
			foreach (var go in Tree(root).ToList())
				foreach (var b in go.components.OfType<Behaviour>().ToList())
					if (go.activeInHierarchy && !b.destroyed)
						Wake(b);
		}

		static void Wake(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				CallMessage(b, "Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy)
				CallMessage(b, "OnEnable");
		}

		/// <summary>The coroutines of the object and its children stop.</summary>
		internal static void Deactivate(GameObject root)
		{
			// No OnDisable is sent in this stub, unlike Unity, which sends it to each enabled
			// behaviour that becomes inactive; here only the coroutines stop.
			var tree = Tree(root).ToList();
			foreach (var c in coroutines)
				if (tree.Contains(c.owner.gameObject))
					c.done = true;
		}

		internal static void Added(Behaviour b)
		{
			behaviours.Add(b);
			if (!loading && b.gameObject.activeInHierarchy)
				Wake(b);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.gameObject.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutine(IEnumerator routine)
		{
			foreach (var c in coroutines)
				if (ReferenceEquals(c.routine, routine))
					c.done = true;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				LogException(e);
				return;
			}
			// Any other yielded value, null or a Coroutine included, resumes on the next frame in
			// this stub, whereas in Unity yielding a started coroutine waits until that coroutine
			// finishes.
			if (c.routine.Current is WaitForSeconds wait)
			{
				c.due = now + wait.seconds;
				c.dueFrame = 0;
			}
			else
			{
				c.due = 0;
				c.dueFrame = frame + 1;
			}
		}

		/// <summary>One frame: input, mouse messages, triggers, Start, Update, Invoke calls, coroutines, destroys.</summary>
		internal static void Frame()
		{
			frame++;
			now = frame / 60.0;
			Input.BeginFrame();
			MouseEvents();
			Triggers();
			foreach (var b in behaviours.ToList())
				if (!b.destroyed && !b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					CallMessage(b, "Start");
				}
			// Neither LateUpdate nor FixedUpdate is ever sent in this stub, unlike Unity, which
			// sends LateUpdate after every Update pass and FixedUpdate on its physics steps.
			foreach (var b in behaviours.ToList())
				if (!b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy)
					CallMessage(b, "Update");
			foreach (var p in invokes.ToList())
				if (p.due <= now + 1e-6)
				{
					invokes.Remove(p);
					if (!p.owner.destroyed)
						CallMessage(p.owner, p.method);
				}
			foreach (var c in coroutines.ToList())
				if (!c.done && (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy))
					c.done = true;
				else if (!c.done && (c.dueFrame > 0 ? c.dueFrame <= frame : c.due <= now + 1e-6))
					Step(c);
			coroutines.RemoveAll(c => c.done);
			EndOfFrame();
		}

		static void MouseEvents()
		{
			if (Input.buttonDown && Input.worldPress)
			{
				var ray = Camera.main == null ? default : Camera.main.ScreenPointToRay(Input.mousePosition);
				mouseTarget = Camera.main != null && Physics.Raycast(ray, out var hit) ? hit.collider.gameObject : null;
				if (mouseTarget != null)
					SendToObject(mouseTarget, "OnMouseDown");
			}
			else if (Input.GetMouseButton(0) && mouseTarget != null)
				SendToObject(mouseTarget, "OnMouseDrag");
			if (Input.GetMouseButtonUp(0) && mouseTarget != null)
			{
				var target = mouseTarget;
				mouseTarget = null;
				SendToObject(target, "OnMouseUp");
			}
		}

		static void Triggers()
		{
			var colliders = Physics.Active().Select(c => (c, c.WorldBounds())).ToList();
			var touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var (a, ab) = colliders[i];
					var (b, bb) = colliders[j];
					// In this stub any overlapping pair with a trigger counts, unlike Unity, where
					// trigger messages also need a Rigidbody on one of the two objects;
					// OnTriggerStay is never sent.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Collider.Overlap(ab, bb))
						touching.Add((a, b));
				}
			foreach (var pair in touching.Where(p => !overlaps.Contains(p)).ToList())
			{
				SendToObject(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
				SendToObject(pair.Item2.gameObject, "OnTriggerEnter", pair.Item1);
			}
			foreach (var pair in overlaps.Where(p => !touching.Contains(p) && p.Item1.Alive && p.Item2.Alive).ToList())
			{
				SendToObject(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
				SendToObject(pair.Item2.gameObject, "OnTriggerExit", pair.Item1);
			}
			overlaps = touching;
		}

		static void EndOfFrame()
		{
			foreach (var obj in pendingDestroy.ToList())
				if (!obj.destroyed)
					DestroyNow(obj);
			pendingDestroy.Clear();
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(o => o.destroyed);
			if (pendingScene != null)
			{
				var name = pendingScene;
				pendingScene = null;
				Load(name);
			}
			Input.EndFrame();
		}

		static void DestroyNow(Object obj)
		{
			// Destroying sends no OnDisable or OnDestroy in this stub, unlike Unity, which calls
			// OnDestroy on each destroyed behaviour that has awoken.
			if (obj is Component component)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			var go = (GameObject)obj;
			go.transform.parent?.children.Remove(go.transform);
			foreach (var o in Tree(go).ToList())
			{
				o.destroyed = true;
				foreach (var c in o.components)
					c.destroyed = true;
			}
		}

		internal static void LoadLater(string name)
		{
			if (scenes.ContainsKey(name))
				pendingScene = name;
			else
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
		}

		/// <summary>Replaces the scene: the builder makes the objects, then Awake and OnEnable run; Starts come on the next frame.</summary>
		internal static void Load(string name)
		{
			foreach (var o in objects)
				DestroyNow(o);
			objects = new List<GameObject>();
			behaviours = new List<Behaviour>();
			coroutines = new List<Coroutine>();
			invokes = new List<Pending>();
			overlaps = new HashSet<(Collider, Collider)>();
			mouseTarget = null;
			Print("[scene] " + name);
			loading = true;
			try
			{
				scenes[name]();
			}
			finally
			{
				loading = false;
			}
			foreach (var go in objects.ToList())
				foreach (var b in go.components.OfType<Behaviour>().ToList())
					if (go.activeInHierarchy && !b.destroyed)
						Wake(b);
		}

		/// <summary>A deep copy of the object and its children; references into the copied hierarchy point at the copies.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(original, null, map);
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.lossyScale;
			copy.name = original.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component source && !(source is Transform))
					CopyFields(source, (Component)pair.Value, map);
			if (!loading && copy.activeInHierarchy)
				Activate(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			bool wasLoading = loading;
			loading = true;
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
			if (parent != null)
				copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (var c in original.components.Where(c => !(c is Transform) && !c.destroyed).ToList())
				map[c] = copy.AddComponent(c.GetType());
			loading = wasLoading;
			foreach (var child in original.transform.children.ToList())
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
		{
			for (var t = source.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = f.GetValue(source);
					if (value is Object o && map.TryGetValue(o, out var mapped))
						value = mapped;
					else if (value is Object[] array)
					{
						var copyArray = (Object[])array.Clone();
						for (int i = 0; i < copyArray.Length; i++)
							if (copyArray[i] != null && map.TryGetValue(copyArray[i], out var element))
								copyArray[i] = element;
						value = copyArray;
					}
					f.SetValue(target, value);
				}
			if (source is Behaviour b)
				((Behaviour)target).enabled = b.enabled;
		}
	}
}
