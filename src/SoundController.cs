using UnityEngine;

/// <summary>
/// Plays the game's short sounds. Each clip gets the next of a few AudioSources in turn, so sounds
/// overlap and each can have its own pitch. Volume scales every clip; with IsOn false nothing
/// plays.
/// </summary>
public class SoundController : MonoBehaviour
{
	public static SoundController Default;

	// sounds that other scripts play
	public AudioClip orbExplosion;
	public AudioClip fillupExplosion;
	public AudioClip newBoostSound;

	public int channels = 8;

	private AudioSource[] sources;
	private int nextSource;
	private bool isOn = true;
	private float volume = 1.0f;

	public SoundController()
	{
		Default = this;
	}

	public bool IsOn
	{
		get { return isOn; }
		set { isOn = value; }
	}

	public float Volume
	{
		get { return volume; }
		set { volume = value; }
	}

	public void PlayClip(AudioClip clip)
	{
		PlayClip(clip, 1.0f, 1.0f);
	}

	public void PlayClip(AudioClip clip, float clipVolume)
	{
		PlayClip(clip, clipVolume, 1.0f);
	}

	public void PlayClip(AudioClip clip, float clipVolume, float pitch)
	{
		if (!isOn) {
			return;
		}
		if (sources == null) {
			sources = new AudioSource[channels];
			for (int i = 0; i < channels; i++) {
				sources[i] = gameObject.AddComponent<AudioSource>();
			}
		}
		AudioSource source = sources[nextSource];
		nextSource = (nextSource + 1) % sources.Length;
		source.clip = clip;
		source.volume = clipVolume * volume;
		source.pitch = pitch;
		source.Play();
	}
}
