/// <summary>
/// Level variants; None is 0 and the six other kinds follow from 1.
/// </summary>
public enum STLevelType
{
    None = 0,
    Large,
    Tiny,
    Ice,
    ObstacleBird,
    MiniBase,
    BrickLimit,
}
