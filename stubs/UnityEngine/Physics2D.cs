// Plain stand-in for the Unity engine: 2D queries over the box colliders of the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class LayerMask
	{
		static readonly List<string> names = new List<string> { "Default" };

		/// <summary>
		/// One fixed number a name, handed out on its first use.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			if (!names.Contains(layerName))
				names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D[] hits = Cast(origin, direction, distance, layerMask);
			return hits.Length > 0 ? hits[0] : new RaycastHit2D();
		}

		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
		{
			return Cast(origin, direction, distance, -1);
		}

		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (BoxCollider2D box in EngineHost.Colliders())
			{
				Vector2 min, max;
				box.Bounds(out min, out max);
				if (point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y)
					return box;
			}
			return null;
		}

		/// <summary>
		/// Every box whose inside the ray enters within its distance, nearest first; a ray that
		/// starts on an edge and leaves the box does not hit it.
		/// </summary>
		static RaycastHit2D[] Cast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			List<KeyValuePair<float, BoxCollider2D>> hits = new List<KeyValuePair<float, BoxCollider2D>>();
			foreach (BoxCollider2D box in EngineHost.Colliders())
			{
				if ((layerMask & 1 << box.gameObject.layer) == 0)
					continue;
				Vector2 min, max;
				box.Bounds(out min, out max);
				float enter = 0, exit = distance;
				if (Slab(origin.x, direction.x, min.x, max.x, ref enter, ref exit) && Slab(origin.y, direction.y, min.y, max.y, ref enter, ref exit) && enter < exit)
					hits.Add(new KeyValuePair<float, BoxCollider2D>(enter, box));
			}
			return hits.OrderBy(h => h.Key).Select(h => new RaycastHit2D { collider = h.Value }).ToArray();
		}

		static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
		{
			if (direction == 0)
				return origin > min && origin < max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return true;
		}
	}
}
