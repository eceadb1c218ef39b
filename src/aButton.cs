/*
 * Turns press and release events into named SendMessage calls on targetObject, with behaviour
 * chosen by buttonType. Simple and touch-in buttons fire on release over the button, triggers fire
 * on both press and release, and switches toggle. Radio buttons go through anInterfaceController,
 * touch pads fire on press and state buttons fire on release. Callers pass whether the touch is
 * over the button, and feedback plays the sprite animation and recolours the label. disabled and
 * blockInput both stop input: Enable and Disable set blockInput and recolour, while Activate and
 * Deactivate only set disabled.
 */
using UnityEngine;

public class aButton : MonoBehaviour {

	static Color[] buttonColors = 
	{
		new Color(1.0f, 1.0f, 0.87f),		// normal
		new Color(0.56f, 0.4196f, 0.42745f),		// pressed
		new Color(0.56f, 0.4196f, 0.42745f),		// inActive
		new Color(0.75f, 0.75f, 0.75f),		// BLOCKed
	};

	public enum ButtonType
	{
		SimpleButton,
		RadioButton,
		SwitchButton,
		StateButton,
		TriggerButton,
		TouchPad,
		TouchInButton,
	}
	
	public ButtonType buttonType = ButtonType.SimpleButton;

	public int index;
	public GameObject targetObject;
	
	public string pressMethod;
	public string releaseMethod;

	public AudioClip buttonSound;

	public TextMesh label;
	/// <summary>
	/// 1 and 2 select their own pressed and released label colours; any other value uses the
	/// default pair.
	/// </summary>
	public int buttonColorIndex;
	
	PackedSprite sprite;
	bool	disabled;
	bool pressed;
	bool blockInput;

	bool touchedIn;

	private void Awake() {
		if (targetObject == null) {
			Debug.LogWarning(name + ": No object has been selected for the callback");
		}

		sprite = GetComponent<PackedSprite>();
		if (sprite == null) {
				Debug.LogWarning(name + ": There is no associated packed sprite.");
		}

		disabled = false;
		pressed = false;
		blockInput = false;
	}

	void PlaySound() {
		if (buttonSound != null) {
			SoundController.Default.PlayClip(buttonSound, 0.5f);
		}
	}
	
	private void WasPressed(bool withSound)
	{		
		// A blocked button shows no feedback, even when Check or Uncheck call this directly.
		if (blockInput) {
				return;
		}

		
		// Animation 0 is the pressed look; WasReleased stops it.
		if (sprite != null && sprite.animations.Length > 0) {
				sprite.PlayAnim(0);
		}

		if (label != null) {
			if (buttonColorIndex == 1) {
				label.color = buttonColors[1];
			} else if (buttonColorIndex == 2) {
				label.color = new Color(0.196f, 0.0f, 0.294f);
			} else {
				label.color = buttonColors[0];
			}
		}

		if (withSound) PlaySound();
	}
	
	private void WasReleased(bool withSound)
	{		
		if (blockInput) {
				return;
		}
		if (sprite != null) {
				sprite.StopAnim();
		}

		if (label != null) {
			if (buttonColorIndex == 1) {
				label.color = Color.white;
			} else 
			if (buttonColorIndex == 2) {
				label.color = buttonColors[1];
			} else {
				label.color = buttonColors[1];
			}
		}

		if (withSound) PlaySound();
	}
	
	public void Press(bool onButton) {
		if (blockInput) {
			return;
		}
		if (disabled) {
			return;
		}

		if (buttonType == ButtonType.TouchPad) {
				// Touch pads fire on press whether or not the touch is over the button; Release
				// has no branch for them.
				targetObject.SendMessage(pressMethod, index);
				return;
		}

		if (buttonType == ButtonType.SimpleButton) {
			// Simple buttons only show feedback on press; the message goes out on release, and
			// only if the touch is still over the button.
			WasPressed(false);
			return;
		}

		if (buttonType == ButtonType.TriggerButton) {
				targetObject.SendMessage(pressMethod, index);
				return;
		}

		if (buttonType == ButtonType.SwitchButton) {
			if (!onButton) {
					return;
			}
			// Each press over the button toggles its state and sends pressMethod or releaseMethod
			// to match the new state.
			pressed = !pressed;
			if (pressed) {
				WasPressed(true);
				targetObject.SendMessage(pressMethod, index);
			} else {
				WasReleased(true);
				targetObject.SendMessage(releaseMethod, index);
			}
			return;
		}

		if (buttonType == ButtonType.RadioButton) {
			if (!onButton) {
				return;
			}
			
			// The controller is called before this button marks itself pressed.
			anInterfaceController.ChangeRadioButton(this);
			
			pressed = true;
			WasPressed(true);

			targetObject.SendMessage(pressMethod, index);
			return;
		}

		if (buttonType == ButtonType.StateButton) {
				return;
		}
		if (buttonType == ButtonType.TouchInButton) {
				if (!onButton) {
						return;
				}
				WasPressed(false);
				// Release fires only if the touch both began and ended over the button.
				touchedIn = true;
		}
	}
	
	public void Release(bool onButton) {
		if (blockInput) {
			return;
		}
		if (disabled) {
			return;
		}

		if (buttonType == ButtonType.SimpleButton) {
			WasReleased(false);
			if (onButton) {
				targetObject.SendMessage(pressMethod, index);
				PlaySound();
			}
			return;
		}
		
		if (buttonType == ButtonType.TriggerButton) {
			if (onButton) {
			 	PlaySound();
				targetObject.SendMessage(releaseMethod, index);
			} else {
				// A release off the button sends the negated index, e.g. 3 becomes -3; with index
				// 0 both cases send 0.
				targetObject.SendMessage(releaseMethod, -index);
			}
			return;
		}
		if (buttonType == ButtonType.StateButton) {
			targetObject.SendMessage(pressMethod, index);
			PlaySound();
			return;
		}
		if (buttonType == ButtonType.TouchInButton) {
				WasReleased(false);
				if (onButton && touchedIn) {
						targetObject.SendMessage(pressMethod, index);
						PlaySound();
				}
				touchedIn = false;
		}
	}

	public void Check() {
			// Shows the checked look without sending any message.
			pressed = true;
			WasPressed(false);
	}
	
	public void Uncheck(bool sendMessage) {
		if (buttonType == ButtonType.SimpleButton) {
				return;
		}

		pressed = false;
		WasReleased(false);
		
		// releaseMethod must be set whenever sendMessage is true, since its length is read first.
		if (sendMessage && releaseMethod.Length > 0) {
			targetObject.SendMessage(releaseMethod, index);
		}
	}
	public void Uncheck() {
		Uncheck(true);
	}
	
	public void SetImage(int pack, int frame) {
		// Only state buttons change image: pack selects the animation and frame a frame within it.
		if (buttonType != ButtonType.StateButton || sprite == null) {
				return;
		}

		sprite.PlayAnim(pack);
		sprite.SetCurFrame(frame);
	}
	
	public void Activate()
	{
		disabled = false;
	}

	public void Deactivate()
	{
		disabled = true;
	}
	
	public bool BlockInput
	{
		get { return blockInput; }
		set { blockInput = value; }
	}
	
	public void Enable()
	{
		// label must be set, since it is recoloured here without a check.
		label.color = buttonColors[2];
		blockInput = false;
	}
	
	public void Disable()
	{
		label.color = buttonColors[3];
		blockInput = true;
	}
	
	public void SetLabel(string text) {
		if (label == null) {
				return;
		}
		label.text = text;
	}
}
