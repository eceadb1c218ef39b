using UnityEngine;

/// <summary>
/// Loops the background music on its own AudioSource.
/// </summary>
public class MusicController : MonoBehaviour
{
	public static MusicController Default;

	public AudioClip music;

	private AudioSource source;
	private float volume = 1.0f;

	public MusicController()
	{
		Default = this;
	}

	private AudioSource Source
	{
		get {
			if (source == null) {
				source = gameObject.AddComponent<AudioSource>();
				source.clip = music;
				source.loop = true;
			}
			return source;
		}
	}

	/// <summary>
	/// Takes effect at once, also while the music plays.
	/// </summary>
	public float Volume
	{
		get { return volume; }
		set {
			volume = value;
			Source.volume = value;
		}
	}

	public void Play()
	{
		Source.volume = volume;
		if (!Source.isPlaying) {
			Source.Play();
		}
	}

	public void Stop()
	{
		Source.Stop();
	}
}
