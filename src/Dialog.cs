using UnityEngine;

/// <summary>
/// 对话框基类
/// </summary>
public abstract class Dialog : MonoBehaviour 
{
    /// <summary>
    /// 打开时调用
    /// </summary>
    public abstract void Open();

    /// <summary>
    /// 关闭时调用
    /// </summary>
    public abstract void Close();
}
