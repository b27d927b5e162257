// Stand-in for the Unity engine: box colliders, ray casts and the camera's projection.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>The box in the world: its centre and its three half-axes.</summary>
		internal Vector3[] WorldBox()
		{
			var t = transform;
			Vector3 s = t.lossyScale;
			return new[] { t.TransformPoint(center), t.rotation * Vector3.right * (size.x * s.x / 2), t.rotation * Vector3.up * (size.y * s.y / 2), t.rotation * Vector3.forward * (size.z * s.z / 2) };
		}

		/// <summary>Two oriented boxes overlap unless one of the fifteen separating axes parts them.</summary>
		internal static bool Overlap(Vector3[] a, Vector3[] b)
		{
			Vector3 d = b[0] - a[0];
			for (int i = 1; i < 4; i++)
				for (int j = 0; j < 5; j++)
				{
					Vector3 axis = j == 0 ? a[i] : j == 1 ? b[i] : Vector3.Cross(a[i], b[j - 1]);
					if (axis.sqrMagnitude < 1e-8f) continue;
					float ra = 0, rb = 0;
					for (int k = 1; k < 4; k++) { ra += Math.Abs(Vector3.Dot(a[k], axis)); rb += Math.Abs(Vector3.Dot(b[k], axis)); }
					if (Math.Abs(Vector3.Dot(d, axis)) > ra + rb) return false;
				}
			return true;
		}

		/// <summary>Distance along the ray to where it enters the box, or -1; a ray starting inside hits nothing.</summary>
		internal float Intersect(Ray ray)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
			Vector3 s = transform.lossyScale;
			Vector3 d = Quaternion.Inverse(transform.rotation) * ray.direction;
			d = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (Math.Abs(os[i]) > hs[i]) return -1;
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			return tmax >= tmin && tmin > 1e-3f ? tmin : -1;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static readonly bool[,] ignored = new bool[32, 32];

		/// <summary>Colliders of two ignored layers raise no trigger messages, as set in the project's physics settings.</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { ignored[layer1, layer2] = ignored[layer2, layer1] = ignore; }
		internal static bool Ignored(Collider a, Collider b) { return ignored[a.gameObject.layer, b.gameObject.layer]; }

		/// <summary>The nearest active collider that the ray enters within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (var c in Loop.colliders.ToArray())
			{
				if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
				float t = c.Intersect(ray);
				if (t >= 0 && t <= maxDistance && t < hit.distance) hit = new RaycastHit { collider = c, distance = t, point = ray.GetPoint(t) };
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 1;
		public float nearClipPlane = 0.3f;
		public float aspect { get { return Screen.width / (float)Screen.height; } }

		/// <summary>Half the view's height at distance 1 (perspective) or in world units (orthographic).</summary>
		float HalfHeight(float depth) { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * depth; }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(l.z);
			return new Vector3(0.5f + l.x / (h * aspect) / 2, 0.5f + l.y / h / 2, l.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = HalfHeight(v.z);
			var l = new Vector3((v.x - 0.5f) * 2 * h * aspect, (v.y - 0.5f) * 2 * h, v.z);
			return transform.position + transform.rotation * l;
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }

		public Ray ScreenPointToRay(Vector3 s)
		{
			var v = new Vector3(s.x / Screen.width, s.y / Screen.height, 1);
			if (orthographic) return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), transform.forward);
			// In this stub the perspective ray starts at the camera's position. In Unity the ray
			// starts on the near clip plane.
			return new Ray(transform.position, ViewportToWorldPoint(v) - transform.position);
		}
	}
}
