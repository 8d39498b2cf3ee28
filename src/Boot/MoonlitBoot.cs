using System;
using System.Collections.Generic;
using System.Linq;

namespace Moonlit.Boot;

/// <summary>
/// Holds the types scanned by UseMoonlit and the boot setups created from them.
/// </summary>
public class MoonlitBoot
{
    private readonly IReadOnlyList<Type> _types;
    private readonly IReadOnlyList<IBootSetup> _setups;

    public MoonlitBoot(IReadOnlyList<Type> types, IReadOnlyList<IBootSetup> setups)
    {
        _types = types;
        _setups = setups;
    }

    /// <summary>
    /// Runs every boot setup that configures this kind of container builder.
    /// </summary>
    public void ConfigureContainer<TContainerBuilder>(TContainerBuilder builder)
    {
        var context = new ConfigureContainerContext<TContainerBuilder>(builder, _types);
        foreach (var setup in _setups.OfType<IBootContainerSetup<TContainerBuilder>>())
        {
            setup.ConfigureContainerBuilder(context);
        }
    }
}
