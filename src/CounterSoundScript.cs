/*
 * Loops a chosen clip for a counter. Awake stores the source's starting volume, so each Play
 * scales that volume by the global volume instead of compounding it.
 */
using UnityEngine;
using calvovo;

public class CounterSoundScript : MonoBehaviour
{
    public AudioClip[] sounds;
    public AudioSource audioSource;
    private float sourceVolume;

		public void Awake()
		{
				sourceVolume = audioSource.volume;
		}

		public void Play(int soundIndex)
		{
				audioSource.volume = sourceVolume * SoundController.Default.Volume;
				audioSource.clip = sounds[soundIndex];
				audioSource.loop = true;
				audioSource.Play();

		}
		public void Stop()
		{
				audioSource.loop = false;
				audioSource.Stop();

		}
}
