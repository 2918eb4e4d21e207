// Stand-in for the publisher SDK's premium flag, kept in PlayerPrefs. Unpaid until a completed
// premium pack enables it.
using UnityEngine;

namespace Dalmevan.Sauce.Internal.IAP
{
    public static class DalmevanPremium
    {
        public static bool IsPremium() => PlayerPrefs.GetInt("DalmevanPremium") == 1;

        public static void EnablePremium() => PlayerPrefs.SetInt("DalmevanPremium", 1);
    }
}
