// Stand-in for the back-office server: it holds the data its starter gives it and answers the calls
// of ServiceClientFactory from that data, in process, honouring each call's arguments.
using System;
using System.Collections.Generic;
using System.Linq;

using Brarovo.Data;

namespace Stubs
{
    public class BackOfficeServer : IBackOfficeServer
    {
        public List<DepartmentEntity> Corporation { get; } = new();
        public List<(Product Product, DateTime Date)> StockCounts { get; } = new();
        public List<(Product Product, DateTime Date, decimal Amount)> Movements { get; } = new();
        public List<(Product Dish, Product Ingredient)> Recipes { get; } = new();
        public Dictionary<ProductTreeEntity, ProductTreeWarning> Warnings { get; } = new();
        public List<(DepartmentEntity Department, Product Product, ProductWriteoffStrategy Strategy)> WriteOffStrategies { get; } = new();
        public List<(DepartmentEntity Department, Product Product, AllergenGroup Group, DateTime From)> AllergenGroups { get; } = new();

        public object Call(string method, object[] args) => GetType().GetMethod(method).Invoke(this, args);

        public List<DepartmentEntity> GetCorporateStructure() => Corporation.ToList();

        public Dictionary<Product, DateTime> GetLastInventoryDates(List<Product> products) =>
            StockCounts.Where(count => products == null || products.Contains(count.Product))
                .GroupBy(count => count.Product).ToDictionary(counts => counts.Key, counts => counts.Max(count => count.Date));

        public Dictionary<Product, decimal> GetProductsBalanceForDate(DateInfo date) =>
            Movements.Where(movement => movement.Date <= date.Date)
                .GroupBy(movement => movement.Product).ToDictionary(movements => movements.Key, movements => movements.Sum(movement => movement.Amount));

        public Dictionary<Guid, string> GetProductUsagesSummary() =>
            Recipes.GroupBy(recipe => recipe.Ingredient).ToDictionary(uses => uses.Key.Id, uses => string.Join(", ", uses.Select(recipe => recipe.Dish.Name)));

        public Dictionary<ProductTreeEntity, ProductTreeWarning> GetProductTreeWarnings() => new(Warnings);

        public Dictionary<Product, ProductWriteoffStrategy> GetCurrentWriteOffStrategyForProducts(DepartmentEntity department) =>
            WriteOffStrategies.Where(item => item.Department == department).ToDictionary(item => item.Product, item => item.Strategy);

        public Dictionary<Product, HashSet<AllergenGroup>> GetAllergenGroups(DepartmentEntity department, List<Product> products, DateTime date) =>
            AllergenGroups.Where(item => item.Department == department && item.From <= date && (products == null || products.Contains(item.Product)))
                .GroupBy(item => item.Product).ToDictionary(items => items.Key, items => new HashSet<AllergenGroup>(items.Select(item => item.Group)));
    }
}
