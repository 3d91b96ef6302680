using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A character's model in the battle scene: its collider for taps, the animation it plays and its death effects.
/// </summary>
public class CharacterParams : MonoBehaviour
{
	public Collider collider;

	public CharacterStateControl characterStateControl;

	/// <summary>The height of the model's centre above its feet.</summary>
	public float centerHeight = 1.0f;

	private readonly List<HitEffectParams> deadEffects = new List<HitEffectParams>();

	public CharacterAnimationType currentAnimation { get; private set; }

	public void PlayAnimation(CharacterAnimationType type)
	{
		currentAnimation = type;
	}

	public void ClearDeadEffect()
	{
		deadEffects.Clear();
	}

	public void AddDeadEffect(HitEffectParams effect)
	{
		deadEffects.Add(effect);
	}

	/// <summary>The effects played where the character dies.</summary>
	public HitEffectParams[] GetDeadEffects()
	{
		return deadEffects.ToArray();
	}
}
