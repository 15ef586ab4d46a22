/*
 * Gathers small shared helpers: one LogFactory instance that hands out log4net loggers by type, a
 * dictionary read with a fallback, JSON parsing of DataContract types, a licence check for
 * regional features, and the contract of an allergen-group cache. The pieces share no state and
 * need no order of calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

using log4net;

using Brarovo.Data;

namespace Brarovo.Framework.Common
{
    public class LogFactory
    {
        public static LogFactory Instance { get; } = new();

        public ILog GetLogger(Type type) => LogManager.GetLogger(type);
    }

    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value stored for key, else defaultValue, which is not stored.
        /// </summary>
        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue) =>
            dictionary.TryGetValue(key, out var value) ? value : defaultValue;
    }
}

namespace Brarovo.Common.Services
{
    public static class JsonHelper
    {
        /// <summary>
        /// Reads a [DataContract] object from its JSON text.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            // GetBytes throws ArgumentNullException when json is null, and the stream is disposed
            // once ReadObject has returned or thrown.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
            }
        }
    }
}

namespace Brarovo.Common.Licensing
{
    public enum RegionalFeatureId { UZ_CASH_REGISTER_REQUIREMENTS }

    /// <summary>
    /// With the LicenseSource shown, IsFeatureAllowed answers false for every id.
    /// </summary>
    public static class RegionalFeatureIdExtensions
    {
        /// <summary>
        /// Whether the licence grants the feature; the licence source answers.
        /// </summary>
        public static bool IsFeatureAllowed(this RegionalFeatureId id) => Stubs.LicenseSource.IsFeatureAllowed(id);
    }
}

namespace Brarovo.Common.Interfaces
{
    public interface IAllergenGroupsCache
    {
        HashSet<AllergenGroup> Get(Product product);
        /// <summary>
        /// The batch form returns the groups keyed by product.
        /// </summary>
        IDictionary<Product, HashSet<AllergenGroup>> Get(IEnumerable<Product> products);
        bool ContainsDataFor(DepartmentEntity department, DateTime date);
    }
}
