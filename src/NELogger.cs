/*
 * Static wrappers over Unity's Debug logging. TagLog("net", "ok") logs '[ net ] :ok', and Print
 * discards its message.
 */
using UnityEngine;

public class NELogger : MonoBehaviour 
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void LogError(string message)
    {
        Debug.LogError(message);
    }

    public static void LogWarning(string message)
    {
        Debug.LogWarning(message);
    }

    public static void TagLog(string tag, string message)
    {
        Debug.Log("[ " + tag + " ] :" + message);
    }

    public static void Print(string formatMsg)
    {
    }
}
