// Stands in for Unity's engine API (UnityEngine.Object: names, "fake null", Destroy, Instantiate); not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;
		internal int m_instanceId = ++s_nextId;
		internal bool m_destroyed;
		string m_name = "";

		public virtual string name { get { return m_name; } set { m_name = value ?? ""; } }

		// Unity's "fake null": a destroyed object equals null
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && m_destroyed); }
		public override int GetHashCode() { return m_instanceId; }
		public override string ToString() { return (m_destroyed ? "null" : name) + " (" + GetType().FullName + ")"; }

		/// <summary>Removes a GameObject, component or asset at the end of the frame (or t seconds later).</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Host.QueueDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj)) return;
			Host.DestroyNow(obj);
		}

		/// <summary>Clones a GameObject (with components, field values and children) or a component's GameObject
		/// (returning the clone's matching component); other objects are copied memberwise.</summary>
		public static Object Instantiate(Object original)
		{
			CheckOriginal(original);
			return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			CheckOriginal(original);
			return Cloner.Clone(original, true, position, rotation);
		}
		static void CheckOriginal(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
		}

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
		internal void NewIdentity() { m_instanceId = ++s_nextId; m_destroyed = false; }
	}

	/// <summary>Instantiate's copy: builds the clone hierarchy, then copies every component's serializable fields,
	/// pointing references into the original hierarchy at the matching cloned parts, then wakes the clone.</summary>
	static class Cloner
	{
		/// <summary>
		/// These flags include NonPublic, and FieldsOf checks for no serialization attribute.
		/// Instantiate here therefore copies private fields too, unlike Unity, where a private
		/// field without SerializeField keeps the clone's own initial value.
		/// </summary>
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, List<FieldInfo>> s_fields = new Dictionary<Type, List<FieldInfo>>();

		internal static Object Clone(Object original, bool setPose, Vector3 position, Quaternion rotation)
		{
			GameObject srcGo = original as GameObject;
			if (ReferenceEquals(srcGo, null) && original is Component) srcGo = ((Component)original).gameObject;
			if (ReferenceEquals(srcGo, null)) {
				Object copy = original.ShallowCopy();
				copy.NewIdentity();
				copy.name = original.name + "(Clone)";
				if (copy is Material) ((Material)copy).m_owner = null;
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneShell(srcGo, null, map);
			root.name = srcGo.name + "(Clone)";
			Transform t = root.transform;
			t.m_localPosition = setPose ? position : srcGo.transform.position;
			t.m_localRotation = setPose ? rotation : srcGo.transform.rotation;
			t.m_localScale = srcGo.transform.localScale;
			foreach (KeyValuePair<object, object> pair in map) {
				Component src = pair.Key as Component;
				if (src != null && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			}
			if (root.activeInHierarchy) Host.PropagateActive(root, true);
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CloneShell(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.m_activeSelf = src.m_activeSelf;
			go.layer = src.layer;
			go.tag = src.tag;
			map[src] = go;
			map[src.transform] = go.transform;
			Transform st = src.transform, t = go.transform;
			t.m_localPosition = st.m_localPosition;
			t.m_localRotation = st.m_localRotation;
			t.m_localScale = st.m_localScale;
			foreach (Component c in src.m_components) {
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
			}
			if (parent != null) {
				t.m_parent = parent;
				parent.m_children.Add(t);
			}
			foreach (Transform child in st.m_children.ToArray())
				CloneShell(child.gameObject, t, map);
			return go;
		}

		static List<FieldInfo> FieldsOf(Type type)
		{
			List<FieldInfo> list;
			if (s_fields.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(Fields)) {
					if (f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (f.Name.StartsWith("<") && t.Namespace != "UnityEngine") continue;   // property backing fields are not serialized
					list.Add(f);
				}
			}
			s_fields[type] = list;
			return list;
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			if (src is Behaviour) ((Behaviour)dst).m_enabled = ((Behaviour)src).m_enabled;
			foreach (FieldInfo f in FieldsOf(src.GetType())) {
				object value;
				if (TryCopy(f.FieldType, f.GetValue(src), map, 0, out value)) f.SetValue(dst, value);
			}
		}

		// What Unity's serializer carries over: plain values, structs, strings, engine objects (re-pointed into the
		// clone), arrays and lists of those, [Serializable] classes. Anything else keeps the clone's own initial value.
		static bool TryCopy(Type type, object value, Dictionary<object, object> map, int depth, out object result)
		{
			result = value;
			if (depth > 7) return false;
			if (value == null)
				return typeof(Object).IsAssignableFrom(type) || type == typeof(string) || type.IsArray
					|| (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
					|| (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type));
			if (value is Object) {
				object mapped;
				if (map.TryGetValue(value, out mapped)) result = mapped;
				return true;
			}
			Type vt = value.GetType();
			if (vt.IsPrimitive || vt.IsEnum || vt == typeof(string) || vt == typeof(decimal)) return true;
			if (vt.IsValueType) return true;
			if (vt.IsArray && vt.GetArrayRank() == 1) {
				Type et = vt.GetElementType();
				Array a = (Array)value, copy = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++) {
					object e;
					if (!TryCopy(et, a.GetValue(i), map, depth + 1, out e)) return false;
					copy.SetValue(e, i);
				}
				result = copy;
				return true;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>)) {
				Type et = vt.GetGenericArguments()[0];
				IList list = (IList)value, copy = (IList)Activator.CreateInstance(vt);
				foreach (object item in list) {
					object e;
					if (!TryCopy(et, item, map, depth + 1, out e)) return false;
					copy.Add(e);
				}
				result = copy;
				return true;
			}
			if (vt.IsClass && vt.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(vt)
				&& !typeof(IEnumerable).IsAssignableFrom(vt) && vt.Namespace != "System" && !(vt.Namespace ?? "").StartsWith("System.")) {
				object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
				foreach (FieldInfo f in FieldsOf(vt)) {
					object v;
					if (TryCopy(f.FieldType, f.GetValue(value), map, depth + 1, out v)) f.SetValue(copy, v);
				}
				result = copy;
				return true;
			}
			return false;
		}
	}
}
