/*
 * Installs a sample back-office server holding a chain with two groups and three departments, plus
 * stock, recipe, warning, write-off and allergen data. It then prints the data of five caches and
 * shows the department markup tree in a window. Server is set first because the caches load
 * through ServiceClientFactory on first use. Once the window closes, the markup percent that
 * GetMarkups(null) gives for each key is printed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Brarovo.Data;
using Brarovo.UI.NomenclatureManagement;
using Brarovo.UI.NomenclatureManagement.Markup;
using Stubs;

/// <summary>
/// Starts the back-office stand-in with a sample, prints each cache, then shows the markup tree.
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        var day = DateTime.Today;
        var chain = new DepartmentEntity { Name = "Сеть «Пример»" };
        var north = new DepartmentEntity { Name = "Север", Parent = chain };
        var south = new DepartmentEntity { Name = "Юг", Parent = chain };
        var potato = new Product { Name = "Картофель" };
        var soup = new Product { Name = "Суп" };
        var salad = new Product { Name = "Салат" };
        ServiceClientFactory.Server = new BackOfficeServer
        {
            Corporation =
            {
                chain, north, south, new Department { Name = "Ресторан на Невском", Parent = north },
                new Department { Name = "Кафе у моста", Parent = north }, new Department { Name = "Ресторан у моря", Parent = south }
            },
            StockCounts = { (potato, day.AddDays(-7)), (potato, day.AddDays(-1)), (soup, day.AddDays(-3)) },
            Movements = { (potato, day.AddDays(-5), 10m), (potato, day.AddDays(-2), -3m) },
            Recipes = { (soup, potato), (salad, potato) },
            Warnings = { [salad] = new ProductTreeWarning { Text = "Нет рецепта" } },
            WriteOffStrategies = { (chain, soup, ProductWriteoffStrategy.Ingredients) },
            AllergenGroups = { (chain, soup, new AllergenGroup { Name = "Сельдерей" }, day.AddDays(-30)) }
        };

        Print("LastInventory", LastInventory.INSTANCE.Data);
        Print("StoreBalanceCache", StoreBalanceCache.INSTANCE.Data);
        Print("ProductIncludedInUpdater", ProductIncludedInUpdater.Instance.Data);
        Print("ProductWarningUpdater", ProductWarningUpdater.INSTANCE.Data);
        Print("NomenclatureControlAllergenGroupsCache", NomenclatureControlAllergenGroupsCache.INSTANCE.Get(new[] { potato, soup, salad }));

        var tree = new DepartmentMarkupTree { Dock = DockStyle.Fill };
        var button = new Button { Text = "Наценка для отмеченных…", Dock = DockStyle.Bottom };
        button.Click += (sender, e) =>
        {
            // Markup starts at 0, the chosen value goes to the checked rows only on OK, and the
            // dialog is disposed either way.
            using (var dialog = new MarkupSetupGroupForm { Markup = 0 })
                if (dialog.ShowDialog() == DialogResult.OK) tree.SetMarkupForChecked(dialog.Markup);
        };
        Application.Run(new Form { Text = "Наценки подразделений", Width = 500, Controls = { tree, button } });
        // Runs only after Application.Run returns, when the window is closed, so it shows the
        // tree's markups as the user left them.
        Print("GetMarkups(null)", tree.GetMarkups(null).ToDictionary(item => item.Key, item => item.Value.MarkupPercent));
    }

    static void Print<TKey, TValue>(string title, IDictionary<TKey, TValue> data)
    {
        Console.WriteLine(title + ":");
        foreach (var item in data)
            Console.WriteLine("  {0}: {1}", item.Key, item.Value is IEnumerable values && !(item.Value is string) ? string.Join(", ", values.Cast<object>()) : (object)item.Value);
    }
}
