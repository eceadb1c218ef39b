/*
 * Drives the on-screen view of one table square: four child orb objects at its corners, a frame
 * sprite, a block sprite and a power effect, all mirrored from a BlastBall.Square model. Awake
 * creates the orbs, and Init or InitWithoutTable binds the model. Update then polls the model
 * every frame to play the block sound, orient the block sprite, fade the power effect and snap the
 * square to its grid spot. Rotation runs as StartRotating, repeated Rotate calls, then a
 * StopRotating overload. Timed sequences chain through delayed callbacks and iTween completions
 * that name methods by string, so renaming those methods breaks the chains.
 */
using UnityEngine;

public class SquareScript : MonoBehaviour
{
	public const float OrbDistance = 0.58f;
	/// <summary>
	/// Half-width, in world units, of the square hit box used by WasTapped, so the box is about
	/// 2.48 units wide.
	/// </summary>
	public const float SquareTouchZone = 1.2421875f;
	/// <summary>
	/// Radius, in world units, around each orb's center that TappedMarble accepts.
	/// </summary>
	public const float OrbTouchZone = 0.65625f;
	
	public Animator powerEffect;
	public SpriteRenderer squareFrame;
	public SpriteRenderer squareBlock;
	
	public AudioClip popSquare;
	
	/// <summary>
	/// Slots by corner, following GetOrbPosition: 0 top-left, 1 top-right, 2 bottom-left, 3
	/// bottom-right.
	/// </summary>
	OrbScript[] orbs;
	public GameObject orbPrefab;
	
	BlastBall.Square square;
	
	/// <summary>
	/// Set by Move and cleared by the next Update, so a slide offset survives exactly one frame
	/// before the square snaps back to the grid.
	/// </summary>
	bool isSliding;
	Vector3 currentPosition;
	Vector3[] orbPosition;
	
	/// <summary>
	/// Angle already applied since StartRotating, so Rotate turns the orbs and frame only by the
	/// difference.
	/// </summary>
	float rotationAngle;
	
	/// <summary>
	/// Model state from the previous Update, kept so the block sound plays only when the state is
	/// entered.
	/// </summary>
	int prevState;
	
	ShakeType shakeType;
	TableScript parent;
	/// <summary>
	/// Last GetPowerSquareType result; 0 means no power square.
	/// </summary>
	int powerSquare;
	
	public AudioClip blockSound;
	
	/// <summary>
	/// True once a fade-out has started, or after Reset, so the fade-out is not restarted every
	/// frame while the type stays 0.
	/// </summary>
	bool electricFade;
	
	/// <summary>
	/// Keeps the FadeIn/FadeOut loop running, and makes StartFlashing and StopFlashing no-ops when
	/// already in the requested state.
	/// </summary>
	bool isFlashing;
	
	public static Vector3 GetOrbPosition(int index)
	{
		// Index 3, for example, gives (0.58, -0.58, -0.2), the bottom-right corner.
		return new Vector3((index % 2 == 0 ? -OrbDistance : OrbDistance), (index / 2 == 0 ? OrbDistance : -OrbDistance), -0.2f);
	}
	
