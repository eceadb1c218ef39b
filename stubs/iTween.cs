// Stands in for iTween (the tweening asset for Unity, an outside asset; not its code): only the static calls the
// game's scripts make. As in iTween, each tween is an iTween component added to the tweened GameObject. It waits
// its "delay", then runs for its "time" (default 1 s) over frames (Time.deltaTime) with a linear ease (the scripts
// set no easetype), and when done sends "oncomplete" to "oncompletetarget" (default: the tweened object) with
// "oncompleteparams", by SendMessage. Hash keys are case-insensitive; int and double values count as floats.
// When a tween starts (in Start, before any Update of that frame, or after its delay), it replaces a running tween
// of the same kind (move to, move by, scale to, ...) on that object. Positions are world positions unless
// "islocal" (or iTween.Defaults.isLocal) says local. FadeTo acts on the object and its children; the alpha is
// that of a SpriteRenderer's colour, else of the renderer's material (a TextMesh's text included). The *Update
// calls move a step toward the target each time they are called: the share Time.deltaTime / time of what is
// left, all of it when time is 0.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>Settings used when a hash does not give them.</summary>
	public static class Defaults
	{
		public static bool isLocal = false;
	}

	[NonSerialized] string type, method;   // kind of tween: "move", "scale", "rotate", "color" and "to" / "by"
	[NonSerialized] Hashtable args;
	[NonSerialized] float time, delay, waited, runningTime;
	[NonSerialized] bool isLocal, running, disposed;
	[NonSerialized] Vector3 from, to, applied;
	[NonSerialized] float fromAlpha, toAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0) {
			Debug.LogError("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		for (int i = 0; i < args.Length - 1; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// ---------------------------------------------------------------- tweens over time

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
	public static void MoveBy(GameObject target, Vector3 amount, float time) { MoveBy(target, Hash("amount", amount, "time", time)); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "move", "by"); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
	/// <summary>To the given angles ("x", "y", "z" in degrees; the others stay), the short way round.</summary>
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
	/// <summary>By the given turns ("x", "y", "z": 0.25 is a quarter turn) about the object's own axes.</summary>
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotate", "by"); }
	public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
	/// <summary>Fades the object and each of its children; only the object's own tween calls back.</summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		args = Clean(args);
		foreach (Transform child in target.transform) {
			Hashtable childArgs = (Hashtable)args.Clone();
			childArgs["ischild"] = true;
			FadeTo(child.gameObject, childArgs);
		}
		Launch(target, args, "color", "to");
	}

	static void Launch(GameObject target, Hashtable args, string type, string method)
	{
		args = Clean(args);
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.method = method;
		tween.args = args;
		tween.time = Float(args, "time", 1f);
		tween.delay = Float(args, "delay", 0f);
		// read now, as the scripts set Defaults.isLocal only around their calls
		tween.isLocal = args.Contains("islocal") ? (bool)args["islocal"] : Defaults.isLocal;
	}

	/// <summary>A copy with lower-case keys.</summary>
	static Hashtable Clean(Hashtable args)
	{
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry e in args) clean[e.Key is string ? ((string)e.Key).ToLowerInvariant() : e.Key] = e.Value;
		return clean;
	}

	static float Float(Hashtable args, string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key], System.Globalization.CultureInfo.InvariantCulture) : otherwise;
	}

	/// <summary>As in the engine, a new component's Start comes before any Update of the frame: a tween without a
	/// delay starts there.</summary>
	void Start()
	{
		if (type != null && delay <= 0f) Begin();
	}

	void Update()
	{
		if (disposed) return;
		if (type == null) {
			// a copy made by Instantiate: the tween itself is not copied, as in Unity
			Dispose();
			return;
		}
		if (!running) {
			if (waited + 1e-4f < delay) {
				waited += Time.deltaTime;
				return;
			}
			Begin();
			if (disposed) return;
		} else {
			runningTime += Time.deltaTime;
		}
		float percentage = time > 0f ? Mathf.Clamp01(runningTime / time) : 1f;
		Apply(percentage);
		if (percentage >= 1f) {
			Dispose();
			CallBack("oncomplete");
		}
	}

	/// <summary>The tween starts: a running one of the same kind gives way (or this one, if it is the same
	/// tween again), and the start values are read.</summary>
	void Begin()
	{
		foreach (iTween other in GetComponents<iTween>()) {
			if (other == this || !other.running || other.disposed || other.type != type || other.method != method) continue;
			if (SameArgs(other.args, args)) {
				Dispose();
				return;
			}
			other.Dispose();
		}
		running = true;
		switch (type) {
		case "move":
			from = isLocal ? transform.localPosition : transform.position;
			to = method == "to" ? (Vector3)args["position"] : (Vector3)args["amount"];
			break;
		case "scale":
			from = transform.localScale;
			to = (Vector3)args["scale"];
			break;
		case "rotate":
			from = isLocal ? transform.localEulerAngles : transform.eulerAngles;
			if (method == "to") {
				to = new Vector3(Float(args, "x", from.x), Float(args, "y", from.y), Float(args, "z", from.z));
			} else {
				to = new Vector3(Float(args, "x", 0f), Float(args, "y", 0f), Float(args, "z", 0f)) * 360f;
			}
			break;
		case "color":
			fromAlpha = GetAlpha(gameObject);
			toAlpha = Float(args, "alpha", fromAlpha);
			break;
		}
	}

	void Apply(float p)
	{
		switch (type) {
		case "move":
			if (method == "to") {
				SetPosition(transform, Vector3.Lerp(from, to, p), isLocal);
			} else {
				// by: the share of the amount not moved yet, along the object's own axes
				transform.Translate(to * p - applied, Space.Self);
				applied = to * p;
			}
			break;
		case "scale":
			transform.localScale = Vector3.Lerp(from, to, p);
			break;
		case "rotate":
			if (method == "to") {
				Vector3 angles = new Vector3(Mathf.LerpAngle(from.x, to.x, p), Mathf.LerpAngle(from.y, to.y, p), Mathf.LerpAngle(from.z, to.z, p));
				if (isLocal) transform.localEulerAngles = angles;
				else transform.eulerAngles = angles;
			} else {
				transform.Rotate(to * p - applied, Space.Self);
				applied = to * p;
			}
			break;
		case "color":
			SetAlpha(gameObject, Mathf.Lerp(fromAlpha, toAlpha, p));
			break;
		}
	}

	void Dispose()
	{
		disposed = true;
		running = false;
		Destroy(this);
	}

	void CallBack(string key)
	{
		if (!args.Contains(key) || args.Contains("ischild")) return;
		GameObject target = args.Contains(key + "target") ? (GameObject)args[key + "target"] : gameObject;
		if (target == null) return;
		target.SendMessage((string)args[key], args.Contains(key + "params") ? args[key + "params"] : null, SendMessageOptions.DontRequireReceiver);
	}

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!b.Contains(e.Key) || !Equals(b[e.Key], e.Value)) return false;
		return true;
	}

	// ---------------------------------------------------------------- steps toward a target, once per call

	public static void MoveUpdate(GameObject target, Vector3 position, float time) { MoveUpdate(target, Hash("position", position, "time", time)); }
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		args = Clean(args);
		bool local = args.Contains("islocal") ? (bool)args["islocal"] : Defaults.isLocal;
		Transform t = target.transform;
		Vector3 current = local ? t.localPosition : t.position;
		SetPosition(t, Vector3.Lerp(current, (Vector3)args["position"], Step(args)), local);
	}

	public static void ScaleUpdate(GameObject target, Vector3 scale, float time)
	{
		Transform t = target.transform;
		t.localScale = Vector3.Lerp(t.localScale, scale, Step(Hash("time", time)));
	}

	/// <summary>Steps the object and each of its children.</summary>
	public static void FadeUpdate(GameObject target, float alpha, float time)
	{
		foreach (Transform child in target.transform) FadeUpdate(child.gameObject, alpha, time);
		SetAlpha(target, Mathf.Lerp(GetAlpha(target), alpha, Step(Hash("time", time))));
	}

	static float Step(Hashtable args)
	{
		float time = Float(args, "time", 1f);
		return time > 0f ? Mathf.Clamp01(Time.deltaTime / time) : 1f;
	}

	// ---------------------------------------------------------------- what a tween changes

	static void SetPosition(Transform t, Vector3 position, bool local)
	{
		if (local) t.localPosition = position;
		else t.position = position;
	}

	static float GetAlpha(GameObject go)
	{
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		if (sprite != null) return sprite.color.a;
		Renderer renderer = go.GetComponent<Renderer>();
		return renderer != null ? renderer.material.color.a : 1f;
	}

	static void SetAlpha(GameObject go, float alpha)
	{
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		if (sprite != null) {
			Color c = sprite.color;
			c.a = alpha;
			sprite.color = c;
			return;
		}
		Renderer renderer = go.GetComponent<Renderer>();
		if (renderer != null) {
			Color c = renderer.material.color;
			c.a = alpha;
			renderer.material.color = c;
		}
	}
}
