/*
 * Drives the on-screen look of one board orb from the Orb data passed to Init or InitCurrent.
 * Update runs each frame while an orb is set and the orb is not hidden. It turns the glow toward a
 * shared light point and forces UpdateState to rebuild the sprites from the orb's type and
 * feature. It also spins a new screw, blinks a low bomb counter, beats a gray orb and applies any
 * shake. The pop, pulse, explode and drop sequences chain their steps through iTween onComplete
 * callbacks or ObjectController.Default.CallBack by method name.
 */
using UnityEngine;
using BlastBall;

public class OrbScript : MonoBehaviour
{
	//screwTime max는 1초
	public const float screwDuration = 1f;

	public aSpritePack orbSprite;
	public aSpritePack orbGlow;
	public Animator uberEffect;
	public aSpritePack extraFeat;
	public GameObject scoreBubblePrefab;
	public AudioClip screwSound;

	private Orb orb;
	private bool isUber = false;
	private OrbInfo orbInfo;

	/// <summary>
	/// Seconds left in the current screw spin, counted down from screwDuration in Update.
	/// </summary>
	private float screwTime = 0;
	private float bombBlinkTime;
	private bool bombBlink = false;

	public AudioClip popOrb;
	public AudioClip uberBeat;

	private bool shouldScrew;
	private bool shouldShake = false;
	/// <summary>
	/// The rest position is captured only in Init. Shaking wobbles around it and snaps back to it.
	/// </summary>
	private Vector3 defaultPosition;

	private Vector3 shakePos;
	private Vector3 currentPos;
	private float shakeTimer = 0;
	private float maxShakeTime;


	private bool isCurrent;

	private bool uberAnim;
	/// <summary>
	/// 0 means normal, 1 means hidden (Update and Hide then do nothing) and 2 means popping up.
	/// </summary>
	private int hidingState;
	
	private float uberBeatDelay = 0;
	const float uberBeatDelayMax = 2.2f;

	/// <summary>
	/// Because this field is static, every orb aims its glow at the same point.
	/// </summary>
	public static Vector3 lightPosition = new Vector3(-14f, 0f, 0f);

	public void Init(Orb orb)
	{
		this.orb = orb;
		// InitCurrent records no rest position and marks the orb as current, which keeps
		// StartScrew from spinning it.
		defaultPosition = this.transform.localPosition;
		isCurrent = false;
	}

	public void InitCurrent(Orb orb)
	{
		this.orb = orb;
		isCurrent = true;
	}

	public void Reset()
	{
		// Returning shakePos to the rest point makes the next wobble start there. Clearing
		// shouldScrew lets the next screw play its sound and spin again.
		shakePos = defaultPosition;
		shouldShake = false;
		shouldScrew = false;
		uberAnim = false;
		hidingState = 0;
	}

	//번쩍 등장
	public void Show()
	{
		this.extraFeat.gameObject.SetActive(false);
		this.orbGlow.gameObject.SetActive(false);
		this.uberEffect.gameObject.SetActive(false);
		gameObject.SetActive(true);
		// Passing force skips the WasModified check, so a newly shown orb draws even if its data
		// is unchanged.
		UpdateState(true);

		//구 등장!
		if(!orb.IsEmpty)
			TableScript.Default.PlayPopOrb();
	}

