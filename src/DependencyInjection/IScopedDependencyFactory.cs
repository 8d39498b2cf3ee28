namespace Moonlit.DependencyInjection;

/// <summary>
/// Marks a factory whose product of Create is registered as T with the scoped lifetime.
/// </summary>
public interface IScopedDependencyFactory<T> : IDependencyFactory<T>
{
}
