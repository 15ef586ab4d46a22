/*
 * Checks that Gs1Service.GetGs1Name answers from a Gs1Catalogue at a local address, which xUnit
 * builds fresh for each test and disposes afterwards. An unknown barcode should give an empty
 * string, a null name should come back as null, and a blank barcode should throw.
 */
using System;
using System.Net;

using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Brarovo.UI.NomenclatureManagement.Gs1Service;
using Stubs;
using Xunit;

public class Gs1ServiceTests : IDisposable
{
    private readonly Gs1Catalogue catalogue = new Gs1Catalogue("http://127.0.0.1:38471/") { Names = { ["4601"] = "Молоко", ["4602"] = null } };

    public void Dispose() => catalogue.Dispose();

    [Fact]
    public void GetGs1NameGivesTheCataloguesName() => Assert.Equal("Молоко", Gs1Service.GetGs1Name("4601"));

    [Fact]
    public void GetGs1NameAnswersMissingBarcodesAndNames()
    {
        Assert.Equal("", Gs1Service.GetGs1Name("4609"));
        Assert.Null(Gs1Service.GetGs1Name("4602"));
        Assert.Throws<ArgumentOutOfRangeException>(() => Gs1Service.GetGs1Name(" "));
    }

    [Fact]
    public void GetGs1NameLogsAndRethrowsWhenNoAnswerComes()
    {
        var log = new MemoryAppender();
        BasicConfigurator.Configure(log);
        // The catalogue is disposed before the call, so the test expects a WebException and an
        // error-level log event.
        catalogue.Dispose();
        Assert.Throws<WebException>(() => Gs1Service.GetGs1Name("4601"));
        Assert.Contains(log.GetEvents(), item => item.Level == Level.Error);
    }
}