	private void UpdateState(bool force)
	{
		// Unforced calls return early for a null or unmodified orb; every call in this class
		// passes true.
		if(!force)
		{
			if(orb == null || !orb.WasModified)
				return;	
		}
		orb.DidUpdate();

		if(orb.GetOrbType() == OrbType.None)
		{
			orbSprite.RemoveSprite();
			orbGlow.RemoveSprite();
			this.orbGlow.gameObject.SetActive(false);
		}
		else
		{
			this.orbGlow.gameObject.SetActive(true);
			// Sprite indices follow the OrbType value minus one. For a type of value 2, the glow
			// and a plain orb use 1, a special orb uses 3 + 1 = 4 and a bomb orb uses 5 + 1 = 6.
			orbGlow.SetSprite((int)orb.GetOrbType() - 1);
		}
		
		if(orb.GetOrbType() == OrbType.Gray)
		{
			this.uberEffect.gameObject.SetActive(true);
			// uberAnim keeps the per-frame refresh from restarting the animation on every frame.
			if(!uberAnim)
			{
				uberEffect.Play("UberOrbAnimation");
				uberAnim = true;
			}
			orbSprite.SetSprite((int)orb.GetOrbType() - 1);
		}
		else
		{
			uberEffect.StopPlayback();
			this.uberEffect.gameObject.SetActive(false);
			uberAnim = false;
		}
		
		if(orb.GetFeature() == OrbFeature.Screw)
		{
			this.extraFeat.gameObject.SetActive(true);
			extraFeat.SetSprite(0);
			orbSprite.SetSprite((int)orb.GetOrbType() - 1);
			// This line is reached every frame while the screw remains, but the shouldScrew guard
			// in StartScrew plays the sound and resets the timer only once.
			StartScrew();
		}
		else if(orb.GetFeature() == OrbFeature.Bomb)
		{
			this.extraFeat.gameObject.SetActive(true);
			// Counters 1 and 2 get a sprite here, and Update then blinks it. At counter 0 the
			// sprite is left as it was, the orb shakes, and Update hides the feature.
			if(orb.GetCounter() > 2)
				extraFeat.SetSprite(orb.GetCounter());
			else if(orb.GetCounter() == 0)
				this.SetShakeType(ShakeType.BombShake);
			else
				extraFeat.SetSprite(orb.GetCounter());
			orbSprite.SetSprite(5 + (int)orb.GetOrbType() - 1);
		}
		else
		{
			extraFeat.RemoveSprite();
			this.extraFeat.gameObject.SetActive(false);
			if(orb.GetIsSpecial())
				orbSprite.SetSprite(3 + (int)orb.GetOrbType() - 1);
			else if(orb.GetIsNormal() && orb.GetOrbType() != OrbType.None)
				orbSprite.SetSprite((int)orb.GetOrbType() - 1);

		}
	}

	private void StartScrew()
	{
		// The current orb never spins its screw.
		if(isCurrent)
			return;

		if(!shouldScrew)
		{
			SoundController.Default.PlayClip(screwSound);
			screwTime = screwDuration;
		}
		
		shouldScrew = true;
	}


	public void SetShakeType(ShakeType shakeType)
	{
		// These types shake every orb regardless of its state. The switch below shakes only the
		// orbs that match the action, and any other type stops shaking and snaps the orb back to
		// rest.
		if(shakeType == ShakeType.OrbRotateShake 
		   || shakeType == ShakeType.TutorialChangeShake1 
		   || shakeType == ShakeType.TutorialChangeShake2
		   || shakeType == ShakeType.AllShake
		   || shakeType == ShakeType.GoTutorialChangeShake1
		   || shakeType == ShakeType.GoTutorialChangeShake2
		   || shakeType == ShakeType.GoTutorialChangeShake3
		   || shakeType == ShakeType.GoTutorialChangeShake4
		   || shakeType == ShakeType.GoTutorialRotateShake1
		   || shakeType == ShakeType.GoTutorialRotateShake2
		   || shakeType == ShakeType.GoTutorialRotateShake3
		   || shakeType == ShakeType.GoTutorialRotateShake4)
			shouldShake = true;
		else
		{
			switch(shakeType)
			{
			case ShakeType.OrbChangeShake:
				shouldShake = orb.IsNormal;
				break;
			case ShakeType.DefuseShake:
				shouldShake = orb.HasBomb;
				break;
			case ShakeType.UnscrewShake:
				shouldShake = orb.IsScrewed;
				break;
			case ShakeType.BombShake:
				shouldShake = true;
				break;
			default:
				shouldShake = false;
				transform.localPosition = defaultPosition;
				break;
			}
		}
	}

