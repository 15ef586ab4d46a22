/*
 * Tests the nomenclature caches against the shared Sample server, which the constructor installs
 * before each test, since xUnit builds a new instance of the class for each test. The caches are
 * single instances that keep their data across tests. For that reason, the test that adds a
 * movement removes it and reloads the cache in finally, leaving later tests the sample data.
 */
using System;
using System.Collections.Generic;

using Brarovo.Common.Interfaces;
using Brarovo.Data;
using Brarovo.UI.NomenclatureManagement;
using Xunit;

using static Sample;

public class CacheTests
{
    public CacheTests() { ServiceClientFactory.Server = Server; }

    [Fact]
    public void LastInventoryGivesTheLatestStockCountOfEachProduct() =>
        Assert.Equal(new Dictionary<Product, DateTime> { [Potato] = Today.AddDays(-1), [Soup] = Today.AddDays(-2) }, LastInventory.INSTANCE.Data);

    [Fact]
    public void StoreBalanceCacheSumsTheMovementsUpToTheLoad() =>
        Assert.Equal(new Dictionary<Product, decimal> { [Potato] = 7, [Soup] = 4 }, StoreBalanceCache.INSTANCE.Data);

    [Fact]
    public void ProductIncludedInUpdaterNamesTheProductsThatTakeIt() =>
        Assert.Equal(new Dictionary<Guid, string> { [Potato.Id] = "Суп, Салат" }, ProductIncludedInUpdater.Instance.Data);

    [Fact]
    public void ProductWarningUpdaterGivesTheWarningsOfTreeNodes() =>
        Assert.Equal("Нет рецепта", Assert.Single(ProductWarningUpdater.INSTANCE.Data, item => item.Key == Salad).Value.Text);

    [Fact]
    public void WriteOffStrategyCacheGivesTheStrategiesOfTheChain() =>
        Assert.Equal(new Dictionary<Product, ProductWriteoffStrategy> { [Soup] = ProductWriteoffStrategy.Ingredients }, NomenclatureWriteOffStrategyCache.INSTANCE.Data);

    [Fact]
    public void AllergenGroupsCacheGivesTheGroupsInForceForTheChain()
    {
        IAllergenGroupsCache cache = NomenclatureControlAllergenGroupsCache.INSTANCE;
        Assert.Equal(new[] { Celery }, cache.Get(Soup));
        Assert.False(cache.ContainsDataFor(Chain, Today));
    }

    [Fact]
    public void AllergenGroupsCacheGivesAnUnknownProductANewEmptySet()
    {
        var cache = NomenclatureControlAllergenGroupsCache.INSTANCE;
        // Adding to the set given for a product with no groups leaves the cache unchanged, and the
        // next Get gives another, empty set.
        cache.Get(Salad).Add(Celery);
        Assert.Empty(cache.Get(Salad));
        var groups = cache.Get(new[] { Potato, Soup });
        Assert.Equal(new[] { Potato, Soup }, groups.Keys);
        Assert.Empty(groups[Potato]);
        Assert.Throws<ArgumentException>(() => cache.Get(new[] { Soup, Soup }));
    }

    [Fact]
    public void CacheKeepsItsDataUntilReloaded()
    {
        var cache = StoreBalanceCache.INSTANCE;
        Assert.Equal(7, cache.Data[Potato]);
        Server.Movements.Add((Potato, Today, 5m));
        try
        {
            // Data still holds the 7 loaded before. Only Reload builds the call again and reads
            // the added 5, giving 12.
            Assert.Equal(7, cache.Data[Potato]);
            cache.Reload();
            Assert.Equal(12, cache.Data[Potato]);
        }
        finally
        {
            // Removes the movement added above and reloads, so other tests see the balance of 7
            // again.
            Server.Movements.RemoveAt(Server.Movements.Count - 1);
            cache.Reload();
        }
    }
}
