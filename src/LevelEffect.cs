/*
 * Plays a one-shot level effect: Run shows the icon and scales it from zero to full over 0.2 s.
 * After 0.1 s it plays the explosion sound and both particle systems. After 1 s it destroys the
 * whole object.
 */
using UnityEngine;

public class LevelEffect : MonoBehaviour {
	
	public SpriteRenderer levelIcon;
	public ParticleSystem fullParticles;
	public ParticleSystem emptyParticles;
	
	private void Awake()
	{
		levelIcon.gameObject.SetActive(false);
	}
	
	public void Run () {
		
		levelIcon.gameObject.SetActive(true);
		iTween.ScaleUpdate(levelIcon.gameObject, Vector3.zero, 0);
		iTween.ScaleTo(levelIcon.gameObject, Vector3.one, 0.2f);
		
		ObjectController.Default.CallBack(this.gameObject, "Explode", 0.1f);
		ObjectController.Default.CallBack(this.gameObject, "Finish", 1.0f);
		
	}
	
	void Explode()
	{
		SoundController.Default.PlayClip(SoundController.Default.orbExplosion);
		emptyParticles.Play();
		fullParticles.Play();
	}
	
	void Finish()
	{
		Destroy(this.gameObject);
	}
}
