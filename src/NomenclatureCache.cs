using System;

using Brarovo.Data;

namespace Brarovo.UI.NomenclatureManagement
{
    /// <summary>
    /// Data from the back-office server, loaded on first use and kept until Reload.
    /// </summary>
    public abstract class NomenclatureCache<T> where T : class
    {
        private T data;

        public T Data => data ?? (data = GetServiceMethodCall().Execute());

        /// <summary>
        /// Builds the call again, so its arguments are read anew, and loads its answer.
        /// </summary>
        public void Reload() { data = GetServiceMethodCall().Execute(); }

        protected abstract IServiceMethodCall<T> GetServiceMethodCall();
    }

    /// <summary>
    /// The one instance of each cache, made through its private constructor.
    /// </summary>
    public static class CacheFactory<T>
    {
        public static readonly T instance = (T)Activator.CreateInstance(typeof(T), true);
    }
}
