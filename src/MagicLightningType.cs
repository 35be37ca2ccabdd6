/// <summary>
/// Magic Lightning type
/// </summary>
public enum MagicLightningType
{
    /// <summary>
    /// NONE is 0, the default; REWARDSTAGE_ANIM is 1 and UNDO is 2.
    /// </summary>
    NONE = 0,
    REWARDSTAGE_ANIM,
    UNDO
}
