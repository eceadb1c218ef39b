using UnityEngine;

/// <summary>
/// One looping sound of the board (holding an orb, power squares, the ending, the bomb clock) on
/// this object's AudioSource. FadeIn and FadeOut change the volume over fadeTime, frame by frame;
/// a fade out stops the sound at its end. The loudest it gets is maxVolume times the sound
/// volume.
/// </summary>
public class aSoundController : MonoBehaviour
{
	public float maxVolume = 1.0f;
	public float fadeTime = 0.5f;

	private AudioSource source;
	private bool isPlaying;
	// 1 fading in, -1 fading out, 0 steady
	private int fade;

	void Awake()
	{
		source = GetComponent<AudioSource>();
		if (source == null) {
			source = gameObject.AddComponent<AudioSource>();
		}
		source.loop = true;
	}

	public bool IsPlaying
	{
		get { return isPlaying; }
	}

	private float TargetVolume
	{
		get { return SoundController.Default.IsOn ? maxVolume * SoundController.Default.Volume : 0.0f; }
	}

	public void Play()
	{
		fade = 0;
		source.volume = TargetVolume;
		if (!isPlaying) {
			source.Play();
			isPlaying = true;
		}
	}

	public void Stop()
	{
		fade = 0;
		source.Stop();
		isPlaying = false;
	}

	public void FadeIn()
	{
		if (!isPlaying) {
			source.volume = 0.0f;
			source.Play();
			isPlaying = true;
		}
		fade = 1;
	}

	public void FadeOut()
	{
		if (isPlaying) {
			fade = -1;
		}
	}

	void Update()
	{
		if (!isPlaying) {
			return;
		}
		float target = TargetVolume;
		float step = fadeTime > 0.0f ? target * Time.deltaTime / fadeTime : target;
		if (fade > 0) {
			source.volume = Mathf.Min(source.volume + step, target);
			if (source.volume >= target) {
				fade = 0;
			}
		} else if (fade < 0) {
			source.volume = source.volume - step;
			if (source.volume <= 0.0f || step <= 0.0f) {
				Stop();
			}
		} else {
			source.volume = target;
		}
	}
}
