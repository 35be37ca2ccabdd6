/*
 * Animation state names held as constants; the values are camelCase, unlike the constant names, so
 * callers match on the value, such as "hitFrozen".
 */
using UnityEngine;

public class AnimationName {
	public const string HIT = "hit";
	
	public const string HIT_FROZEN = "hitFrozen";
	
	public const string HIT_GOLDEN = "hitGolden";
	
	public const string HIT_EMERALD = "hitEmerald";
	
	public const string HIT_RUBY = "hitRuby";
	
	public const string HIT_SAPHIRE = "hitSaphire";
	
	public const string FREEZE = "freeze";
	
	public const string NEW_FREEZE = "newFreeze";
}
