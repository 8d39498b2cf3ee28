namespace Moonlit.DependencyInjection;

/// <summary>
/// Marks a factory whose product of Create is registered as T with the singleton lifetime.
/// </summary>
public interface ISingletonDependencyFactory<T> : IDependencyFactory<T>
{
}
