// Plays the engine's own part for the stand-in of Unity's engine API (not the real engine, and not a Unity API):
// the frame loop that calls the scripts' messages in Unity's order, Invoke timers, deferred Destroy,
// Application.LoadLevel through registered scene builders, and the queued touches that Input reports.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60f;

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static readonly List<Pending> s_destroys = new List<Pending>();
		static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static readonly Queue<KeyValuePair<TouchPhase, Vector2>> s_touchQueue = new Queue<KeyValuePair<TouchPhase, Vector2>>();
		static string s_pendingLevel;

		// clock (read by Time)
		internal static int s_frameCount;
		internal static double s_time, s_realTime;

		// screen (read by Screen)
		internal static int s_screenWidth = 640, s_screenHeight = 960;

		class Pending { public Object obj; public double at; }
		class InvokeEntry { public MonoBehaviour target; public string method; public double at; }

		// ---------------------------------------------------------------- public host API

		/// <summary>Every live GameObject (active or not), in creation order.</summary>
		public static IEnumerable<GameObject> AllObjects { get { return s_objects.ToArray(); } }

		/// <summary>Sets Screen.width / Screen.height (default 640 x 960).</summary>
		public static void SetScreenSize(int w, int h) { s_screenWidth = w; s_screenHeight = h; }

		/// <summary>Makes a scene loadable by Application.LoadLevel(name).</summary>
		public static void RegisterScene(string name, Action build) { s_scenes[name] = build; }

		/// <summary>Queues a touch (finger 0) for the next frame; each frame takes the next queued touch. A finger
		/// that is down (Began/Moved) is reported as Stationary on frames that have no queued touch, until Ended.</summary>
		public static void Touch(TouchPhase phase, Vector2 screenPos) { s_touchQueue.Enqueue(new KeyValuePair<TouchPhase, Vector2>(phase, screenPos)); }

		/// <summary>Runs frames of FrameTime for the given seconds of game time.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			if (frames < 1 && seconds > 0f) frames = 1;
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>Destroys every object at once and resets the clock, input, invokes, pending destroys and
		/// level load. Registered scenes and the screen size stay.</summary>
		public static void Clear()
		{
			for (int pass = 0; pass < 10 && s_objects.Count > 0; pass++)
				foreach (GameObject go in s_objects.ToArray())
					if (!go.m_destroyed && go.m_transform.m_parent == null) DestroyNow(go);
			foreach (GameObject go in s_objects.ToArray()) MarkDestroyed(go);
			s_objects.Clear();
			s_destroys.Clear();
			s_invokes.Clear();
			s_touchQueue.Clear();
			s_pendingLevel = null;
			s_frameCount = 0;
			s_time = s_realTime = 0;
			Input.Reset();
		}

		/// <summary>One frame, in Unity's order: Start (components not started yet), FixedUpdate, Update, Invoke
		/// timers, LateUpdate, then deferred Destroy (OnDisable, OnDestroy), then a pending LoadLevel.</summary>
		public static void Frame()
		{
			s_frameCount++;
			s_realTime = s_frameCount * (double)FrameTime;
			s_time += FrameTime;
			NextTouch();

			GameObject[] objects = s_objects.ToArray();
			foreach (GameObject go in objects)
				foreach (Component c in go.m_components.ToArray())
					if (!c.m_started && Runs(c)) {
						c.m_started = true;
						CallMessage(c, "Start");
					}
			Broadcast(objects, "FixedUpdate");
			Broadcast(objects, "Update");
			RunInvokes();
			Broadcast(objects, "LateUpdate");
			RunDestroys();
			if (s_pendingLevel != null) {
				string level = s_pendingLevel;
				s_pendingLevel = null;
				LoadLevelNow(level);
			}
		}

		// ---------------------------------------------------------------- objects and their life

		internal static void Register(GameObject go) { s_objects.Add(go); }

		static bool Runs(Component c)
		{
			return c is MonoBehaviour && !c.m_destroyed && c.m_running && c.m_gameObject.activeInHierarchy;
		}

		/// <summary>As in the engine, a component that is enabled while the message goes round gets it from the next
		/// frame on; one disabled or destroyed on the way no longer gets it.</summary>
		static void Broadcast(GameObject[] objects, string message)
		{
			List<Component> running = new List<Component>();
			foreach (GameObject go in objects)
				foreach (Component c in go.m_components)
					if (c.m_started && Runs(c)) running.Add(c);
			foreach (Component c in running)
				if (Runs(c)) CallMessage(c, message);
		}

		/// <summary>The component is in an active hierarchy: Awake once, then OnEnable if enabled.</summary>
		internal static void Activate(Component c)
		{
			if (c.m_destroyed) return;
			if (!c.m_awoken) {
				c.m_awoken = true;
				CallMessage(c, "Awake");
			}
			if (c.m_destroyed || !c.m_gameObject.activeInHierarchy) return;
			if (c.IsEnabled && !c.m_running) {
				c.m_running = true;
				c.EngineEnable();
				CallMessage(c, "OnEnable");
			}
		}

		/// <summary>The component stops running: OnDisable.</summary>
		internal static void Deactivate(Component c)
		{
			if (c.m_running) {
				c.m_running = false;
				c.EngineDisable();
				CallMessage(c, "OnDisable");
			}
		}

		internal static void PropagateActive(GameObject go, bool active)
		{
			foreach (Component c in go.m_components.ToArray()) {
				if (active) {
					if (!go.activeInHierarchy) return;
					Activate(c);
				} else Deactivate(c);
			}
			foreach (Transform child in go.m_transform.m_children.ToArray())
				if (child.gameObject.m_activeSelf && !child.m_destroyed) PropagateActive(child.gameObject, active);
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			foreach (Pending p in s_destroys)
				if (ReferenceEquals(p.obj, obj)) { if (s_time + t < p.at) p.at = s_time + t; return; }
			s_destroys.Add(new Pending { obj = obj, at = s_time + t });
		}

		static void RunDestroys()
		{
			for (int pass = 0; pass < 100; pass++) {
				List<Pending> due = s_destroys.FindAll(p => p.at <= s_time + 1e-6);
				if (due.Count == 0) return;
				foreach (Pending p in due) s_destroys.Remove(p);
				foreach (Pending p in due) DestroyNow(p.obj);
			}
		}

		/// <summary>Destroys at once: OnDisable and OnDestroy (for components that were awake), then the object
		/// (with its children) leaves the scene and compares equal to null.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null) {
				if (go.activeInHierarchy) PropagateActive(go, false);
				CallOnDestroy(go);
				Transform parent = go.m_transform.m_parent;
				if (!ReferenceEquals(parent, null)) RemoveRef(parent.m_children, go.m_transform);
				MarkDestroyed(go);
				return;
			}
			Component c = obj as Component;
			if (c != null) {
				if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
				if (c.m_gameObject != null && c.m_gameObject.activeInHierarchy) Deactivate(c);
				if (c.m_awoken) CallMessage(c, "OnDestroy");
				if (!ReferenceEquals(c.m_gameObject, null)) RemoveRef(c.m_gameObject.m_components, c);
				ForgetComponent(c);
				return;
			}
			obj.m_destroyed = true;
		}

		static void CallOnDestroy(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
				if (c.m_awoken && !c.m_destroyed) CallMessage(c, "OnDestroy");
			foreach (Transform child in go.m_transform.m_children.ToArray())
				CallOnDestroy(child.gameObject);
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform child in go.m_transform.m_children.ToArray()) MarkDestroyed(child.gameObject);
			foreach (Component c in go.m_components) ForgetComponent(c);
			go.m_destroyed = true;
			RemoveRef(s_objects, go);
		}

		/// <summary>List.Remove by reference (Object.Equals treats every destroyed object as null).</summary>
		internal static void RemoveRef<T>(List<T> list, T item) where T : class
		{
			int i = list.FindIndex(x => ReferenceEquals(x, item));
			if (i >= 0) list.RemoveAt(i);
		}

		static void ForgetComponent(Component c)
		{
			c.m_running = false;
			c.m_destroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) s_invokes.RemoveAll(e => ReferenceEquals(e.target, mb));
		}

		// ---------------------------------------------------------------- levels

		internal static void LoadLevel(string name)
		{
			if (name == null || !s_scenes.ContainsKey(name)) {
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			s_pendingLevel = name;
		}

		static void LoadLevelNow(string name)
		{
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && go.m_transform.m_parent == null) DestroyNow(go);
			s_destroys.RemoveAll(p => p.obj.m_destroyed);
			try {
				s_scenes[name]();
			} catch (Exception e) {
				Debug.LogException(e);
			}
		}

		// ---------------------------------------------------------------- messages by name

		static readonly Dictionary<string, List<MethodInfo>> s_methods = new Dictionary<string, List<MethodInfo>>();
		static readonly object[] s_noArgs = new object[0];

		/// <summary>The methods of that name with argCount parameters, any visibility, declared on the script's class
		/// or its bases (most derived first; the stand-in's own engine classes are not searched). Cached per type.</summary>
		static List<MethodInfo> FindMethods(Type type, string name, int argCount)
		{
			string key = type.AssemblyQualifiedName + ":" + name + ":" + argCount;
			List<MethodInfo> found;
			if (s_methods.TryGetValue(key, out found)) return found;
			found = new List<MethodInfo>();
			for (Type t = type; t != null; t = t.BaseType) {
				if (t.Assembly == typeof(Host).Assembly && t.Namespace == "UnityEngine") break;
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argCount) found.Add(m);
			}
			s_methods[key] = found;
			return found;
		}
		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			List<MethodInfo> all = FindMethods(type, name, argCount);
			return all.Count > 0 ? all[0] : null;
		}

		static readonly object s_missing = new object();

		/// <summary>Calls the named method on the component (with the value if the method takes one argument);
		/// returns s_missing when there is no such method. Exceptions are logged like Unity's console.</summary>
		static object Invoke(Component c, string name, bool hasArg, object arg, bool message)
		{
			MethodInfo m = null;
			object[] args = s_noArgs;
			if (hasArg) {
				// the overload that takes the value as it is, else one it converts to
				foreach (MethodInfo candidate in FindMethods(c.GetType(), name, 1))
					if (arg == null || candidate.GetParameters()[0].ParameterType.IsInstanceOfType(arg)) { m = candidate; args = new object[] { arg }; break; }
				if (m == null) {
					foreach (MethodInfo candidate in FindMethods(c.GetType(), name, 1)) {
						try {
							args = new object[] { Convert.ChangeType(arg, candidate.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
							m = candidate;
							break;
						} catch (Exception) { }
					}
				}
				if (m == null) { m = FindMethod(c.GetType(), name, 0); args = s_noArgs; }
			} else {
				m = FindMethod(c.GetType(), name, 0);
				if (m == null && !message) {
					m = FindMethod(c.GetType(), name, 1);
					if (m != null) {
						Type pt = m.GetParameters()[0].ParameterType;
						args = new object[] { pt.IsValueType ? Activator.CreateInstance(pt) : null };
					}
				}
			}
			if (m == null) return s_missing;
			try {
				return m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException ?? e, c);
			} catch (Exception e) {
				Debug.LogException(e, c);
			}
			return null;
		}

		/// <summary>An engine message (Awake, Start, Update, ...) to one MonoBehaviour.</summary>
		static void CallMessage(Component c, string message)
		{
			if (c is MonoBehaviour) Invoke(c, message, false, null, true);
		}

		/// <summary>SendMessage: the named method on every MonoBehaviour of an active object; true if one had it.</summary>
		internal static bool SendToObject(GameObject go, string name, object value)
		{
			if (go.m_destroyed || !go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.m_components.ToArray()) {
				if (!(c is MonoBehaviour) || c.m_destroyed) continue;
				if (Invoke(c, name, value != null, value, false) != s_missing) received = true;
			}
			return received;
		}

		// ---------------------------------------------------------------- Invoke

		internal static void AddInvoke(MonoBehaviour target, string method, float time)
		{
			if (target.m_destroyed) return;
			s_invokes.Add(new InvokeEntry { target = target, method = method, at = s_time + Math.Max(0f, time) });
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_invokes.ToArray()) {
				if (!s_invokes.Contains(e) || e.at > s_time + 1e-6) continue;
				s_invokes.Remove(e);
				if (e.target.m_destroyed) continue;
				if (FindMethod(e.target.GetType(), e.method, 0) == null) {
					Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
					continue;
				}
				Invoke(e.target, e.method, false, null, true);
			}
		}

		// ---------------------------------------------------------------- input

		static void NextTouch()
		{
			if (s_touchQueue.Count > 0) {
				KeyValuePair<TouchPhase, Vector2> t = s_touchQueue.Dequeue();
				Input.SetTouch(t.Key, t.Value);
			} else Input.HoldOrRelease();
		}
	}
}