	private void Shake()
	{
		if(!shouldShake)
			return ;

		if(shakeTimer <= 0)
		{
			currentPos = shakePos;
			// Each wobble picks a point within 0.05 of rest on each axis and lasts distance / 2
			// seconds. For example, a 0.04 hop takes 0.02 s, which is a speed of 2 units per
			// second.
			shakePos = defaultPosition + new Vector3(Random.Range(-0.05f, 0.05f), Random.Range(-0.05f, 0.05f), 0f);
			maxShakeTime = Vector3.Distance(shakePos, currentPos) / 2f;
			shakeTimer = maxShakeTime;
		}
		else
		{
			shakeTimer -= Time.deltaTime;
		}
		// Blends linearly from the old point to the new one as the timer runs down.
		transform.localPosition = currentPos + ((shakePos - currentPos) * ((maxShakeTime - shakeTimer) / maxShakeTime));
	}


#region Unity Methods

	void Update()
	{
		if(orb == null)
			return ;

		if(hidingState == 1)
			return ;

		//광원 회전
		float tanTheta = (lightPosition.y - this.transform.position.y) / (this.transform.position.x - lightPosition.x);
		// The angle is atan of the slope toward the light, in degrees. An orb at (0, 14) gives tan
		// -1 and so -45° about Vector3.back, and an orb level with the light gives 0°.
		orbGlow.transform.rotation = Quaternion.AngleAxis(360f / (2f * Mathf.PI) * Mathf.Atan(tanTheta), Vector3.back);

		UpdateState(true);
		//나사 회전
		if(shouldScrew && screwTime > 0)
		{
			// The spin eases out as 720·sin(progress·π/2) degrees. Halfway through (screwTime 0.5)
			// it has turned about 509°, and it ends at two full turns before snapping to identity.
			screwTime -= Time.deltaTime;
			if(screwTime <= 0)
			{
				screwTime = 0;
				extraFeat.transform.rotation = Quaternion.identity;
			}
			else
				extraFeat.transform.rotation = Quaternion.AngleAxis(720f * Mathf.Sin(((1f - (screwTime / screwDuration)) * Mathf.PI) / 2f), Vector3.back);
		}
		// At counter 1 or 2, bombBlink flips every 0.5 s, so the counter sprite alternates between
		// hidden and shown. At counter 0 the feature is hidden.
		if(orb.HasBomb && orb.Counter <= 2)
		{
			if(orb.Counter == 0)
			{
				extraFeat.RemoveSprite();
				this.extraFeat.gameObject.SetActive(false);
			}
			else if(bombBlinkTime > 0)
			{
				bombBlinkTime -= Time.deltaTime;
				extraFeat.gameObject.SetActive(true);
				if(bombBlink)
				{
					extraFeat.RemoveSprite();
				}
				else
				{
					extraFeat.SetSprite(orb.Counter);
				}
			}
			else
			{
				bombBlinkTime = 0.5f;
				bombBlink = !bombBlink;
				extraFeat.gameObject.SetActive(true);
				if(bombBlink)
				{
					extraFeat.RemoveSprite();
				}
				else
				{
					extraFeat.SetSprite(orb.Counter);
				}
			}
		}

		//울트라구 박동
		if(orb.IsGray)
		{
			// uberBeatDelay starts at 0, so the first beat comes on the first gray frame. After
			// that a beat comes every 2.2 s.
			uberBeatDelay -= Time.deltaTime;
			if(uberBeatDelay < 0)
			{
				uberBeatDelay = uberBeatDelayMax;
				this.PulseUp();
				SoundController.Default.PlayClip(uberBeat, 0.5f);
			}
		}

		Shake();

	}

	void PulseUp()
	{
		iTween.ScaleTo(this.gameObject, Vector3.one * 1.1f, 0.1f);
		ObjectController.Default.CallBack(this.gameObject, "PulseDown", 0.1f);
	}
	
	void PulseDown()
	{
		iTween.ScaleTo(this.gameObject, Vector3.one, 0.2f);
		ObjectController.Default.CallBack(this.gameObject, "PulseUp2", 0.2f);
	}

	void PulseUp2()
	{
		iTween.ScaleTo(this.gameObject, Vector3.one * 1.05f, 0.15f);
		ObjectController.Default.CallBack(this.gameObject, "PulseDown2", 0.1f);
	}

	void PulseDown2()
	{
		iTween.ScaleTo(this.gameObject, Vector3.one, 1.5f);
	}
#endregion


