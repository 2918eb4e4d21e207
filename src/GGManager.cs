using UnityEngine;

/// <summary>
/// The game's own log.
/// </summary>
public static class GGManager
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
