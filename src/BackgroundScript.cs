/*
 * Picks the background sprite and the aSpritePack frame from the screen's height-to-width ratio in
 * Awake. Static helpers act on the last constructed instance through Default.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour {

	public Sprite backgroundIPad;
	public Sprite backgroundIPhone5;

	private SpriteRenderer spriteRenderer;
	public bool forceIPhone;

	public aSpritePack backgroundPart;
	private static BackgroundScript Default;
	public BackgroundScript() { Default = this; }

	void Awake() {
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		float ratio = (float)Screen.height / (float)Screen.width;
		// Tall screens get the iPhone 5 art: 1136×640 gives 1.775, which is above 1.66, while
		// 1024×768 gives 1.33 and keeps the iPad art.
		if (ratio > 1.66f || forceIPhone) {
			spriteRenderer.sprite = backgroundIPhone5;
			backgroundPart.SetSprite (1);
		}
		else {
			spriteRenderer.sprite = backgroundIPad;
			backgroundPart.SetSprite (0);
		}
	}

	private bool partShow;

	public static void SetPartStyle(bool show) {
		Default.partShow = show;
	}

	public static void ShowPart(bool show) {
		if (show == Default.partShow) {
			Default.backgroundPart.gameObject.SetActive(show);
		}
	}

	public static bool showingPart {
		get { return Default.backgroundPart.gameObject.activeInHierarchy; }
	}

	public static float partBorder {
		get { return Default.backgroundPart.transform.position.y + Default.backgroundPart.size.y/2; }
	}

}
