using System.Collections.Generic;
using SufferType = SufferStateProperty.SufferType;

/// <summary>
/// The states on one character, in the order they came.
/// </summary>
public class CharacterSufferState
{
	private readonly Dictionary<SufferType, SufferStateProperty> states = new Dictionary<SufferType, SufferStateProperty>();

	public readonly List<SufferType> sufferOrderList = new List<SufferType>();

	public bool FindSufferState(SufferType type)
	{
		return states.ContainsKey(type);
	}

	public void RemoveSufferState(SufferType type)
	{
		states.Remove(type);
		sufferOrderList.Remove(type);
	}

	/// <summary>
	/// Sets the state, in place of one of its kind; attacker is the character that caused it, null for one's own.
	/// </summary>
	public void SetSufferState(SufferStateProperty suffer, CharacterStateControl attacker)
	{
		RemoveSufferState(suffer.type);
		states.Add(suffer.type, suffer);
		sufferOrderList.Add(suffer.type);
	}

	public SufferStateProperty onPowerCharge { get { return Get(SufferType.PowerCharge); } }
	public SufferStateProperty onParalysis { get { return Get(SufferType.Paralysis); } }
	public SufferStateProperty onConfusion { get { return Get(SufferType.Confusion); } }
	public SufferStateProperty onCounter { get { return Get(SufferType.Counter); } }
	public SufferStateProperty onReflection { get { return Get(SufferType.Reflection); } }
	public SufferStateProperty onSleep { get { return Get(SufferType.Sleep); } }
	public SufferStateProperty onPoison { get { return Get(SufferType.Poison); } }

	private SufferStateProperty Get(SufferType type)
	{
		SufferStateProperty suffer;
		return states.TryGetValue(type, out suffer) ? suffer : null;
	}

	/// <summary>
	/// A stat's multiplier from its up and down states, in percent: up 30 gives 1.3.
	/// </summary>
	public float GetCorrection(SufferType up, SufferType down)
	{
		float rate = 1.0f;
		if (FindSufferState(up))
		{
			rate += Get(up).affectEffect.upPower / 100.0f;
		}
		if (FindSufferState(down))
		{
			rate -= Get(down).affectEffect.downPower / 100.0f;
		}
		return (rate < 0.1f) ? 0.1f : rate;
	}

	/// <summary>
	/// A new round: every state has one round less, and those whose time is up end.
	/// </summary>
	public void RoundUpdate()
	{
		foreach (SufferType type in sufferOrderList.ToArray())
		{
			states[type].turnCount--;
			if (states[type].turnCount < 0)
			{
				RemoveSufferState(type);
			}
		}
	}

	public void Clear()
	{
		states.Clear();
		sufferOrderList.Clear();
	}
}
