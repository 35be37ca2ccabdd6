/// <summary>
/// ShareType
/// </summary>
public enum ShareType
{
    /// <summary>
    /// NONE is 0; WeChat is 1 and WeChatAndRalmeTor is 2.
    /// </summary>
    NONE = 0,
    WeChat,
    WeChatAndRalmeTor,
}
