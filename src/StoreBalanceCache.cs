/*
 * Caches each product's store balance as a decimal; the service call is the only behaviour defined
 * here.
 */
using System;
using System.Collections.Generic;

using Brarovo.Data;

namespace Brarovo.UI.NomenclatureManagement
{
    public class StoreBalanceCache : NomenclatureCache<Dictionary<Product, decimal>>
    {
        public static StoreBalanceCache INSTANCE
        {
            get
            {
                return CacheFactory<StoreBalanceCache>.instance;
            }
        }

        private StoreBalanceCache() { }

        protected override IServiceMethodCall<Dictionary<Product, decimal>> GetServiceMethodCall()
        {
            // DateTime.Now is read when the call is built, so the balance requested is for that
            // moment rather than a fixed date.
            return ServiceClientFactory.StoreService.GetProductsBalanceForDate(new DateInfo(DateTime.Now));
        }
    }
}
