/// <summary>
/// Enemy with chance
/// </summary>
struct EnemyChanceStruct
{
    /// <summary>
    /// The struct sets no range for chance; any int is accepted.
    /// </summary>
    public int chance;
    public Enemy enemy;
}
