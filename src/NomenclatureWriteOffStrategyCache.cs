/*
 * Caches the current write-off strategy of each product for the chain or single department. The
 * only logic here is the service call that the inherited cache uses to load it.
 */
using System.Collections.Generic;
using Brarovo.Data;
using Brarovo.UI.Common;

namespace Brarovo.UI.NomenclatureManagement
{
    class NomenclatureWriteOffStrategyCache : NomenclatureCache<Dictionary<Product, ProductWriteoffStrategy>>
    {
        static public NomenclatureWriteOffStrategyCache INSTANCE
        {
            get { return CacheFactory<NomenclatureWriteOffStrategyCache>.instance; }
        }

        NomenclatureWriteOffStrategyCache() { }

        protected override IServiceMethodCall<Dictionary<Product, ProductWriteoffStrategy>> GetServiceMethodCall()
        {
            return ServiceClientFactory.ProductsAssemblyInfoService.GetCurrentWriteOffStrategyForProducts(MultiDepartments.Instance.ChainOrRmsSingleDepartment);
        }
    }
}
