/*
 * Pairs a container builder with the scanned types. MoonlitBoot shares one instance per
 * ConfigureContainer call among its container setups, and EachType walks the types anew on each
 * call.
 */
using System;
using System.Collections.Generic;

namespace Moonlit.Boot;

public class ConfigureContainerContext<TContainerBuilder> : IConfigureContainerContext<TContainerBuilder>
{
    private readonly IEnumerable<Type> _types;

    public ConfigureContainerContext(TContainerBuilder containerBuilder, IEnumerable<Type> types)
    {
        ContainerBuilder = containerBuilder;
        _types = types;
    }

    public TContainerBuilder ContainerBuilder { get; }

    public void EachType(Action<Type> action)
    {
        foreach (var type in _types)
        {
            action(type);
        }
    }
}
