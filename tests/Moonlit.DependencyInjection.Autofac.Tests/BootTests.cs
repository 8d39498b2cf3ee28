/*
 * Each test boots a host over this assembly and the assembly of TypeBootSetup, then checks what
 * the host resolves. It covers the Autofac provider, the scanned boot setup having run, marker
 * lifetimes and interfaces, open generics, factory products, type aliases, and a factory without a
 * marker. Lifetimes are told apart with two scopes: singletons match across scopes, scoped
 * services match only within one scope, and transients never match.
 */
using System;
using System.Linq;
using Autofac.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Moonlit.Boot;
using Moonlit.DependencyInjection.Autofac.ModuleInstallers;
using Xunit;

// Booting fills the static TypeAlias.Instance, which all these tests share.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Moonlit.DependencyInjection.Autofac.Tests;

public class BootTests
{
    /// <summary>
    /// Shared with the provider factory tests so that both boot over the same scanned types.
    /// </summary>
    internal static IHostBuilder CreateBuilder() => Host.CreateDefaultBuilder()
        .UseMoonlit(typeof(BootTests).Assembly, typeof(TypeBootSetup).Assembly);

    /// <summary>
    /// xUnit creates a new class instance for each test, so every test builds its own host.
    /// </summary>
    private readonly IHost _host = CreateBuilder().Build();

    [Fact]
    public void Boot_UsesAutofacAndRunsTheBootSetupsOfTheScannedAssemblies()
    {
        Assert.IsType<AutofacServiceProvider>(_host.Services);
        Assert.True(RecordingBootSetup.SetupCalled);
    }

    [Fact]
    public void MarkerRules_GiveEachMarkerItsLifetimeAndItsInterfaces()
    {
        using var first = _host.Services.CreateScope();
        using var second = _host.Services.CreateScope();
        var a = first.ServiceProvider;
        var b = second.ServiceProvider;

        Assert.Same(a.GetRequiredService<Clock>(), b.GetRequiredService<IClock>());
        Assert.Same(a.GetRequiredService<UnitOfWork>(), a.GetRequiredService<IUnitOfWork>());
        Assert.NotSame(a.GetRequiredService<IUnitOfWork>(), b.GetRequiredService<IUnitOfWork>());
        Assert.NotSame(a.GetRequiredService<Command>(), a.GetRequiredService<Command>());
        Assert.IsType<Command>(a.GetRequiredService<ICommand>());
    }

    [Fact]
    public void OpenGenericMarkerClass_ResolvesThroughItsClosedInterface()
    {
        Assert.IsType<Repository<int>>(_host.Services.GetRequiredService<IRepository<int>>());
    }

    [Fact]
    public void FactoryRules_RegisterTheProductWithTheFactorysLifetimeAndItsInterfaces()
    {
        using var first = _host.Services.CreateScope();
        using var second = _host.Services.CreateScope();
        var a = first.ServiceProvider;
        var b = second.ServiceProvider;

        Assert.Same(a.GetRequiredService<Widget>(), b.GetRequiredService<Widget>());
        Assert.Same(a.GetRequiredService<Gadget>(), a.GetRequiredService<Gadget>());
        Assert.NotSame(a.GetRequiredService<Gadget>(), b.GetRequiredService<Gadget>());
        Assert.NotSame(a.GetRequiredService<Gizmo>(), a.GetRequiredService<Gizmo>());
        // All three factory products are also resolvable as IWidget, so enumerating that interface
        // yields one of each; sorting by name keeps the check independent of registration order.
        Assert.Equal(
            new[] { typeof(Gadget), typeof(Gizmo), typeof(Widget) },
            a.GetServices<IWidget>().Select(x => x.GetType()).OrderBy(x => x.Name));
    }

    [Fact]
    public void TypeAlias_FindsAScannedTypeByItsName()
    {
        // The alias is the type's Name; an unknown alias gives null rather than throwing.
        Assert.Equal(typeof(BootGreeting), TypeAlias.Instance.FindType(nameof(BootGreeting)));
        Assert.Null(TypeAlias.Instance.FindType("NoSuchAlias"));
    }

    [Fact]
    public void FactoryWithoutMarker_FailsWhenItsProductIsResolved()
    {
        // GetService returns null for an unknown service, so the throw means Orphan is served but
        // its factory cannot be resolved.
        Assert.Throws<InvalidOperationException>(() => _host.Services.GetService<Orphan>());
    }
}
