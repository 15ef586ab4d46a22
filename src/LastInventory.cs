/*
 * Keeps a per-product map of last inventory dates. The class only supplies the store service call
 * that the inherited cache logic uses to fetch it.
 */
using System;
using System.Collections.Generic;

using Brarovo.Data;

namespace Brarovo.UI.NomenclatureManagement
{
    public class LastInventory : NomenclatureCache<Dictionary<Product, DateTime>>
    {
        public static LastInventory INSTANCE
        {
            get { return CacheFactory<LastInventory>.instance; }
        }

        private LastInventory() { }

        protected override IServiceMethodCall<Dictionary<Product, DateTime>> GetServiceMethodCall()
        {
            return ServiceClientFactory.StoreService.GetLastInventoryDates(null);
        }
    }
}