	public void SetUber(bool uber)
	{
		// Both branches only flip isUber and hide uberEffect. UpdateState shows the effect again
		// for gray orbs on its next run.
		if(uber && !isUber)
		{
			isUber = true;
			this.uberEffect.gameObject.SetActive(false);
		}
		else if(!uber && isUber)
		{
			isUber = false;
			this.uberEffect.gameObject.SetActive(false);
		}
	}

	public void SetGlowType(int glowType)
	{
		// -1 hides the glow, and any other value is used as a sprite index. UpdateState sets the
		// glow again on its next run while an orb is set.
		if(this.orbGlow == null)
			return ;
		if(glowType == -1)
		{
			this.orbGlow.gameObject.SetActive(false);
			this.orbGlow.RemoveSprite();
		}
		else
		{
			this.orbGlow.gameObject.SetActive(true);
			orbGlow.SetSprite(glowType);
		}
	}


	public void Activate()
	{
		gameObject.SetActive(true);
		gameObject.renderer.enabled = true;
		orbGlow.gameObject.SetActive(true);
		UpdateState(true);
	}
	
	public void Deactivate()
	{
		this.extraFeat.gameObject.SetActive(false);
		gameObject.SetActive(false);
		orbGlow.gameObject.SetActive(false);
	}

	public bool IsNormal
	{
		get { return orb != null ? orb.IsNormal : false; }
	}

	public bool IsScrewed
	{
		get { return orb != null ? orb.IsScrewed : false; }
	}

	public bool HasBomb
	{
		get { return orb != null ? orb.HasBomb : false; }
	}

	//숨기는 와중에 등장 명령 && 그 반대
	public void Hide()
	{
		// A repeated Hide is ignored. Popup is what leaves state 1.
		if(hidingState == 1)
			return ;

		gameObject.SetActive(false);
		hidingState = 1;
	}

	public void Remove()
	{
		
	}

	public void Popup()
	{
		gameObject.SetActive(true);
		hidingState = 2;
		// Scales from 0 to 1.2 in 0.2 s; PopIn then dips to 0.8 and Done settles at 1, each in
		// 0.05 s. hidingState stays 2 until Done sets it to 0.
		iTween.ScaleUpdate(this.gameObject, Vector3.zero, 0);
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1.2f), "time", 0.2f, "oncomplete", "PopIn", "oncompletetarget", this.gameObject));

		TableScript.Default.PlayPopOrb();
	}
	private void PopIn()
	{
		hidingState = 2;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 0.8f), "time", 0.05f, "oncomplete", "Done", "oncompletetarget", this.gameObject));
	}
	private void Done()
	{
		iTween.ScaleTo(this.gameObject, Vector3.one, 0.05f);
		hidingState = 0;
	}
	
	public bool Explode(float delay)
	{
		// Empty orbs return false and schedule nothing.
		if(orb.IsEmpty)
			return false;

		ObjectController.Default.CallBack(this.gameObject, "ExplodeEffect", delay);
		return true;
	}
	private void ExplodeEffect()
	{
		EffectController.Default.CreateEffect(EffectController.EffectTypes.Explosion, this.orb.Type, transform.position);
		// The effect reads Type before it is cleared. Setting None lets the next forced
		// UpdateState remove the orb and glow sprites.
		orb.type = OrbType.None;
		SoundController.Default.PlayClip(SoundController.Default.orbExplosion);
	}
	
	public bool Drop(float delay)
	{
		if(orb.IsEmpty)
			return false;
		
		ObjectController.Default.CallBack(this.gameObject, "DropEffect", delay);
		return true;
	}
	private void DropEffect()
	{
		// The orb hops up 0.1 over 0.2 s, then DropEffect2 drops it 12 units over 1 s. The orb
		// data is left unchanged.
		iTween.MoveBy(this.gameObject, Vector3.up * 0.1f, 0.2f);
		ObjectController.Default.CallBack(this.gameObject, "DropEffect2", 0.2f);
		SoundController.Default.PlayClip(SoundController.Default.newBoostSound);
	}
	private void DropEffect2()
	{
		iTween.MoveBy(this.gameObject, Vector3.down * 12f, 1f);
	}


}
