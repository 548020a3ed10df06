// Stand-in for Unity's Camera, colliders and Physics.Raycast: a perspective projection onto the 1280 x 720
// screen, and axis-aligned world boxes for BoxColliders (no rigid-body simulation).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>
		/// Always a perspective projection here, even when orthographic is set, and
		/// orthographicSize is never read; Unity projects an orthographic camera using its
		/// orthographicSize instead.
		/// </summary>
		float HalfHeight(float depth) => depth * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(local.z), w = h * Screen.width / Screen.height;
			return new Vector3((local.x / w + 1f) * Screen.width / 2f, (local.y / h + 1f) * Screen.height / 2f, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z), w = h * Screen.width / Screen.height;
			var local = new Vector3((position.x * 2f / Screen.width - 1f) * w, (position.y * 2f / Screen.height - 1f) * h, position.z);
			return transform.position + transform.rotation * local;
		}

		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position);
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal bool Alive => !destroyed && enabled && gameObject.activeInHierarchy;

		internal virtual (Vector3 min, Vector3 max) WorldBounds() => (transform.position, transform.position);

		internal static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
			a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		/// <summary>The axis-aligned bounds of the box's eight corners through the transform.</summary>
		internal override (Vector3 min, Vector3 max) WorldBounds()
		{
			// A rotated box is hit anywhere inside this enclosing axis-aligned box, which can be
			// larger than the box itself, while Unity tests the rotated box.
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
			for (int i = 0; i < 8; i++)
			{
				var corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
				var world = transform.TransformPoint(corner);
				min = Vector3.Min(min, world);
				max = Vector3.Max(max, world);
			}
			return (min, max);
		}
	}

	public class Rigidbody : Component
	{
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Transform transform => collider == null ? null : collider.transform;
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Active() =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.Alive);

		/// <summary>The nearest enabled collider on an active object along the ray; layer 2 (Ignore Raycast) is left out.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.MaxValue;
			foreach (var c in Active().Where(c => c.gameObject.layer != 2))
			{
				var (min, max) = c.WorldBounds();
				if (Enter(ray, min, max, out float distance) && distance < best)
				{
					best = distance;
					hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(distance) };
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>Where the ray enters the box from outside (slab test).</summary>
		static bool Enter(Ray ray, Vector3 min, Vector3 max, out float distance)
		{
			float near = float.MinValue, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
					{
						distance = 0f;
						return false;
					}
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far && near > 0f;
		}
	}
}
