using UnityEngine;

/// <summary>
/// Inspector data for one ball, its fever look and how it is unlocked.
/// </summary>
[System.Serializable]
public class BallInfo
{
    public GameObject ballModel;
    public GameObject ballFeverModel;

    public string ballName;

    public bool needToUnlock;


    [System.Serializable]
    public enum UnlockWay
    {
        Owned,
        UnlockRV,
        CurrencyUnlock
    };

    public UnlockWay unlockType;
    public string unlockRuleText;
    /// <summary>
    /// Price used by the CurrencyUnlock way.
    /// </summary>
    public int skinCurrencyUnlock;
}
