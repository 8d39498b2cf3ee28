namespace Moonlit.DependencyInjection;

/// <summary>
/// Marks a class to be registered with the singleton lifetime.
/// </summary>
public interface ISingletonDependency
{
}
