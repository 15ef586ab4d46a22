/*
 * Caches a summary of where products are used, keyed by Guid with a text value. It supplies the
 * service call that the inherited cache runs to fetch that summary.
 */
using System;
using System.Collections.Generic;

using Brarovo.Data;
using Brarovo.UI.Common;

namespace Brarovo.UI.NomenclatureManagement
{
    public class ProductIncludedInUpdater : NomenclatureCache<Dictionary<Guid, string>>
    {
        public static ProductIncludedInUpdater Instance
        {
            get
            {
                return CacheFactory<ProductIncludedInUpdater>.instance;
            }
        }

        private ProductIncludedInUpdater() {}

        protected override IServiceMethodCall<Dictionary<Guid, string>> GetServiceMethodCall()
        {
            return ServiceClientFactory.ProductsAssemblyInfoService.GetProductUsagesSummary();
        }
    }
}
