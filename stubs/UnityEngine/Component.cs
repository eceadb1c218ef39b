// Stands in for Unity's engine API (UnityEngine.Component, Behaviour, Transform); not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class Component : Object
	{
		internal GameObject m_gameObject;
		[NonSerialized] internal bool m_awoken;      // Awake was called
		[NonSerialized] internal bool m_running;     // OnEnable was called last (enabled and active in hierarchy)
		[NonSerialized] internal bool m_started;     // Start was called

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject == null ? null : m_gameObject.m_transform; } }
		public override string name
		{
			get { return m_gameObject == null ? base.name : m_gameObject.name; }
			set { if (m_gameObject == null) base.name = value; else m_gameObject.name = value; }
		}

		// Unity 4 shortcuts
		public Renderer renderer { get { return m_gameObject.renderer; } }

		internal virtual bool IsEnabled { get { return true; } }
		internal virtual void EngineEnable() { }     // the engine's own reaction to OnEnable/OnDisable
		internal virtual void EngineDisable() { }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }

		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		/// <summary>
		/// The flag has no setter in this stub, so scripts cannot switch a component on or off
		/// through it; in Unity, enabled can be set, and setting it calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled { get { return m_enabled; } }
		internal override bool IsEnabled { get { return m_enabled; } }
	}

	/// <summary>Position, rotation and scale, relative to the parent; children in order.</summary>
	public class Transform : Component, IEnumerable
	{
		internal Vector3 m_localPosition = Vector3.zero;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Vector3 m_localScale = Vector3.one;
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
		public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>The world scale (parent scales multiplied axis by axis; rotation ignored).</summary>
		public Vector3 lossyScale { get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }

		/// <summary>Setting the parent keeps the world position, rotation and scale (Unity 4).</summary>
		public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == m_parent) return;
			for (Transform p = newParent; p != null; p = p.m_parent)
				if (p == this) { Debug.LogError("Cannot make a transform a child of itself or of its children"); return; }
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool wasActive = m_gameObject.activeInHierarchy;
			if (!ReferenceEquals(m_parent, null)) Host.RemoveRef(m_parent.m_children, this);
			m_parent = newParent;
			if (newParent != null) newParent.m_children.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = m_parent == null ? Vector3.one : m_parent.lossyScale;
				m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool isActive = m_gameObject.activeInHierarchy;
			if (wasActive != isActive) Host.PropagateActive(m_gameObject, isActive);
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Transform GetChild(int index) { return m_children[index]; }
		public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = m_localRotation * Vector3.Scale(m_localScale, p) + m_localPosition;
			return m_parent == null ? local : m_parent.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (m_parent != null) p = m_parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(m_localRotation) * (p - m_localPosition);
			return new Vector3(Div(v.x, m_localScale.x), Div(v.y, m_localScale.y), Div(v.z, m_localScale.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : TransformDirection(translation);
		}

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo) { ApplyRotation(Quaternion.Euler(eulerAngles), relativeTo); }
		public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
		public void Rotate(Vector3 axis, float angle, Space relativeTo) { ApplyRotation(Quaternion.AngleAxis(angle, axis), relativeTo); }
		void ApplyRotation(Quaternion q, Space relativeTo)
		{
			if (relativeTo == Space.Self) m_localRotation = (m_localRotation * q).Normalized();
			else rotation = (q * rotation).Normalized();
		}
		/// <summary>Turns the transform about the world axis through point (position and rotation).</summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = (q * rotation).Normalized();
		}
	}
}
