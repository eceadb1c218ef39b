// Stands in for Unity's engine API (Camera, Renderer, SpriteRenderer, MeshRenderer, Material, Texture2D, Sprite,
// TextMesh, Font); not the real engine. Nothing is drawn: art and fonts are blank placeholders that have a
// name and a size, and the renderers keep what the scripts set (sprite, colour, material, text).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center }

	/// <summary>A camera; the scene's cameras are orthographic (as the game sets them), perspective is also handled.
	/// Screen points are pixels of Screen.width x Screen.height, inside the camera's viewport rect.</summary>
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float depth;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		Rect m_rect = new Rect(0, 0, 1, 1);

		/// <summary>The first enabled camera on an active object tagged "MainCamera"; if none is tagged, the first
		/// enabled camera made.</summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in allCameras) {
					if (c.gameObject.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (GameObject go in Host.AllObjects) {
					if (!go.activeInHierarchy) continue;
					foreach (Component c in go.m_components)
						if (c is Camera && ((Camera)c).enabled && !c.m_destroyed) list.Add((Camera)c);
				}
				return list.ToArray();
			}
		}

		public Rect rect { get { return m_rect; } set { m_rect = value; } }
		public Rect pixelRect
		{
			get { return new Rect(m_rect.x * Screen.width, m_rect.y * Screen.height, m_rect.width * Screen.width, m_rect.height * Screen.height); }
		}
		public float aspect { get { Rect r = pixelRect; return r.height == 0f ? 1f : r.width / r.height; } }

		float HalfHeight(float distance)
		{
			return orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		/// <summary>x, y in viewport (0..1), z = distance in front of the camera.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float hh = HalfHeight(v.z), hw = hh * aspect;
			Vector3 local = new Vector3((v.x * 2f - 1f) * hw, (v.y * 2f - 1f) * hh, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float hh = HalfHeight(local.z), hw = hh * aspect;
			if (hh == 0f || hw == 0f) return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3(local.x / hw * 0.5f + 0.5f, local.y / hh * 0.5f + 0.5f, local.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 s)
		{
			Rect r = pixelRect;
			return new Vector3(r.width == 0f ? 0f : (s.x - r.x) / r.width, r.height == 0f ? 0f : (s.y - r.y) / r.height, s.z);
		}
		public Vector3 ViewportToScreenPoint(Vector3 v)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }

		/// <summary>Orthographic: from the near plane straight along the camera's forward; perspective: from the camera.</summary>
		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
		public Ray ViewportPointToRay(Vector3 v)
		{
			if (orthographic) {
				Vector3 origin = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
				return new Ray(origin, transform.rotation * Vector3.forward);
			}
			Vector3 far = ViewportToWorldPoint(new Vector3(v.x, v.y, 1f));
			return new Ray(transform.position, far - transform.position);
		}
	}

	public class Material : Object
	{
		internal Renderer m_owner;   // the renderer whose own copy this is (renderer.material)
		public Color color = Color.white;

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
		}
		public Material() { name = "Default-Material"; }
	}

	/// <summary>A renderer draws nothing; it keeps enabled and its materials (a default one to start with). renderer.material gives this renderer its
	/// own copy of the shared material the first time it is read, as Unity does.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		internal Material m_material = new Material();   // each renderer starts with a default material of its own

		public Material sharedMaterial { get { return m_material; } }
		public Material material
		{
			get
			{
				if (m_material == null) m_material = new Material();
				if (!ReferenceEquals(m_material.m_owner, this)) {
					Material own = new Material(m_material);
					own.name = m_material.name + " (Instance)";
					own.m_owner = this;
					m_material = own;
				}
				return m_material;
			}
			set { m_material = value; }
		}

		/// <summary>World box: the local box moved to the position and scaled by lossyScale (rotation ignored).</summary>
		public Bounds bounds
		{
			get
			{
				Bounds local = LocalBounds();
				Vector3 s = transform.lossyScale;
				Vector3 size = Vector3.Scale(s, local.size);
				return new Bounds(transform.position + Vector3.Scale(s, local.center), new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)));
			}
		}
		internal virtual Bounds LocalBounds()
		{
			TextMesh text = GetComponent<TextMesh>();
			return text != null ? text.LocalBounds() : new Bounds(Vector3.zero, Vector3.zero);
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		internal override Bounds LocalBounds() { return sprite != null ? sprite.bounds : new Bounds(Vector3.zero, Vector3.zero); }
	}

	public class Texture : Object
	{
		internal int m_width, m_height;
		public virtual int width { get { return m_width; } }
		public virtual int height { get { return m_height; } }
	}

	/// <summary>A blank texture: only a name and a size.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { m_width = width; m_height = height; }
		public Texture2D() : this(2, 2) { }
	}

	/// <summary>A placeholder sprite: name, rect in its texture, pivot and size in world units.</summary>
	public class Sprite : Object
	{
		internal Texture2D m_texture;
		internal Rect m_rect;
		internal Vector2 m_pivot;          // in pixels from the rect's lower left corner
		internal float m_pixelsToUnits = 100f;

		public Texture2D texture { get { return m_texture; } }
		public Rect rect { get { return m_rect; } }
		public Bounds bounds
		{
			get
			{
				Vector3 size = new Vector3(m_rect.width / m_pixelsToUnits, m_rect.height / m_pixelsToUnits, 0f);
				Vector3 center = new Vector3((m_rect.width / 2f - m_pivot.x) / m_pixelsToUnits, (m_rect.height / 2f - m_pivot.y) / m_pixelsToUnits, 0f);
				return new Bounds(center, size);
			}
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsToUnits)
		{
			Sprite s = new Sprite();
			s.m_texture = texture;
			s.m_rect = rect;
			s.m_pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			s.m_pixelsToUnits = pixelsToUnits <= 0f ? 100f : pixelsToUnits;
			s.name = texture != null ? texture.name : "";
			return s;
		}
	}

	/// <summary>A placeholder font: only a name.</summary>
	public class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }
	}

	/// <summary>Keeps the text and its look; its bounds (through the MeshRenderer) are estimated from the text:
	/// each character half as wide as high, a line characterSize * fontSize / 10 high (fontSize 0 counts as 13).</summary>
	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public float characterSize = 1f;
		public float lineSpacing = 1f;
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public TextAlignment alignment = TextAlignment.Left;
		public Color color = Color.white;

		internal Bounds LocalBounds()
		{
			string[] lines = (text ?? "").Split('\n');
			int longest = 0;
			foreach (string l in lines) if (l.Length > longest) longest = l.Length;
			float lineHeight = characterSize * (fontSize > 0 ? fontSize : 13) / 10f;
			float w = longest * lineHeight * 0.5f, h = lines.Length * lineHeight * lineSpacing;
			int col = (int)anchor % 3, row = (int)anchor / 3;
			float cx = col == 0 ? w / 2f : (col == 1 ? 0f : -w / 2f);
			float cy = row == 0 ? -h / 2f : (row == 1 ? 0f : h / 2f);
			return new Bounds(new Vector3(cx, cy, 0f), new Vector3(w, h, 0f));
		}
	}
}
