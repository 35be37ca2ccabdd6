/// <summary>
/// Twelve string constants naming suggestions, each value identical to its constant name, so
/// changing one side alone breaks that match. The two-digit number in each name orders them from 01
/// to 12.
/// </summary>
public class SuggestionName
{
    public const string SUGGESTION_01_ENEMY_STAFF      = "SUGGESTION_01_ENEMY_STAFF";
    public const string SUGGESTION_02_PETRIFY          = "SUGGESTION_02_PETRIFY";
    public const string SUGGESTION_03_BRICK_ZAPPERS    = "SUGGESTION_03_BRICK_ZAPPERS";
    public const string SUGGESTION_04_STEADY_BUILDING  = "SUGGESTION_04_STEADY_BUILDING";
    public const string SUGGESTION_05_WIDER_BUILDING   = "SUGGESTION_05_WIDER_BUILDING";
    public const string SUGGESTION_06_MISSIONS         = "SUGGESTION_06_MISSIONS";
    public const string SUGGESTION_07_FLAT_SURFACE     = "SUGGESTION_07_FLAT_SURFACE";
    public const string SUGGESTION_08_SHAPE_SHIFTER    = "SUGGESTION_08_SHAPE_SHIFTER";
    public const string SUGGESTION_09_WIND             = "SUGGESTION_09_WIND";
    public const string SUGGESTION_10_CHECKPOINT_LIFE  = "SUGGESTION_10_CHECKPOINT_LIFE";
    public const string SUGGESTION_11_WARDROBE         = "SUGGESTION_11_WARDROBE";
    public const string SUGGESTION_12_MAGIC_UPGRADE    = "SUGGESTION_12_MAGIC_UPGRADE";

}
