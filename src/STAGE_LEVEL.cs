/// <summary>
/// Stage levels; NONE is 0 and LV1 to LV3 are 1 to 3.
/// </summary>
public enum STAGE_LEVEL
{
    NONE = 0,
    LV1,
    LV2,
    LV3
}
