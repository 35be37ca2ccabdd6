/*
 * Effect data limited to GraphicalEffect types; it forwards the target names and the override
 * flag.
 */
using UnityEngine;

public class GraphicalEffectData<T> : EffectData<T> where T : GraphicalEffect
{
	public GraphicalEffectData(string[] targetNamesIn, bool overrideCurrentEffectIn = false) : 
		base(targetNamesIn, overrideCurrentEffectIn) {}
}
