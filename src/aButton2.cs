/*
 * A touchable menu button that swaps its sprite by state, plays press and release sounds,
 * recolours its child TextMesh and reports presses and releases to a delegate component. In
 * SimpleButton and RadioButton styles it moves between Default, Pressed and Disabled, and presses
 * are ignored while it is disabled. In StateButton style, SetState picks a state modulo info,
 * StateCount reports info, and the delegate must implement IsStateButtonDelegate instead of
 * IsButtonDelegate. The renderer, collider and label are looked up lazily on the same object.
 */
using UnityEngine;

public class aButton2 : aMenuElement
{
	public const int maxStateCount = 32;
	/// <summary>
	/// Each scheme gives a label colour per State in Default, Pressed, Disabled order, and the
	/// label uses the entry at colorScheme.
	/// </summary>
	public static readonly Color[][] colorSchemes = {

		new Color[] {new Color (0.56f, 0.4196f, 0.42745f),
			new Color (1f, 1f, 0.87f),
			Color.gray},
		new Color[] {Color.white,
			new Color (0.56f, 0.4196f, 0.42745f),
			Color.gray},
		new Color[] {new Color (0.56f, 0.4196f, 0.42745f),
			new Color (0.56f, 0.4196f, 0.42745f),
			Color.gray},
		new Color[] {new Color (1f, 1f, 0.87f),
			new Color (1f, 1f, 0.87f),
			Color.gray}

	};

	public static bool debugButtons = false;

	public Style buttonStyle;
	public int index;
	public enum State
	{
		Default = 0,
		Pressed = 1,
		Disabled = 2,

		Count
	};

	public int info;
	public int colorScheme = -1;
	public bool allowTapFromOutside = true;

	private SpriteRenderer spriteRenderer;
	private BoxCollider collisionArea;
	
	public Sprite[] stateSprites;

	public AudioClip pressSound;
	public bool playPressSoundFromOutside;
	public AudioClip releaseSound;

	public GameObject delegateObject;
	public Component buttonDelegate;

	public aLabel label;

	public Color[] stateColors;
	private int state;

	private TextMesh textLabel;

	private void Awake()
	{
	}

	public int StateCount
	{
		get 
		{
			// A StateButton keeps its own count in info, while the other styles have the three
			// fixed states.
			return buttonStyle == Style.StateButton ? info : (int)State.Count;
		}
	}

	public Style style
	{
		get {return buttonStyle;}
		set 
		{
			if (value != buttonStyle)
			{
				buttonStyle = value;
				// Running SetDelegate again on the same object makes it look for a component that
				// matches the new style's interface; if none matches, the delegate ends up
				// cleared.
				GameObject previousDelegateObject = delegateObject;
				this.SetDelegate(null);
				this.SetDelegate(previousDelegateObject);
			}
		}
	}

