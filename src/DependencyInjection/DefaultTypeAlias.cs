using System;
using System.Collections.Generic;

namespace Moonlit.DependencyInjection;

/// <summary>
/// Keeps the registered types by Name; a later type with the same Name replaces the earlier one.
/// </summary>
public class DefaultTypeAlias : TypeAlias
{
    private readonly Dictionary<string, Type> _types = new();

    public void Register(Type type)
    {
        _types[type.Name] = type;
    }

    public override Type? FindType(string alias)
    {
        return _types.GetValueOrDefault(alias);
    }
}
