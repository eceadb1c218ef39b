using UnityEngine;
using BlastBall;

/// <summary>
/// Spawns the short animated effects (explosions, specials being used) at a world position. Each
/// effect is a copy of its prefab; its DestroyAnimation removes it when the clip has played.
/// </summary>
public class EffectController : MonoBehaviour
{
	public enum EffectTypes
	{
		Explosion,
		ScrewExplosion,
		UseChanger,
		UseRotation
	}

	/// <summary>
	/// The colours of the orbs: Black orbs show purple, White yellow, Gray (über) grey.
	/// </summary>
	public enum EffectColors
	{
		Black,
		White,
		Gray
	}

	public static EffectController Default;

	// one prefab per EffectColors
	public GameObject[] explosions;
	public GameObject[] screwExplosions;
	public GameObject useChanger;
	public GameObject useRotation;

	/// <summary>
	/// How long an effect's clip plays; its last frame calls DestroyAnimation.DestroyObject.
	/// </summary>
	public float effectTime = 1.0f;

	public EffectController()
	{
		Default = this;
	}

	public Animator CreateEffect(EffectTypes type, Vector3 pos)
	{
		return CreateEffect(type, EffectColors.Black, pos);
	}

	public Animator CreateEffect(EffectTypes type, OrbType orbType, Vector3 pos)
	{
		EffectColors color = EffectColors.Black;
		if (orbType == OrbType.White) {
			color = EffectColors.White;
		} else if (orbType == OrbType.Gray) {
			color = EffectColors.Gray;
		}
		return CreateEffect(type, color, pos);
	}

	public Animator CreateEffect(EffectTypes type, EffectColors color, Vector3 pos)
	{
		GameObject prefab;
		switch (type) {
			case EffectTypes.ScrewExplosion:
				prefab = screwExplosions[(int)color];
				break;
			case EffectTypes.UseChanger:
				prefab = useChanger;
				break;
			case EffectTypes.UseRotation:
				prefab = useRotation;
				break;
			default:
				prefab = explosions[(int)color];
				break;
		}
		GameObject effect = (GameObject)Instantiate(prefab, pos, Quaternion.identity);
		// The clip's end event, as the Animator would send it.
		ObjectController.Default.CallBack(effect, "DestroyObject", effectTime);
		return effect.GetComponent<Animator>();
	}
}
