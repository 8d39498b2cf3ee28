namespace Moonlit.Boot;

/// <summary>
/// A boot setup that registers into the host's container builder when the container is built.
/// </summary>
public interface IBootContainerSetup<TContainerBuilder>
{
    void ConfigureContainerBuilder(IConfigureContainerContext<TContainerBuilder> context);
}
