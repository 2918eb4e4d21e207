/*
 * Serializable data for one shop skin: its model and display name, whether it must be unlocked,
 * which listed condition unlocks it, the rule text shown and a currency amount.
 */
using UnityEngine;

[System.Serializable]
public class ShopSkinsInfo
{
    public enum UnlockWay
    {
        Owned,
        UnlockRV,
        Day1,
        Day7,
        Day14,
        Win10matches,
        Win20matches,
        Win50matches,
        Win100matches,
        UseSuperSmash50times,
        UseSuperSmash100times,
        UseSuperSmash200times,
        DefeatSmash,
        DefeatThunder,
        DefeatKleopatra,
        DefeatAllOpponents,
        Jump500times,
        Jump2000times,
        CurrencyUnlock
    }
    public GameObject playerModel;
    public string playerName;

    public bool needToUnlock;

    public UnlockWay unlockType;
    public string unlockRuleText;
    public int skinCurrencyUnlock;
}
