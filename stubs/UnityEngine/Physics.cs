// Stands in for Unity's engine API (Physics raycasts, Collider, BoxCollider, RaycastHit); not the real engine.
// Only what picking needs: rays against box colliders as world-aligned boxes (rotation ignored).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;

		/// <summary>The world box of the collider.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float d;
			if (!bounds.IntersectRay(ray, out d) || d > distance) return false;
			hitInfo = new RaycastHit(this, d);
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		/// <summary>transform.position + center and size scaled by lossyScale (rotation ignored).</summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 sz = Vector3.Scale(s, size);
				return new Bounds(transform.position + Vector3.Scale(s, center), new Vector3(Mathf.Abs(sz.x), Mathf.Abs(sz.y), Mathf.Abs(sz.z)));
			}
		}
	}

	public struct RaycastHit
	{
		Collider m_collider;
		float m_distance;

		internal RaycastHit(Collider collider, float distance)
		{
			m_collider = collider; m_distance = distance;
		}
		public Collider collider { get { return m_collider; } }
		public float distance { get { return m_distance; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object whose layer is in layerMask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (RaycastHit h in RaycastAll(ray, distance, layerMask))
				if (!hit || h.distance < hitInfo.distance) { hitInfo = h; hit = true; }
			return hit;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject go in Host.AllObjects) {
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.m_components) {
					Collider col = c as Collider;
					if (col == null || !col.enabled || col.m_destroyed) continue;
					RaycastHit h;
					if (col.Raycast(ray, out h, distance)) hits.Add(h);
				}
			}
			return hits.ToArray();
		}
	}
}
