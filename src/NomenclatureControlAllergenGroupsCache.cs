/*
 * Caches allergen groups per product for the chain or single department. Its lookups return an
 * empty set for any product missing from the cached data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.Common;
using Brarovo.Common.Interfaces;

namespace Brarovo.UI.NomenclatureManagement
{
    public class NomenclatureControlAllergenGroupsCache : NomenclatureCache<Dictionary<Product, HashSet<AllergenGroup>>>, IAllergenGroupsCache
    {
        static public NomenclatureControlAllergenGroupsCache INSTANCE
        {
            get { return CacheFactory<NomenclatureControlAllergenGroupsCache>.instance; }
        }

        NomenclatureControlAllergenGroupsCache() {}

        protected override IServiceMethodCall<Dictionary<Product, HashSet<AllergenGroup>>> GetServiceMethodCall()
        {
            // The date is read when the call is built, so each fetch asks for the groups valid at
            // that moment.
            return ServiceClientFactory.ProductsAssemblyInfoService.GetAllergenGroups(MultiDepartments.Instance.ChainOrRmsSingleDepartment, null, DateTime.Now);
        }

        public HashSet<AllergenGroup> Get(Product product)
        {
            // A new empty set is built on every call, even when the product is found, because the
            // default argument is evaluated first.
            return Data.GetOrDefault(product, new HashSet<AllergenGroup>());
        }

        /// <summary>
        /// Each product becomes a key, so a sequence naming the same product twice makes
        /// ToDictionary throw ArgumentException.
        /// </summary>
        public IDictionary<Product, HashSet<AllergenGroup>> Get(IEnumerable<Product> products)
        {
            return products.ToDictionary(product => product,
                product => Data.GetOrDefault(product, new HashSet<AllergenGroup>()));
        }
        
        public bool ContainsDataFor(DepartmentEntity department, DateTime date)
        {
            return false;
        }
    }
}
