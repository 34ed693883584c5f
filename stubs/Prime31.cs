// Stand-in for the Prime31 Google Play billing plugin: a store where nothing is paid for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
        public override string ToString() { return "purchase " + productId; }
    }

    public class GoogleSkuInfo
    {
        public string productId;
        public override string ToString() { return "sku " + productId; }
    }

    public class GoogleIABManager
    {
        public static Action<GooglePurchase> purchaseSucceededEvent;
        public static Action<string, int> purchaseFailedEvent;
        public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static Action<string> queryInventoryFailedEvent;
    }

    public class GoogleIAB
    {
        // Only a test's own call makes a product owned.
        public static HashSet<string> owned = new HashSet<string>();

        /// <summary>
        /// Ignores the key and connects to nothing, while the real plugin starts the billing
        /// service here.
        /// </summary>
        public static void init(string publicKey) { }

        /// <summary>
        /// Succeeds at once for any skus, unlike the real query, which answers asynchronously and
        /// can fail.
        /// </summary>
        public static void queryInventory(string[] skus)
        {
            List<GooglePurchase> purchases = new List<GooglePurchase>();
            List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
            foreach (string sku in skus)
            {
                if (owned.Contains(sku)) purchases.Add(new GooglePurchase { productId = sku });
                skuInfos.Add(new GoogleSkuInfo { productId = sku });
            }
            GoogleIABManager.queryInventorySucceededEvent?.Invoke(purchases, skuInfos);
        }
    }

    public class Utils
    {
        public static void logObject(IEnumerable items)
        {
            foreach (object item in items) Console.WriteLine(item);
        }
    }
}
