// Stand-in of the app store, not the store itself: no store is reached and nothing is charged.
// Every purchase is answered unpaid, but the one after a test's own call to PayNext.
using System;

namespace UnityEngine.Purchasing
{
    public static class AppStore
    {
        static bool payNext;

        public static void Buy(string productId, Action<bool> onPaid)
        {
            bool paid = payNext;
            payNext = false;
            Debug.Log("App store: " + productId + (paid ? " paid" : " unpaid"));
            onPaid(paid);
        }

        /// <summary>For a test's own call only: the next purchase is answered paid.</summary>
        public static void PayNext()
        {
            payNext = true;
        }
    }
}
