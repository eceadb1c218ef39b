/*
 * Tutorial pointer that shows a move again and again. BeginFlashing picks positions and a style
 * for the phase, then starts a loop that iTween completion callbacks keep going. Style 1 jumps to
 * fromPos, fades in, slides to toPos and fades out; styles 2 and 3 reset the rotation, fade in,
 * turn a quarter and fade out. shouldFade gates the loop: once it is cleared, the next fade-in
 * returns and the pointer stays invisible. Stop fades the pointer out and destroys it.
 */
using UnityEngine;

public class SquarePointerScript : MonoBehaviour {
	const float pointerDepth = -2;

	/// <summary>
	/// One slide cycle takes 0.5 fade-in + 0.5 delay + 2 slide + 0.25 delay + 0.5 fade-out = 3.75
	/// s.
	/// </summary>
	const float fadeInDelay = 0;
	const float fadeInTime = 0.5f;
	const float fadeOutDelay = 0.25f;
	const float fadeOutTime = 0.5f;

	public const float slideTime = 2;
	// [sec]
	public const float slideDelay = 0.5f;
	// [sec]
	bool shouldFade = false;
	int style;
	Vector3 toPos;
	Vector3 fromPos;
	
	void Awake() {
		shouldFade = false;
		// Starts invisible until a cycle fades it in.
		iTween.FadeUpdate(gameObject, 0, 0);
	}
	
	/// <summary>
	/// ObjectController calls BeginFlashing with this phase after delay seconds.
	/// </summary>
	public void StartFlashing(int phase, float delay) {
		ObjectController.Default.CallBack(gameObject, "BeginFlashing", phase, delay);
	}
	
	public void BeginFlashing(int phase) {
		if (shouldFade) {
			return;
		}
		// Phases 0 to 3 slide 2.4 units between two points. Phases 4 to 9 place the pointer once
		// and pick the turn direction. An unknown phase returns without setting shouldFade, so the
		// pointer stays idle.
		switch (phase) {
		// （左から右へ移動した場合、それぞれの位置から右へ20スクエアの位置で座標を取る）
		// 600のブロックに左からスクエアが追加した際に、520,560,600の座標でポインターを表示する
		case 0: // nonstopの場合
			fromPos = new Vector3(-3.6f, -1.0f, pointerDepth);
			toPos = new Vector3(-1.2f, -1.0f, pointerDepth);
			style = 1;
			break;
		case 1:
			fromPos = new Vector3(-3.6f, -3.4f, pointerDepth);
			toPos = new Vector3(-1.2f, -3.4f, pointerDepth);
			style = 1;
			break;
		case 2:
			fromPos = new Vector3(-3.6f, 1.4f, pointerDepth);
			toPos = new Vector3(-1.2f, 1.4f, pointerDepth);
			style = 1;
			break;
		case 3:
			fromPos = new Vector3(-1.2f, -3.4f, pointerDepth);
			toPos = new Vector3(-1.2f, -1.0f, pointerDepth);
			style = 1;
			break;
			//	（右から左へ移動した場合、それぞれの位置から左に20スクエアの位置で座標を取る）
			 // 560のブロックに右からスクエアが追加した際に、600,560,520の座標でポインターを表示する
		case 4:
				transform.position = new Vector3(1.2f, -1.0f, pointerDepth);
			style = 2;
			break;
		case 5:
				transform.position = new Vector3(1.2f, 1.4f, pointerDepth);
			style = 3;
			break;
		case 6:
			transform.position = new Vector3(1.2f, 1.4f, pointerDepth);
			style = 2;
			break;
		case 7:
			transform.position = new Vector3(1.2f, -1.0f, pointerDepth);
			style = 3;
			break;
			//	（上から下へ移動した場合、それぞれの位置から下へ16スクエアの位置で座標を取る）
			// 600のブロックに上からスクエアが追加した際に、600,560,520の座標でポインターを表示する
		case 8:
				transform.position = new Vector3(-1.2f, -1.0f, pointerDepth);
			style = 3;
			break;
		case 9:
				transform.position = new Vector3(-1.2f, -3.4f, pointerDepth);
			style = 2;
			break;
			
		default:
			return; // Do nothing
		}
		
		shouldFade = true;
		if (style == 1) {
			SlideBack();
		} else {
			RotateBack();
		}
	}
	
	public void StopFlashing(FadePhase stopPhase) {
		// The tween in progress still finishes, and the next fade-in returns, leaving the pointer
		// at alpha 0.
		shouldFade = false;
	}
	
	public void Stop() {
		shouldFade = false;
		iTween.FadeTo(gameObject, 0, 0.5f);
		// Destroys the object after the same 0.5 s the fade-out takes.
		ObjectController.Default.CallBack(gameObject, "Terminate", 0.5f);
	}
	
	void Terminate() {
		Destroy(gameObject);
	}
	
	void FadeOut() {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.0f, "time", fadeOutTime, "delay", fadeOutDelay, "onComplete", "SlideBack", "onCompleteTarget", gameObject) );
	}
	
	void FadeIn() {
		if (!shouldFade) {
			return;
		}
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1.0f, "time", fadeInTime, "delay", fadeInDelay, "onComplete", "Slide", "onCompleteTarget", gameObject) );
	}
	
	void Slide() {
		iTween.MoveTo(gameObject, iTween.Hash("position", toPos, "time", slideTime, "delay", slideDelay, "onComplete", "FadeOut", "onCompleteTarget", gameObject) );
	}
	
	void SlideBack() {
		// Time 0 moves the pointer to fromPos at once, so each slide starts from the same place.
		iTween.MoveTo(gameObject, iTween.Hash("position", fromPos, "time", 0, "onComplete", "FadeIn", "onCompleteTarget", gameObject) );
	}
	
	void RotateBack() {
		// Resets z rotation at once, so each turn starts from the same angle.
		iTween.RotateTo(gameObject, iTween.Hash("z", 0, "time", 0, "onComplete", "FadeInBeforeRotate", "onCompleteTarget", gameObject) );
	}

	void FadeInBeforeRotate() {
		if (!shouldFade) {
			return;
		}
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1.0f, "time", fadeInTime, "delay", fadeInDelay, "onComplete", "Rotate", "onCompleteTarget", gameObject) );
	}

	void Rotate() {
		// iTween's RotateBy counts whole turns, so 0.25 is a quarter turn: style 2 turns by +0.25
		// and style 3 by -0.25.
		if (style == 2)
		{
			iTween.RotateBy(gameObject, iTween.Hash("z", 0.25f, "time", slideTime, "delay", slideDelay, "onComplete", "FadeOutAfterRotate", "onCompleteTarget", gameObject) );
		} else {
			iTween.RotateBy(gameObject, iTween.Hash("z", -0.25f, "time", slideTime, "delay", slideDelay, "onComplete", "FadeOutAfterRotate", "onCompleteTarget", gameObject) );
		}
		
	}

	void FadeOutAfterRotate() {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.0f, "time", fadeOutTime, "delay", fadeOutDelay, "onComplete", "RotateBack", "onCompleteTarget", gameObject) );
	}
}
