/*
 * Serializable data for one glasses option: model, name, unlock flag, UnlockWay, rule text and the
 * integer skinCurrencyUnlock.
 */
using UnityEngine;

[System.Serializable]
public class CustomGlassesInfo
{
    public GameObject glassesModel;

    public string glassesName;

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
    public int skinCurrencyUnlock;
}
