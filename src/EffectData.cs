using UnityEngine;

/// <summary>
/// What to create when an effect's event fires: the names of the target groups it acts on and
/// whether it replaces an effect already running.
/// </summary>
public abstract class EffectData
{
	private string[] _targetNames;
	private bool _overrideCurrentEffect;

	public EffectData(string[] targetNamesIn, bool overrideCurrentEffectIn)
	{
		_targetNames = targetNamesIn;
		_overrideCurrentEffect = overrideCurrentEffectIn;
	}

	public string[] targetNames
	{
		get { return _targetNames; }
	}

	public bool overrideCurrentEffect
	{
		get { return _overrideCurrentEffect; }
	}

	/// <summary>
	/// Adds a fresh effect to the given object and initialises it from this data.
	/// </summary>
	public abstract Effect CreateEffect(GameObject go);
}

/// <summary>
/// Creates effects of type T; subclasses pass their settings on in _InitEffect.
/// </summary>
public class EffectData<T> : EffectData where T : Effect
{
	public EffectData(string[] targetNamesIn = null, bool overrideCurrentEffectIn = false) : base(targetNamesIn, overrideCurrentEffectIn)
	{
	}

	public override Effect CreateEffect(GameObject go)
	{
		T effect = go.AddComponent<T>();
		_InitEffect(effect);
		return effect;
	}

	protected virtual void _InitEffect(Effect effect)
	{
	}
}
