namespace Moonlit.DependencyInjection;

/// <summary>
/// Creates the instance registered under T.
/// </summary>
public interface IDependencyFactory<T>
{
    T Create();
}
