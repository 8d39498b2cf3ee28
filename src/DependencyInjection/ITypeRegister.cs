using System;

namespace Moonlit.DependencyInjection;

/// <summary>
/// Receives each scanned type and decides how it is registered.
/// </summary>
public interface ITypeRegister
{
    void Register(Type type);
}