	public SpriteRenderer painter
	{
		get
		{
			if(spriteRenderer == null) 
			{
				AquirePainter();
			}
			return spriteRenderer;
		}
	}
	public void AquirePainter()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		if(spriteRenderer == null) 
		{
			calvovo.Log.Error(name + "(aButton): Could not aquire a <SpriteRenderer> component");
		}
	}

	public BoxCollider collision
	{
		get { return collisionArea;}
	}
	public void AquireCollision()
	{
		collisionArea = gameObject.GetComponent<BoxCollider>();
		if(collision == null) 
		{
			calvovo.Log.Error(name + "(aButton): Could not aquire a <BoxCollider> component");
		}
	}

	public Component Delegate {get {return buttonDelegate;}}

	public bool SetDelegate(GameObject delegateObject)
	{
		if(delegateObject == null) 
		{
			this.delegateObject = null;
			buttonDelegate = null;
			return false;
		}
		Component[] components = delegateObject.GetComponents<Component>();
		bool hasDelegate = false;
		foreach(Component component in components)
		{
			// The first component that implements the interface for the current style becomes the
			// delegate, and any later ones only log a warning.
			if((buttonStyle == Style.StateButton && component is IsStateButtonDelegate)
			   || (buttonStyle != Style.StateButton && component is IsButtonDelegate))
			{
				if(hasDelegate)
				{
					calvovo.Log.Warning("aButton<" + name + ">.SetDelegate(delegateObject: " + delegateObject + ") - " + 
					                       "object has more than one component " + 
					                       "that implements the button delegate interface.");
				}
				else
				{
					hasDelegate = true;
					this.buttonDelegate = component;
					this.delegateObject = delegateObject;
				}
			}
		}
		return hasDelegate;
	}

	public void ResetLabelColors()
	{
		if(style == Style.StateButton) { return; }
		for (int i = 0; i < stateColors.Length; ++i) 
		{
			stateColors[i] = colorSchemes[colorScheme][i];
		}
	}

	public void ResetAspect()
	{
		painter.sprite = stateSprites[(int)State.Default];
		// The collider is fetched once and added if the object has none. It is sized to the
		// default sprite only while its size is still zero, so a size set in the editor is kept.
		if(collision == null) 
		{
			AquireCollision(); 
			if(collision == null) 
			{
				gameObject.AddComponent<BoxCollider>();
				AquireCollision();
			}
		}

		if(collision.size == Vector3.zero)
		{
			collision.size = new Vector3(stateSprites[(int)State.Default].bounds.size.x,
			                             stateSprites[(int)State.Default].bounds.size.y, 0);
		}

	}

	public TextMesh Label
	{
		get
		{
			if(textLabel == null) { textLabel = gameObject.GetComponentInChildren<TextMesh>(); }
			return textLabel;
		}
	}

	public void Disable()
	{
		// Disable and Enable only set the state; Refresh applies it to the sprite.
		state = (int)State.Disabled;
	}
	
	public void Enable()
	{
		state = (int)State.Default;
	}
	
	public bool IsDisabled
	{
		get { return state == (int)State.Disabled; }
	}

	public void Hide()
	{
		// Hide and Show use the cached renderer directly, so painter or ResetAspect must have run
		// first.
		spriteRenderer.sprite = null;
	}
	
	public void Show()
	{
		spriteRenderer.sprite = stateSprites[(int)State.Default];
	}

	public void Refresh()
	{
		painter.sprite = stateSprites[state];
	}

	public override void DidPress(bool onButton)
	{
		if(debugButtons)
		{
			calvovo.Log.Message("aButton<" + name + ">.DidTap(onButton: " + (onButton ? "true" : "false") + ")");
		}
		// With allowTapFromOutside off, a finger that slides onto the button is ignored, and only
		// presses that begin on it count.
		if(!allowTapFromOutside && !onButton) {return;}
		if(buttonStyle == Style.StateButton)
		{
			if(state != (int)State.Pressed)
			{
				state = (int)State.Pressed;
			}
		}
		else
		{ 
			if(state == (int)State.Disabled) {return;}
			state = (int)State.Pressed;
		}
		painter.sprite = stateSprites[state];

		if(pressSound != null)
		{
			SoundController.Default.PlayClip(pressSound);
		}

		// Only presses that began on the button reach the delegate, while the sprite and sound
		// also react to a finger sliding in.
		if(onButton && Delegate != null)
		{
			if(buttonStyle == Style.StateButton)
			{
				(Delegate as IsStateButtonDelegate).DidPressButton(index, state);
			}
			else
			{
				(Delegate as IsButtonDelegate).DidPressButton(index);
			}
		}

		TextMesh label = Label;
		if(label != null)
		{
			label.color = colorSchemes[colorScheme][(int)State.Pressed];
		}
	}

	public override void DidRelease(bool onButton)
	{
		if(debugButtons)
		{
			calvovo.Log.Message("aButton<" + name + ">.DidRelease(onButton: " + (onButton ? "true" : "false") + ")");
		}
		// A StateButton keeps its state on release. The other styles go back to Default only if
		// they were Pressed, and otherwise return before any sprite change, sound or callback.
		if(buttonStyle == Style.StateButton) {}
		else if(state == (int)State.Pressed) {state = (int)State.Default;}
		else { return; }

		painter.sprite = stateSprites[state];
		if(releaseSound != null)
		{
			SoundController.Default.PlayClip(releaseSound);
		}

		if(onButton && Delegate != null)
		{
			if(buttonStyle == Style.StateButton)
			{
				(Delegate as IsStateButtonDelegate).DidReleaseButton(index, state);
			}
			else
			{
				(Delegate as IsButtonDelegate).DidReleaseButton(index);
			}
		}

		TextMesh label = Label;
		if(label != null)
		{
			label.color = colorSchemes[colorScheme][(int)State.Default];
		}
	}

	public void SetState(int newState)
	{
		// Wraps the requested state into the range 0 to info-1, so with info 4, SetState(6) shows
		// sprite 2; stateSprites needs at least info entries.
		state = newState%info;
		painter.sprite = stateSprites[state];
	}

	public enum Style
	{
		SimpleButton,
		StateButton,
		RadioButton
	};
}
