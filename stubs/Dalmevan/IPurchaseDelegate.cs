// Stand-in for the publisher SDK: the store's callbacks to the game.
using UnityEngine.Purchasing;

namespace Dalmevan.Sauce
{
    public interface IPurchaseDelegate
    {
        void OnInitializeSuccess();
        void OnInitializeFailure(InitializationFailureReason reason);
        void OnPurchaseComplete(string productId);
        void OnPurchaseFailure(string productId, PurchaseFailureReason reason);
    }
}
