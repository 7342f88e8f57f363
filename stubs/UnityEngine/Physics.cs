// Stand-in for the Unity engine (see README.md): the camera's projection and ray casts against
// box colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		/// <summary>
		/// Takes the first active, enabled camera in creation order, not the one tagged MainCamera
		/// as in Unity.
		/// </summary>
		public static Camera main =>
			Runtime.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public float aspect => (float)Screen.width / Screen.height;

		float HalfHeight(float depth) => orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);

		/// <summary>
		/// The camera's rotation is ignored, so rays always look along +z.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
			Vector3 eye = transform.position;
			if (orthographic)
				return new Ray(eye + new Vector3(nx * HalfHeight(1) * aspect, ny * HalfHeight(1)), Vector3.forward);
			return new Ray(eye, new Vector3(nx * HalfHeight(1) * aspect, ny * HalfHeight(1), 1f).normalized);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			float h = HalfHeight(d.z);
			return new Vector3((d.x / (h * aspect) + 1f) / 2f * Screen.width, (d.y / h + 1f) / 2f * Screen.height, d.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider.transform;
		public float distance { get; internal set; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal float? Hit(Ray ray)
		{
			Vector3 scale = transform.lossyScale, middle = transform.position + Vector3.Scale(center, scale);
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] m = { middle.x, middle.y, middle.z }, h = { Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2, Math.Abs(size.z * scale.z) / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (Math.Abs(o[i] - m[i]) > h[i])
						return null;
					continue;
				}
				float t1 = (m[i] - h[i] - o[i]) / d[i], t2 = (m[i] + h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : (float?)null;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Only enabled BoxColliders are tested, and a ray starting inside a box hits it at
		/// distance 0, while Unity misses colliders the ray starts in.
		/// </summary>
		static IEnumerable<RaycastHit> Hits(Ray ray, float maxDistance) =>
			Runtime.objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<BoxCollider>())
				.Where(c => c.enabled)
				.Select(c => new RaycastHit { collider = c, distance = c.Hit(ray) ?? float.MaxValue })
				.Where(hit => hit.distance <= maxDistance)
				.OrderBy(hit => hit.distance);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = Hits(ray, maxDistance).FirstOrDefault();
			return hitInfo.collider != null;
		}

		public static RaycastHit[] RaycastAll(Ray ray) => Hits(ray, float.MaxValue / 2).ToArray();
	}
}
