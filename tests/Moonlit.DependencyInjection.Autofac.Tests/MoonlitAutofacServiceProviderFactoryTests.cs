/*
 * Checks MoonlitAutofacServiceProviderFactory as the host's provider factory. Registrations from
 * the caller's action sit beside the host's own services, a boot registration of the same service
 * wins over the action's, and a null builder is rejected.
 */
using System;
using Autofac;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Xunit;

namespace Moonlit.DependencyInjection.Autofac.Tests;

public class MoonlitAutofacServiceProviderFactoryTests
{
    [Fact]
    public void CallersAction_RegistersBesideTheHostsServices_AndBootRegistrationsWin()
    {
        using var host = BootTests.CreateBuilder()
            .UseServiceProviderFactory(new MoonlitAutofacServiceProviderFactory(builder =>
            {
                builder.RegisterType<Plain>();
                builder.RegisterType<ActionGreeting>().As<IGreeting>();
            }))
            .Build();

        Assert.NotNull(host.Services.GetService<Plain>());
        Assert.NotNull(host.Services.GetService<IHostEnvironment>());
        // Both BootGreeting and ActionGreeting serve IGreeting, and Autofac returns the last
        // registration, so the boot one comes after the action's.
        Assert.Equal("boot", host.Services.GetRequiredService<IGreeting>().Text);
    }

    [Fact]
    public void CreateServiceProvider_RejectsANullBuilder()
    {
        Assert.Throws<ArgumentNullException>(() => new MoonlitAutofacServiceProviderFactory().CreateServiceProvider(null!));
    }
}
