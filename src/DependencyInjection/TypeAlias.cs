using System;

namespace Moonlit.DependencyInjection;

/// <summary>
/// Finds a type by its alias, the type's Name.
/// </summary>
public abstract class TypeAlias
{
    public static TypeAlias Instance { get; set; } = new DefaultTypeAlias();

    /// <summary>
    /// Returns null when no type has this alias.
    /// </summary>
    public abstract Type? FindType(string alias);
}
