namespace Moonlit.DependencyInjection;

/// <summary>
/// Marks a class to be registered with the scoped lifetime.
/// </summary>
public interface IScopedDependency
{
}
