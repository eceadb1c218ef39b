// The scene builders: they play the part of the game's two Unity scene files and no more. Each one creates the
// GameObjects with the game's own components and sets the fields that the Inspector would have set (AppScene.cs
// holds the big one). Art, fonts and sounds are blank placeholders that have only a name.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The first scene: the logo intro (anIntroController), which loads AppScene when the logo has played.</summary>
	public const string Intro = "Intro";
	public const string App = "AppScene";

	/// <summary>The layer of everything anInterfaceController picks with its raycast.</summary>
	const int InterfaceLayer = anInterfaceController.defaultLayerId;

	/// <summary>Makes both scenes loadable by Application.LoadLevel, as the build settings would.</summary>
	public static void Register()
	{
		Host.RegisterScene(Intro, BuildIntro);
		Host.RegisterScene(App, BuildApp);
	}

	static void BuildIntro()
	{
		GameObject scene = Holder(Intro);
		GameObject cam = MainCamera(scene.transform);

		GameObject intro = Obj("anIntroController", scene.transform, 0f, 0f);
		anIntroController controller = intro.AddComponent<anIntroController>();
		Picture("Logo", intro.transform, 0f, 1f, 0f, Art("logo", 4f, 4f));
		controller.loadingLabel = Text("LoadingLabel", intro.transform, 0f, -4f, 0f, string.Empty);

		GameObject bridge = Obj("anAndroidBridge", scene.transform, 0f, 0f);
		bridge.AddComponent<anAndroidBridge>();

		Wake(scene, cam, bridge, intro);
	}

	// ------------------------------------------------------------------ the scene file's parts

	/// <summary>Everything of a scene is built under this inactive object, so that nothing wakes before all
	/// fields are set (Unity reads the whole scene before the first Awake).</summary>
	static GameObject Holder(string name)
	{
		GameObject holder = new GameObject(name + " (loading)");
		holder.SetActive(false);
		return holder;
	}

	/// <summary>Takes the scene's root objects out of the holder in this order: their Awake runs then.</summary>
	static void Wake(GameObject holder, params GameObject[] roots)
	{
		foreach (GameObject root in roots) {
			root.transform.parent = null;
		}
		Object.DestroyImmediate(holder);
	}

	/// <summary>The main camera: orthographic, 8 units from the centre to the top, at z = -10 looking along +z.</summary>
	static GameObject MainCamera(Transform parent)
	{
		GameObject go = Obj("Main Camera", parent, 0f, 0f, -10f);
		go.tag = "MainCamera";
		UnityEngine.Camera cam = go.AddComponent<UnityEngine.Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 8f;
		cam.clearFlags = CameraClearFlags.SolidColor;
		go.AddComponent<AudioListener>();
		return go;
	}

	/// <summary>An object under parent at the local position (the parent is set before any component is added).</summary>
	static GameObject Obj(string name, Transform parent, float x, float y, float z = 0f)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>A blank placeholder picture of w x h world units.</summary>
	static Sprite Art(string name, float w = 1f, float h = 1f)
	{
		Texture2D texture = new Texture2D(Mathf.Max(1, (int)(w * 100f)), Mathf.Max(1, (int)(h * 100f)));
		texture.name = name;
		return Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f);
	}

	static Sprite[] Arts(string name, int count, float w = 1f, float h = 1f)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) {
			sprites[i] = Art(name + " " + (i + 1), w, h);
		}
		return sprites;
	}

	static AudioClip Sound(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	static Material Paint(string name)
	{
		Material material = new Material();
		material.name = name;
		return material;
	}

	static SpriteRenderer Picture(GameObject go, Sprite sprite)
	{
		SpriteRenderer painter = go.AddComponent<SpriteRenderer>();
		painter.sprite = sprite;
		return painter;
	}

	static SpriteRenderer Picture(string name, Transform parent, float x, float y, float z, Sprite sprite)
	{
		return Picture(Obj(name, parent, x, y, z), sprite);
	}

	static TextMesh Text(string name, Transform parent, float x, float y, float z, string text)
	{
		TextMesh label = Obj(name, parent, x, y, z).AddComponent<TextMesh>();
		label.text = text;
		label.anchor = TextAnchor.MiddleCenter;
		label.alignment = TextAlignment.Center;
		label.characterSize = 0.1f;
		label.fontSize = 40;
		label.font = new Font("font");
		return label;
	}

	/// <summary>A text that shows entry index of a LanguageScript table in the current language.</summary>
	static TextMesh Text(string name, Transform parent, float x, float y, float z, LanguageScript.StringType type, int index)
	{
		TextMesh label = Text(name, parent, x, y, z, string.Empty);
		aLanguageLabel language = label.gameObject.AddComponent<aLanguageLabel>();
		language.type = type;
		language.index = index;
		return label;
	}

	/// <summary>An aButton2 on the interface layer: its sprites for each state, a BoxCollider of w x h, its index,
	/// and the component told of its presses (the delegate object is that component's object).</summary>
	static aButton2 Button(string name, Transform parent, float x, float y, int index, Component receiver, string art = "button", float w = 3f, float h = 1f, float z = -0.1f)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.layer = InterfaceLayer;
		Sprite[] states = { Art(art, w, h), Art(art + " pressed", w, h), Art(art + " disabled", w, h) };
		Picture(go, states[0]);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(w, h, 0.1f);
		aButton2 button = go.AddComponent<aButton2>();
		button.index = index;
		button.stateSprites = states;
		button.colorScheme = 0;
		button.stateColors = new Color[3];
		if (receiver != null) {
			button.delegateObject = receiver.gameObject;
			button.buttonDelegate = receiver;
		}
		return button;
	}

	/// <summary>A button whose label (a TextMesh under it) is entry index of LanguageScript's table type.</summary>
	static aButton2 Button(string name, Transform parent, float x, float y, int index, Component receiver, LanguageScript.StringType type, int labelIndex, float w = 3f, float h = 1f)
	{
		aButton2 button = Button(name, parent, x, y, index, receiver, "button", w, h);
		Text(name + "Label", button.transform, 0f, 0f, -0.05f, string.Empty);
		aLanguageButton language = button.gameObject.AddComponent<aLanguageButton>();
		language.type = type;
		language.index = labelIndex;
		return button;
	}

	/// <summary>A button whose label the game sets itself; the label is returned.</summary>
	static TextMesh LabelledButton(string name, Transform parent, float x, float y, int index, Component receiver, float w = 4f, float h = 1f)
	{
		aButton2 button = Button(name, parent, x, y, index, receiver, "button", w, h);
		return Text(name + "Label", button.transform, 0f, 0f, -0.05f, string.Empty);
	}

	/// <summary>A picture that shows one of sprites (aSpritePack, or aStateSprite).</summary>
	static T Pack<T>(string name, Transform parent, float x, float y, float z, Sprite[] sprites, int index = -1) where T : aSpritePack
	{
		GameObject go = Obj(name, parent, x, y, z);
		SpriteRenderer painter = Picture(go, index >= 0 ? sprites[index] : null);
		T pack = go.AddComponent<T>();
		pack.sprites = sprites;
		pack.painter = painter;
		pack.spriteIndex = index;
		return pack;
	}

	/// <summary>A turning ring of sprites (BoostSelection2), hidden until it begins.</summary>
	static BoostSelection2 Selection(string name, Transform parent, float x, float y)
	{
		GameObject go = Obj(name, parent, x, y, -0.1f);
		BoostSelection2 selection = go.AddComponent<BoostSelection2>();
		selection.items = new SpriteRenderer[] { Picture("Spark", go.transform, 0.6f, 0f, 0f, Art("selection spark", 0.3f, 0.3f)) };
		selection.initPosition = new Vector3(0.6f, 0f, 0f);
		selection.orbSpeed = new float[] { 180f };
		go.SetActive(false);
		return selection;
	}
}
