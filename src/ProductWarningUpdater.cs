/*
 * Caches warnings for product tree entries, holding one warning per entry. It defines only the
 * service call that the inherited cache uses to load them.
 */
using System.Collections.Generic;

using Brarovo.Data;
using Brarovo.UI.Common;

namespace Brarovo.UI.NomenclatureManagement
{
    public class ProductWarningUpdater : NomenclatureCache<Dictionary<ProductTreeEntity, ProductTreeWarning>>
    {
        public static ProductWarningUpdater INSTANCE
        {
            get
            {
                return CacheFactory<ProductWarningUpdater>.instance;
            }
        }

        private ProductWarningUpdater() { }

        protected override IServiceMethodCall<Dictionary<ProductTreeEntity, ProductTreeWarning>> GetServiceMethodCall()
        {
            return ServiceClientFactory.ProductsAssemblyInfoService.GetProductTreeWarnings();
        }
    }
}
