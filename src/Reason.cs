/// <summary>
/// 元宝使用原因
/// </summary>
public class YuanbaoUseReason
{
    public const string Rebirth = "Rebirth";
}

/// <summary>
/// 元宝获取原因
/// </summary>
public class YuanbaoGainReason
{
    /// <summary>
    /// Same string as GoldChangeReason.TaskReward and ItemChangeReason.TaskReward.
    /// </summary>
    public const string TaskReward = "TaskReward";
}
