/*
 * Client side of the back-office service calls: each service method builds a deferred call that,
 * on Execute, sends its name and arguments to Server and casts the answer to the expected type.
 * StoreService and ProductsAssemblyInfoService name their methods with nameof, so the server has
 * to answer to those same names and argument lists. Server must be set before any call is
 * executed.
 */
using System;
using System.Collections.Generic;

namespace Brarovo.Data
{
    /// <summary>
    /// One call to the back-office server, sent when Execute is called.
    /// </summary>
    public interface IServiceMethodCall<T>
    {
        T Execute();
    }

    /// <summary>
    /// The back-office server as its clients reach it: runs a service method by name.
    /// </summary>
    public interface IBackOfficeServer
    {
        object Call(string method, object[] args);
    }

    /// <summary>
    /// The clients of the back-office services. They send to Server, which the program's starter sets.
    /// </summary>
    public static class ServiceClientFactory
    {
        public static IBackOfficeServer Server { get; set; }
        public static StoreService StoreService { get; } = new();
        public static ProductsAssemblyInfoService ProductsAssemblyInfoService { get; } = new();

        /// <summary>
        /// Server is read inside the lambda, not here, so a call built before Server is set or
        /// changed goes to whatever server is set when Execute runs. Each Execute sends the call
        /// again.
        /// </summary>
        public static IServiceMethodCall<T> Call<T>(string method, params object[] args)
        {
            // The answer is cast to T, so an answer of another type throws InvalidCastException at
            // Execute.
            return new ServiceMethodCall<T>(() => (T)Server.Call(method, args));
        }

        private class ServiceMethodCall<T> : IServiceMethodCall<T>
        {
            private readonly Func<T> send;
            public ServiceMethodCall(Func<T> send) { this.send = send; }
            public T Execute() => send();
        }
    }

    public class StoreService
    {
        /// <summary>
        /// A single List argument does not fill params object[]; it travels as the one element of
        /// args.
        /// </summary>
        public IServiceMethodCall<Dictionary<Product, DateTime>> GetLastInventoryDates(List<Product> products) =>
            ServiceClientFactory.Call<Dictionary<Product, DateTime>>(nameof(GetLastInventoryDates), products);

        public IServiceMethodCall<Dictionary<Product, decimal>> GetProductsBalanceForDate(DateInfo date) =>
            ServiceClientFactory.Call<Dictionary<Product, decimal>>(nameof(GetProductsBalanceForDate), date);
    }

    public class ProductsAssemblyInfoService
    {
        /// <summary>
        /// The arguments are sent in this order (department, products, date), and the server method
        /// must take them in the same order.
        /// </summary>
        public IServiceMethodCall<Dictionary<Product, HashSet<AllergenGroup>>> GetAllergenGroups(DepartmentEntity department, List<Product> products, DateTime date) =>
            ServiceClientFactory.Call<Dictionary<Product, HashSet<AllergenGroup>>>(nameof(GetAllergenGroups), department, products, date);

        public IServiceMethodCall<Dictionary<Product, ProductWriteoffStrategy>> GetCurrentWriteOffStrategyForProducts(DepartmentEntity department) =>
            ServiceClientFactory.Call<Dictionary<Product, ProductWriteoffStrategy>>(nameof(GetCurrentWriteOffStrategyForProducts), department);

        public IServiceMethodCall<Dictionary<Guid, string>> GetProductUsagesSummary() =>
            ServiceClientFactory.Call<Dictionary<Guid, string>>(nameof(GetProductUsagesSummary));

        public IServiceMethodCall<Dictionary<ProductTreeEntity, ProductTreeWarning>> GetProductTreeWarnings() =>
            ServiceClientFactory.Call<Dictionary<ProductTreeEntity, ProductTreeWarning>>(nameof(GetProductTreeWarnings));
    }
}