	void Awake()
	{
		orbs = new OrbScript[4];
		for (int i = 0; i < 4; ++i)
		{
			var go = (GameObject)GameObject.Instantiate(orbPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = GetOrbPosition(i);
			orbs[i] = go.GetComponent<OrbScript>();
		}
	}
	
	public void Init(TableScript owner, BlastBall.Square square)
	{
		parent = owner;
		this.square = square;
		for (int i = 0; i < 4; ++i)
		{
			// Orb view i takes model orb i with no rotation mapping; HideOrb and RemoveOrb apply
			// that mapping instead.
			orbs[i].Init(square.GetOrb(i));
		}
	}
	
	public void InitWithoutTable(BlastBall.Square square)
	{
		this.parent = null;
		this.square = square;
		for (int i = 0; i < 4; ++i)
		{
			orbs[i].Init(square.GetOrb(i));
		}
	}
	
	/// <summary>
	/// Needs a bound model, since it reads square.position.
	/// </summary>
	public void Reset()
	{
		transform.localPosition = GetSquarePos(square.position.line, square.position.column);
		isSliding = false;
		for (int i = 0; i < 4; ++i)
		{
			orbs[i].transform.localPosition = GetOrbPosition(i);
			orbs[i].Init(square.GetOrb(i));
			orbs[i].Reset();
		}
		
		shakeType = ShakeType.None;
		isFlashing = false;
		
		powerSquare = 0;
		prevState = 0;
		squareBlock.gameObject.SetActive(false);
		powerEffect.gameObject.SetActive(false);
		// Marked as already faded, so Update does not start a fade-out on an effect that was just
		// hidden.
		electricFade = true;
		squareFrame.gameObject.SetActive(true);
	}
	
	public void Activate()
	{
		gameObject.SetActive(true);
		for (int i = 0; i < 4; ++i)
		{
			orbs[i].gameObject.SetActive(true);
		}
	}
	
	public void Show()
	{
		for (int i = 0; i < 4; ++i)
		{
			orbs[i].gameObject.SetActive(false);
			// Each orb reappears through ShowOrb after a random delay of 1.5 to 2.0 seconds, so
			// the orbs pop in staggered.
			ObjectController.Default.CallBack(gameObject, "ShowOrb", i, 1.5f + UnityEngine.Random.Range(0.0f, 0.5f));
		}
		powerEffect.gameObject.SetActive(false);
		iTween.FadeUpdate(squareFrame.gameObject, 0.0f, 0.0f);
		squareFrame.gameObject.SetActive(false);
		squareBlock.gameObject.SetActive(false);
		gameObject.SetActive(true);
		TableScript.Default.PlayPopSquare();
	}
	
	public void ShowOrb(int orbId)
	{
		TableScript.animateTurnsLeft = true;
		orbs[orbId].Show();
	}
	
	public int GetPosition()
	{
		return square.position.line * BlastBall.Table.Columns + square.position.column;
	}
	
	Vector3 TopLeftSquare
	{
		get
		{
			return TableScript.TopLeftSquare;
		}
	}
	
	Vector3 GetSquarePos(int line, int column)
	{
		return TableScript.GetSquarePos(line, column);
	}
	
	/// <summary>
	/// Offsets the square from its grid spot by distance whole squares plus pushDistance world
	/// units along the move axis. Rows grow downward, so y uses the negated line. For example, Left
	/// with column 3, distance 1 and pushDistance 0.2 puts x at TopLeftSquare.x + 2 * SquareSize +
	/// 0.2. The caller must repeat this every frame of a slide, because Update snaps back
	/// otherwise.
	/// </summary>
	public void Move(BlastBall.Direction direction, int distance, float pushDistance)
	{
		if (direction.IsSameAs(BlastBall.Direction.None))
		{
			transform.localPosition = TopLeftSquare + new Vector3(square.position.column * TableScript.SquareSize, -square.position.line * TableScript.SquareSize, 0.0f);
		}
		else if (direction.IsSameAs(BlastBall.Direction.Up))
		{
			transform.localPosition = TopLeftSquare + new Vector3(square.position.column * TableScript.SquareSize, (-square.position.line + distance) * TableScript.SquareSize + pushDistance, 0.0f);
		}
		else if (direction.IsSameAs(BlastBall.Direction.Down))
		{
			transform.localPosition = TopLeftSquare + new Vector3(square.position.column * TableScript.SquareSize, (-square.position.line - distance) * TableScript.SquareSize + pushDistance, 0.0f);
		}
		else if (direction.IsSameAs(BlastBall.Direction.Left))
		{
			transform.localPosition = TopLeftSquare + new Vector3((square.position.column - distance) * TableScript.SquareSize + pushDistance, -square.position.line * TableScript.SquareSize, 0.0f);
		}
		else if (direction.IsSameAs(BlastBall.Direction.Right))
		{
			transform.localPosition = TopLeftSquare + new Vector3((square.position.column + distance) * TableScript.SquareSize + pushDistance, -square.position.line * TableScript.SquareSize, 0.0f);
		}
		isSliding = true;
	}
	
	public void StartRotating()
	{
		rotationAngle = 0f;
		squareFrame.gameObject.SetActive(true);
		iTween.FadeUpdate(squareFrame.gameObject, 1.0f, 0);
	}
	
	public void Rotate(float angle)
	{
		for (int i = 0; i < 4; ++i)
		{
			// Each orb orbits the square center by the angle delta and then turns back by the same
			// delta around its own center, so it travels around the square without tilting.
			orbs[i].transform.RotateAround(transform.position, Vector3.back, angle - rotationAngle);
			orbs[i].transform.RotateAround(orbs[i].transform.position, Vector3.back, rotationAngle - angle);
		}
		squareFrame.transform.RotateAround(squareFrame.transform.position, Vector3.back, angle - rotationAngle);
		
		rotationAngle = angle;
	}
	
	public int StopRotating()
	{
		// Rounds to the nearest quarter turn and folds it into 0..3 for angles within one turn
		// either way. For example, -100 gives -1 and then 3, while 80 gives 1.
		int count = Mathf.RoundToInt(rotationAngle / 90.0f);
		count = (count + 4) % 4;
		for (int i = 0; i < 4; ++i)
		{
			// The orbs return to their corner slots and reload from the model, so what shows
			// afterwards is the model's content, not the dragged pose.
			orbs[i].transform.localPosition = GetOrbPosition(i);
			orbs[i].Init(square.GetOrb(i));
			orbs[i].Reset();
		}
		squareFrame.transform.rotation = Quaternion.identity;
		squareFrame.gameObject.SetActive(false);
		rotationAngle = 0.0f;
		return count;
	}
	
	public int StopRotating(int count, bool mirror = false)
	{
		int actualCount = Mathf.RoundToInt(rotationAngle / 90.0f);
		actualCount = (actualCount + 4) % 4;
		
		// Keeps the measured count only if it matches the expected one, or with mirror also 4 -
		// count; otherwise returns 0. For example, count 1 with mirror accepts a measured 3 but
		// turns a measured 2 into 0.
		if (!mirror && actualCount != count
			|| (mirror && actualCount != count && actualCount != (4 - count))
		)
			actualCount = 0;
				
		for (int i = 0; i < 4; ++i)
		{
			orbs[i].transform.localPosition = GetOrbPosition(i);
			orbs[i].Init(square.GetOrb(i));
			orbs[i].Reset();
		}
		squareFrame.transform.rotation = Quaternion.identity;
		squareFrame.gameObject.SetActive(false);
		rotationAngle = 0.0f;
		return actualCount;
	}
	
	public void StartFlashing(bool all)
	{
		if (isFlashing)
			return;
		
		// Unless all is set, screwed squares do not flash.
		if (all || !square.IsScrewed)
		{
			isFlashing = true;
			squareFrame.gameObject.SetActive(true);
			iTween.FadeTo(squareFrame.gameObject, 1.0f, 0.5f);
		}
	}
	
	public void FadeIn()
	{
		iTween.FadeTo(squareFrame.gameObject, 1.0f, 0.5f);
		ObjectController.Default.CallBack(gameObject, "FadeOut", 0.7f);
	}
	
	public void FadeOut()
	{
		iTween.FadeTo(squareFrame.gameObject, 0.0f, 0.5f);
		if (isFlashing)
			ObjectController.Default.CallBack(gameObject, "FadeIn", 0.55f);
	}
	
	public void StopFlashing(bool all)
	{
		if (!isFlashing)
			return;
			
		// Unless all is set, a square the model reports as Selected keeps flashing.
		if (all || square.GetState() != BlastBall.Square.State.Selected)
		{
			iTween.FadeTo(squareFrame.gameObject, 0.0f, 0.5f);
			isFlashing = false;
		}
	}
	
	public void RemoveFrame()
	{
		squareFrame.gameObject.SetActive(false);
		isFlashing = false;
	}
	
	public void DidStopElectricEffect()
	{
		powerEffect.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	public void Update()
	{
		if (square == null)
			return;
		
		// Each check compares with the state stored at the end of the previous frame, so the sound
		// fires once per entry. Only the blocked branch notifies the table, and parent is null
		// after InitWithoutTable.
		if (square.GetState() == BlastBall.Square.State.ScrewBlocked && prevState != (int)BlastBall.Square.State.ScrewBlocked)
		{
			SoundController.Default.PlayClip(blockSound);
		}
		else if (square.IsBlocked && prevState != (int)BlastBall.Square.State.Blocked)
		{
			SoundController.Default.PlayClip(blockSound);
			if (parent != null)
				parent.DidBlockSquare();
		}
		
		if (square.IsBlocked)
		{
			squareBlock.gameObject.SetActive(true);
			squareBlock.transform.rotation = Quaternion.identity;
			
			// The sprite rotation follows the square's own last move: identity for Down, 180 for
			// Up, and a quarter turn for Left or Right.
			if (square.lastMove.IsSameAs(BlastBall.Direction.Up))
			{
				squareBlock.transform.Rotate(Vector3.back, 180.0f);
			}
			else if (square.lastMove.IsSameAs(BlastBall.Direction.Right))
			{
				squareBlock.transform.Rotate(Vector3.back, -90.0f);
			}
			else if (square.lastMove.IsSameAs(BlastBall.Direction.Down))
			{
			}
			else if (square.lastMove.IsSameAs(BlastBall.Direction.Left))
			{
				squareBlock.transform.Rotate(Vector3.back, 90.0f);
			}
		}
		else if (square.GetState() == BlastBall.Square.State.ScrewBlocked)
		{
			squareBlock.gameObject.SetActive(true);
			squareBlock.transform.rotation = Quaternion.identity;
			// The screw-blocked case reads the table's last move direction instead, with angles a
			// quarter turn apart from the blocked case; Right is identity.
			if (TableScript.Default.LastMoveDirection.IsSameAs(BlastBall.Direction.Up))
			{
				squareBlock.transform.Rotate(Vector3.back, 90.0f);
			}
			else if (TableScript.Default.LastMoveDirection.IsSameAs(BlastBall.Direction.Right))
			{
			}
			else if (TableScript.Default.LastMoveDirection.IsSameAs(BlastBall.Direction.Down))
			{
				squareBlock.transform.Rotate(Vector3.back, -90.0f);
			}
			else if (TableScript.Default.LastMoveDirection.IsSameAs(BlastBall.Direction.Left))
			{
				squareBlock.transform.Rotate(Vector3.back, 180.0f);
			}
		}
		else
		{
			squareBlock.gameObject.SetActive(false);
		}
		prevState = (int)(square.GetState());
		
		
		int newPowerSquare = square.GetPowerSquareType(null);
		// Also entered every frame while the type is 0, where electricFade limits the fade-out to
		// once. A switch between two nonzero types restarts the effect from alpha 0.
		if (newPowerSquare != powerSquare || newPowerSquare == 0)
		{
			powerSquare = newPowerSquare;
			if (powerSquare == 0)
			{
				if (!electricFade)
				{
					// On completion, DidStopElectricEffect deactivates the effect object.
					iTween.FadeTo(powerEffect.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f, "onComplete", "DidStopElectricEffect", "onCompleteTarget", gameObject));
					electricFade = true;
				}
			}
			else
			{
				electricFade = false;
				powerEffect.gameObject.SetActive(true);
				iTween.FadeUpdate(powerEffect.gameObject, 0.0f, 0.0f);
				iTween.FadeTo(powerEffect.gameObject, 1.0f, 0.5f);
			}
		}
		
		if (isSliding)
			isSliding = false;
		else
			transform.localPosition = GetSquarePos(square.position.line, square.position.column);
		
		// A one-shot flag set on the model: the orbs reload once, then the flag is cleared.
		if (square.shouldReset)
		{
			for (int i = 0; i < 4; ++i)
			{
				orbs[i].transform.localPosition = GetOrbPosition(i);
				orbs[i].Init(square.GetOrb(i));
				orbs[i].Reset();
			}
			square.shouldReset = false;
		}
	}
	
	public void SetShakeType(ShakeType shakeType)
	{
		this.shakeType = shakeType;
		// The field still records the type even when a screwed square ignores OrbRotateShake.
		if (shakeType == ShakeType.OrbRotateShake && square.IsScrewed)
			return;
		// The tutorial shake types target a single corner orb; every other type shakes all four.
		if (shakeType == ShakeType.TutorialChangeShake1)
		{
			orbs[1].SetShakeType(shakeType);
		}
		else if (shakeType == ShakeType.TutorialChangeShake2)
		{
			orbs[0].SetShakeType(shakeType);
		}
		else if (shakeType == ShakeType.GoTutorialChangeShake1)
		{
			orbs[2].SetShakeType(shakeType);
		}
		else if (shakeType == ShakeType.GoTutorialChangeShake2)
		{
			orbs[3].SetShakeType(shakeType);
		}
		else if (shakeType == ShakeType.GoTutorialChangeShake3)
		{
			orbs[3].SetShakeType(shakeType);
		}
		else if (shakeType == ShakeType.GoTutorialChangeShake4)
		{
			orbs[0].SetShakeType(shakeType);
		}
		else
		{
		for (int i = 0; i < 4; ++i)
			{
				orbs[i].SetShakeType(shakeType);
			}
		}
	}
	
	public bool WasTapped(Vector3 tapPos)
	{
		// Compares world positions on x and y only, as an axis-aligned box around the square's
		// center.
		if (Mathf.Abs(transform.position.x - tapPos.x) < SquareTouchZone
			&& Mathf.Abs(transform.position.y - tapPos.y) < SquareTouchZone)
		{
			return true;
		}
		return false;
	}
	
	public int TappedMarble(Vector3 tapPos)
	{
		Vector2 tapPos2 = new Vector2(tapPos.x, tapPos.y);
		
		for (int i = 0; i < 4; ++i)
		{
			if (Vector2.Distance(tapPos2, new Vector2(orbs[i].transform.position.x, orbs[i].transform.position.y)) < OrbTouchZone)
			{
				return ((square.position.line * 2 + i / 2) * BlastBall.Table.Columns * 2) + square.position.column * 2 + i % 2;
			}
		}
		return -1;
	}
	
	public bool HasPowerSquare()
	{
		return powerSquare > 0;
	}
	
	#region screw handling
	
	/// <summary>
	/// The frame blinks on, off at 0.5 s, on at 1.0 s and off at 1.5 s, when the shake also stops.
	/// </summary>
	public void ScrewBlockedRotation()
	{
		SetShakeType(ShakeType.UnscrewShake);
		squareFrame.gameObject.SetActive(true);
		
		ObjectController.Default.CallBack(gameObject, "BlinkOff1", 0.5f);
	}
	
	public void BlinkOff1()
	{
		squareFrame.gameObject.SetActive(false);
		ObjectController.Default.CallBack(gameObject, "BlinkOn1", 0.5f);
	}
	
	public void BlinkOn1()
	{
		squareFrame.gameObject.SetActive(true);
		ObjectController.Default.CallBack(gameObject, "BlinkOff2", 0.5f);
	}
	
	public void BlinkOff2()
	{
		SetShakeType(ShakeType.None);
		squareFrame.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// dir is a raw direction value compared against each Direction's GetValue. The block sprite
	/// stays shown and the square keeps shaking until ScrewBlockedMoveStop.
	/// </summary>
	public void ScrewBlockedMove(int dir)
	{
		squareBlock.gameObject.SetActive(true);
		squareBlock.transform.rotation = Quaternion.identity;
		
		if (dir == BlastBall.Direction.Right.GetValue())
		{
			squareBlock.transform.Rotate(Vector3.back, 180.0f);
		}
		else if (dir == BlastBall.Direction.Up.GetValue())
		{
			squareBlock.transform.Rotate(Vector3.back, -90.0f);
		}
		else if (dir == BlastBall.Direction.Left.GetValue())
		{
		}
		else if (dir == BlastBall.Direction.Down.GetValue())
		{
			squareBlock.transform.Rotate(Vector3.back, 90.0f);
		}
		
		SetShakeType(ShakeType.UnscrewShake);
	}
	
	public void ScrewBlockedMoveStop()
	{
		squareBlock.gameObject.SetActive(false);
		SetShakeType(ShakeType.None);
	}
	#endregion
	
	public void HideOrb(int index)
	{
		// index is a model orb index, mapped through ReverseOrbRotation for the square's current
		// rotation to the view slot that shows it. The orb pops back up 0.7 s after hiding.
		OrbScript orb = orbs[BlastBall.Square.ReverseOrbRotation[square.rotation, index]];
		orb.Hide();
		ObjectController.Default.CallBack(gameObject, "PopupOrb", orb, 0.7f);
	}
	
	void PopupOrb(OrbScript orb)
	{
		orb.Popup();
	}
	
	public void RemoveOrb(int index)
	{
		orbs[BlastBall.Square.ReverseOrbRotation[square.rotation, index]].Remove();
	}
	
	public void Hide()
	{
		for (int i = 0; i < 4; ++i)
		{
			orbs[i].gameObject.SetActive(false);
		}
		gameObject.SetActive(false);
	}
	
	public void UberShake(Vector3 uberPos)
	{
		// Pulls the square away from uberPos by 8% of their offset over 1.4 s. For example, a
		// square at (1, 0) with uberPos at the origin retracts to (1.08, 0).
		var retractPos = transform.position - (uberPos - transform.position) * 0.08f;
		iTween.MoveTo(gameObject, iTween.Hash("position", retractPos, "time", 1.4f, "onComplete", "ReturnFromUberShake", "onCompleteTarget", gameObject));
	}
	
	void ReturnFromUberShake()
	{
		// This move is local because GetSquarePos returns a local position; the settle step then
		// sets it exactly.
		iTween.MoveTo(gameObject, iTween.Hash("position", GetSquarePos(square.position.line, square.position.column), "islocal", true, "time", 0.2f, "onComplete", "SettleAfterUberShake", "onCompleteTarget", gameObject));
	}
	
	void SettleAfterUberShake()
	{
		transform.localPosition = GetSquarePos(square.position.line, square.position.column);
	}
	
	public void ExplodeOrbs(ref float delay)
	{
		// delay is shared through ref across squares and grows 0.15 for each orb whose Explode
		// returns true, so explosions play one after another.
		foreach (var orb in orbs)
		{
			if (orb.Explode(delay))
			{
				delay += 0.15f;
			}
		}
	}
	
	public void DropOrbs(ref float delay)
	{
		foreach (var orb in orbs)
		{
			// Same staggering as ExplodeOrbs, 0.1 s per orb whose Drop returns true.
			if (orb.Drop(delay))
			{
				delay += 0.1f;
			}
		}
	}
}
