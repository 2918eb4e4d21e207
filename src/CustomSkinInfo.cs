/*
 * Serializable data for one player skin: model, name, unlock flag, UnlockWay, rule text and the
 * integer skinCurrencyUnlock.
 */
using UnityEngine;

[System.Serializable]
public class CustomSkinInfo
{
    public GameObject playerModel;

    public string playerName;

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
