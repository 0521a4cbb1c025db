// Billing stand-in for the store SDK's IAPManager. It answers unpaid: nothing is charged and
// nothing bought. Only a test's own call may set it to pay.
using System;
using UnityEngine;

namespace EasyMobile
{
    public static class IAPManager
    {
        /// <summary>Raised with the product name when a purchase is paid.</summary>
        public static event Action<string> PurchaseCompleted;

        internal static bool paysForTest;

        public static void Purchase(string productName)
        {
            if (!paysForTest)
            {
                Debug.Log("Store: " + productName + " was not charged; nothing bought");
                return;
            }
            PurchaseCompleted?.Invoke(productName);
        }
    }
}
