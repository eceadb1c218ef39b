// Plays the engine's own part for the stand-in of Unity's engine API (not the real engine, and not a Unity API):
// the frame loop that calls the scripts' messages in Unity's order, Invoke timers, coroutines, deferred Destroy,
// Application.LoadLevel through registered scene builders, and the queued touches that Input reports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60f;

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static readonly List<string> s_sceneOrder = new List<string>();
		static readonly List<Pending> s_destroys = new List<Pending>();
		static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly Queue<KeyValuePair<TouchPhase, Vector2>> s_touchQueue = new Queue<KeyValuePair<TouchPhase, Vector2>>();
		static string s_pendingLevel;

		// clock (read by Time)
		internal static int s_frameCount;
		internal static double s_time, s_realTime, s_levelLoadTime;
		internal static float s_timeScale = 1f;

		// screen (read by Screen)
		internal static int s_screenWidth = 640, s_screenHeight = 960;
		internal static string s_loadedLevelName = "";
		internal static int s_loadedLevel = -1;

		class Pending { public Object obj; public double at; }
		class InvokeEntry { public MonoBehaviour target; public string method; public double at; public float repeat; }

		// ---------------------------------------------------------------- public host API

		/// <summary>Every live GameObject (active or not), in creation order.</summary>
		public static IEnumerable<GameObject> AllObjects { get { return s_objects.ToArray(); } }

		/// <summary>Sets Screen.width / Screen.height (default 640 x 960).</summary>
		public static void SetScreenSize(int w, int h) { s_screenWidth = w; s_screenHeight = h; }

		/// <summary>Makes a scene loadable by Application.LoadLevel(name) (and by its index, in registration order).</summary>
		public static void RegisterScene(string name, Action build)
		{
			if (!s_scenes.ContainsKey(name)) s_sceneOrder.Add(name);
			s_scenes[name] = build;
		}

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

		/// <summary>Destroys every object at once and resets the clock, input, invokes, coroutines, pending
		/// destroys and level load. Registered scenes and the screen size stay.</summary>
		public static void Clear()
		{
			for (int pass = 0; pass < 10 && s_objects.Count > 0; pass++)
				foreach (GameObject go in s_objects.ToArray())
					if (!go.m_destroyed && go.m_transform.m_parent == null) DestroyNow(go);
			foreach (GameObject go in s_objects.ToArray()) MarkDestroyed(go);
			s_objects.Clear();
			s_destroys.Clear();
			s_invokes.Clear();
			s_coroutines.Clear();
			s_touchQueue.Clear();
			s_pendingLevel = null;
			s_frameCount = 0;
			s_time = s_realTime = s_levelLoadTime = 0;
			s_timeScale = 1f;
			s_loadedLevelName = "";
			s_loadedLevel = -1;
			Input.Reset();
		}

		/// <summary>One frame, in Unity's order: Start (components not started yet), FixedUpdate, Update, Invoke
		/// timers, coroutines, LateUpdate, then deferred Destroy (OnDisable, OnDestroy), then a pending LoadLevel.</summary>
		public static void Frame()
		{
			s_frameCount++;
			s_realTime = s_frameCount * (double)FrameTime;
			s_time += FrameTime * s_timeScale;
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
			RunCoroutines();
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

		static void Broadcast(GameObject[] objects, string message)
		{
			foreach (GameObject go in objects)
				foreach (Component c in go.m_components.ToArray())
					if (c.m_started && Runs(c)) CallMessage(c, message);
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

		/// <summary>The component stops running: OnDisable; an inactive object also loses its coroutines.</summary>
		internal static void Deactivate(Component c, bool objectInactive)
		{
			if (c.m_running) {
				c.m_running = false;
				c.EngineDisable();
				CallMessage(c, "OnDisable");
			}
			if (objectInactive && c is MonoBehaviour) StopCoroutines((MonoBehaviour)c, null, null, null);
		}

		internal static void PropagateActive(GameObject go, bool active)
		{
			foreach (Component c in go.m_components.ToArray()) {
				if (active) {
					if (!go.activeInHierarchy) return;
					Activate(c);
				} else Deactivate(c, true);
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
				if (c.m_gameObject != null && c.m_gameObject.activeInHierarchy) Deactivate(c, true);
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
			if (mb != null) {
				s_invokes.RemoveAll(e => ReferenceEquals(e.target, mb));
				StopCoroutines(mb, null, null, null);
			}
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
		internal static void LoadLevel(int index)
		{
			if (index < 0 || index >= s_sceneOrder.Count) {
				Debug.LogError("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			s_pendingLevel = s_sceneOrder[index];
		}

		static void LoadLevelNow(string name)
		{
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && go.m_transform.m_parent == null && !go.m_dontDestroyOnLoad) DestroyNow(go);
			s_destroys.RemoveAll(p => p.obj.m_destroyed);
			s_loadedLevelName = name;
			s_loadedLevel = s_sceneOrder.IndexOf(name);
			s_levelLoadTime = s_time;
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
				object result = m.Invoke(c, args);
				IEnumerator routine = result as IEnumerator;
				if (routine != null && c is MonoBehaviour && name != "StartCoroutine") return StartCoroutine((MonoBehaviour)c, routine, name);
				return result;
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

		/// <summary>For MonoBehaviour.StartCoroutine(string): the method's return value (null if missing).</summary>
		internal static object CallMethod(MonoBehaviour c, string name, bool hasArg, object arg)
		{
			MethodInfo m = FindMethod(c.GetType(), name, hasArg ? 1 : 0) ?? FindMethod(c.GetType(), name, hasArg ? 0 : 1);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? s_noArgs : new object[] { arg };
			try {
				return m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException ?? e, c);
			} catch (Exception e) {
				Debug.LogException(e, c);
			}
			return null;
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

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			return null;
		}

		// ---------------------------------------------------------------- Invoke

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			if (target.m_destroyed) return;
			s_invokes.Add(new InvokeEntry { target = target, method = method, at = s_time + Math.Max(0f, time), repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			s_invokes.RemoveAll(e => ReferenceEquals(e.target, target) && (method == null || e.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return s_invokes.Exists(e => ReferenceEquals(e.target, target) && (method == null || e.method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_invokes.ToArray()) {
				if (!s_invokes.Contains(e) || e.at > s_time + 1e-6) continue;
				if (e.target.m_destroyed) { s_invokes.Remove(e); continue; }
				if (e.repeat > 0f) e.at += e.repeat;
				else s_invokes.Remove(e);
				if (FindMethod(e.target.GetType(), e.method, 0) == null) {
					Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
					continue;
				}
				Invoke(e.target, e.method, false, null, true);
			}
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (owner.m_destroyed || owner.m_gameObject == null || !owner.m_gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_routine = routine, m_owner = owner, m_methodName = methodName };
			s_coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine, Coroutine coroutine)
		{
			foreach (Coroutine co in s_coroutines.ToArray()) {
				if (!ReferenceEquals(co.m_owner, owner)) continue;
				if (methodName != null && co.m_methodName != methodName) continue;
				if (routine != null && !ReferenceEquals(co.m_routine, routine)) continue;
				if (coroutine != null && !ReferenceEquals(co, coroutine)) continue;
				co.m_done = true;
				s_coroutines.Remove(co);
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_coroutines.ToArray()) {
				if (co.m_done || co.m_lastStepFrame == s_frameCount) continue;
				if (co.m_owner.m_destroyed) { co.m_done = true; continue; }
				Step(co);
			}
			s_coroutines.RemoveAll(co => co.m_done);
		}

		static void Step(Coroutine co)
		{
			Coroutine child = co.m_wait as Coroutine;
			if (child != null && !child.m_done) return;
			if (co.m_wait is WaitForSeconds && co.m_resumeAt > s_time + 1e-6) return;
			co.m_lastStepFrame = s_frameCount;
			bool more;
			try {
				more = co.m_routine.MoveNext();
			} catch (Exception e) {
				Debug.LogException(e, co.m_owner);
				more = false;
			}
			if (!more || co.m_done) {
				co.m_done = true;
				// a coroutine that waits for this one goes on at once, as in Unity
				foreach (Coroutine waiting in s_coroutines.ToArray())
					if (!waiting.m_done && ReferenceEquals(waiting.m_wait, co) && waiting.m_lastStepFrame != s_frameCount) Step(waiting);
				return;
			}
			object current = co.m_routine.Current;
			co.m_wait = current;
			WaitForSeconds wait = current as WaitForSeconds;
			if (wait != null) co.m_resumeAt = s_time + wait.m_Seconds;
			IEnumerator nested = current as IEnumerator;
			if (nested != null) co.m_wait = StartCoroutine(co.m_owner, nested, null);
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
