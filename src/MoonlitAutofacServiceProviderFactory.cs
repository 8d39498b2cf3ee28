/*
 * Supplies the host with an Autofac-backed service provider. CreateBuilder copies the service
 * collection into a new ContainerBuilder, runs the optional caller action, and then lets the
 * Moonlit boot pipeline configure the same builder. CreateServiceProvider builds the container and
 * wraps it.
 */
using System;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Moonlit.Boot;

namespace Moonlit.DependencyInjection.Autofac;

public class MoonlitAutofacServiceProviderFactory:IServiceProviderFactory<ContainerBuilder>
{
    private readonly Action<ContainerBuilder> _configurationAction;

    public MoonlitAutofacServiceProviderFactory(Action<ContainerBuilder>? configurationAction = null)
    {
        // A no-op default lets CreateBuilder invoke the action without a null check.
        _configurationAction = configurationAction ?? (builder =>
        {
        });
    }
    public ContainerBuilder CreateBuilder(IServiceCollection services)
    {
        var builder = new ContainerBuilder();
        // Populate runs first, so registrations added later by the action or the boot setups
        // override copied descriptors for the same service.
        builder.Populate(services);
        var moonlit = services.GetMoonlit();
        
        _configurationAction.Invoke(builder);
        moonlit.ConfigureContainer<ContainerBuilder>(builder);
        
        return builder;
    }

    public IServiceProvider CreateServiceProvider(ContainerBuilder containerBuilder)
    {
        if (containerBuilder == null)
            throw new ArgumentNullException(nameof(containerBuilder));
        
        return new AutofacServiceProvider(containerBuilder.Build());
    }
}
