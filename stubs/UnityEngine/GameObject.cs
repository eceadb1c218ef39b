// Stands in for Unity's engine API (UnityEngine.GameObject); not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal Transform m_transform;
		internal bool m_activeSelf = true;

		/// <summary>
		/// Any int is kept here. Unity's layer setter accepts only 0 to 31 and logs an error for
		/// other values.
		/// </summary>
		public int layer;
		/// <summary>
		/// Any string can be stored here. In Unity, assigning a tag that is not defined in the tag
		/// manager throws an exception.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			m_transform = new Transform();
			Attach(m_transform);
			Host.Register(this);
		}

		internal void Attach(Component c)
		{
			c.m_gameObject = this;
			m_components.Add(c);
		}

		public Transform transform { get { return m_transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!m_activeSelf) return false;
				Transform p = m_transform.m_parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		/// <summary>Activates or deactivates the object; components of objects that become (in)active in the
		/// hierarchy get Awake/OnEnable or OnDisable right away.</summary>
		public void SetActive(bool value)
		{
			if (m_activeSelf == value || m_destroyed) return;
			bool before = activeInHierarchy;
			m_activeSelf = value;
			bool after = activeInHierarchy;
			if (before != after) Host.PropagateActive(this, after);
		}

		// --- components ---

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract) {
				Debug.LogError("AddComponent asking for invalid type " + componentType);
				return null;
			}
			if (componentType == typeof(Transform)) return null;
			foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true)) {
				// Only the first required type is read here. Unity's RequireComponent can name up
				// to three types, and it adds each one that is missing.
				Type need = ((RequireComponent)a).m_Type0;
				if (need != null && GetComponent(need) == null) AddComponent(need);
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (activeInHierarchy) Host.Activate(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_components)
				if (!c.m_destroyed && c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		public Component GetComponentInChildren(Type type)
		{
			Component[] all = GetComponentsInChildren(type, false);
			return all.Length > 0 ? all[0] : null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			CollectInChildren(type, includeInactive, list);
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			Component[] all = GetComponentsInChildren(typeof(T), includeInactive);
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++) result[i] = (T)(object)all[i];
			return result;
		}
		void CollectInChildren(Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) list.Add(c);
			foreach (Transform child in m_transform.m_children)
				child.gameObject.CollectInChildren(type, includeInactive, list);
		}

		// --- messages (by method name, on every MonoBehaviour of the object; private methods too) ---

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Host.SendToObject(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool received = Broadcast(methodName, parameter);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
		bool Broadcast(string methodName, object parameter)
		{
			if (!activeInHierarchy) return false;
			bool received = Host.SendToObject(this, methodName, parameter);
			foreach (Transform child in m_transform.m_children.ToArray())
				received |= child.gameObject.Broadcast(methodName, parameter);
			return received;
		}

		// --- finding ---

		/// <summary>An active object by name, or by path "a/b/c" from a root.</summary>
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Host.AllObjects) {
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.m_transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--) {
					t = t.m_parent;
					match = t != null && t.gameObject.name == parts[i];
				}
				if (match && rooted && t.m_parent != null) match = false;
				if (match) return go;
			}
			return null;
		}
	}
}
