// Stand-in for the publisher SDK's settings asset, loaded from Resources/DalmevanSettings.json.
using System.Collections.Generic;
using UnityEngine;

namespace Dalmevan.Sauce
{
    public class DalmevanSettings : ScriptableObject
    {
        [System.Serializable]
        public class Product
        {
            public string ProductId;
            public string Price;
        }

        public List<Product> Products = new List<Product>();
        public string RewardedVideoAdUnit;
    }
}
