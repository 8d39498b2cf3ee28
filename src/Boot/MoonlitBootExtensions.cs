using System;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Moonlit.Boot;

public static class MoonlitBootExtensions
{
    /// <summary>
    /// Scans the assemblies' types, runs Setup of each concrete IBootSetup among them on this host
    /// builder, and adds the MoonlitBoot to the host's services.
    /// </summary>
    public static IHostBuilder UseMoonlit(this IHostBuilder host, params Assembly[] assemblies)
    {
        var types = assemblies.Distinct().SelectMany(x => x.GetTypes()).ToList();
        var setups = types
            .Where(x => x.IsClass && !x.IsAbstract && typeof(IBootSetup).IsAssignableFrom(x))
            .Select(x => (IBootSetup)Activator.CreateInstance(x)!)
            .ToList();
        var context = new BootSetupContext(host);
        foreach (var setup in setups)
        {
            setup.Setup(context);
        }

        var moonlit = new MoonlitBoot(types, setups);
        host.ConfigureServices((_, services) => services.AddSingleton(moonlit));
        return host;
    }

    /// <summary>
    /// The MoonlitBoot that UseMoonlit added to these services.
    /// </summary>
    public static MoonlitBoot GetMoonlit(this IServiceCollection services)
    {
        return (MoonlitBoot)services.First(x => x.ServiceType == typeof(MoonlitBoot)).ImplementationInstance!;
    }
}
