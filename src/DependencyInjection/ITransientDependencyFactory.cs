namespace Moonlit.DependencyInjection;

/// <summary>
/// Marks a factory whose product of Create is registered as T with the transient lifetime.
/// </summary>
public interface ITransientDependencyFactory<T> : IDependencyFactory<T>
{
}
