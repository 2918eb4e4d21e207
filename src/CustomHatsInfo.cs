/*
 * Serializable data for one hat option: model, name, unlock flag, UnlockWay, rule text and the
 * integer skinCurrencyUnlock.
 */
using UnityEngine;

[System.Serializable]
public class CustomHatsInfo
{
    public GameObject hatModel;

    public string hatName;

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
