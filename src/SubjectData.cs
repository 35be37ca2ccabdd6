/*
 * Holds one stage's table row: type, limits, success targets, and the config strings parsed by
 * SpeedSubject and TaskEnvironment.
 */
using UnityEngine;

public class SubjectData : DataItem
{
    public string houseName = string.Empty;
    public SubjectType subjectType;
    public int taskLevel;
    public string speedArray = string.Empty;
    public string timeArray = string.Empty;
    public int brickLimit;
    public int lifeLimit = 0;
    public int timeLimit = 0;
    public float sucHeight;
    public int sucBrick;//当前需要放置的砖块数量
    /// <summary>
    /// The number of placements before MedusaSubject freezes bricks.
    /// </summary>
    public int medusa;
    public string subjectName = string.Empty;
    public string conditionText = string.Empty;
    /// <summary>
    /// Entries are separated by ';' and each has the form heightHvalue; enemyConfig uses commas
    /// inside each entry.
    /// </summary>
    public string windConfig = string.Empty;
    public string magicConfig = string.Empty;
    public string brickSpeedConfig = string.Empty;
    public string enemyConfig = string.Empty;

    public SubjectData(string subjectName) : base(subjectName)
    {
    }
}
