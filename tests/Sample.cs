/*
 * Builds the sample corporation, products and back-office records that both test classes read
 * through Server. Every date is relative to Today, so the data keep the same shape on any day.
 * Tests run one at a time because they share these static objects and the static
 * ServiceClientFactory.Server setting.
 */
using System;

using Brarovo.Data;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The data that the tests give the back-office stand-in.
/// </summary>
static class Sample
{
    /// <summary>
    /// Read once when the class is first used; every date below is an offset from it.
    /// </summary>
    public static readonly DateTime Today = DateTime.Today;
    public static readonly DepartmentEntity Chain = new DepartmentEntity { Name = "Сеть" };
    public static readonly DepartmentEntity Group = new DepartmentEntity { Name = "Группа", Parent = Chain };
    /// <summary>
    /// First and Second are Department objects, yet MarkupTests uses them as DepartmentEntity
    /// dictionary keys.
    /// </summary>
    public static readonly Department First = new Department { Name = "Первый", Parent = Group };
    public static readonly Department Second = new Department { Name = "Второй", Parent = Group };
    public static readonly Product Potato = new Product { Name = "Картофель" };
    public static readonly Product Soup = new Product { Name = "Суп" };
    public static readonly Product Salad = new Product { Name = "Салат" };
    public static readonly AllergenGroup Celery = new AllergenGroup { Name = "Сельдерей" };

    /// <summary>
    /// Each tuple names a product with its dates and amounts. For example, Potato moves +10 five
    /// days ago, −3 two days ago and +100 tomorrow.
    /// </summary>
    public static readonly BackOfficeServer Server = new BackOfficeServer
    {
        Corporation = { Chain, Group, First, Second },
        StockCounts = { (Potato, Today.AddDays(-7)), (Potato, Today.AddDays(-1)), (Soup, Today.AddDays(-2)) },
        Movements = { (Potato, Today.AddDays(-5), 10m), (Potato, Today.AddDays(-2), -3m), (Potato, Today.AddDays(1), 100m), (Soup, Today, 4m) },
        Recipes = { (Soup, Potato), (Salad, Potato) },
        Warnings = { [Salad] = new ProductTreeWarning { Text = "Нет рецепта" } },
        WriteOffStrategies = { (Chain, Soup, ProductWriteoffStrategy.Ingredients), (First, Salad, ProductWriteoffStrategy.Product) },
        AllergenGroups =
        {
            (Chain, Soup, Celery, Today.AddDays(-30)),
            (Chain, Potato, Celery, Today.AddDays(1)),
            (First, Salad, Celery, Today.AddDays(-30))
        }
    };
}
