using System;

namespace Moonlit.Boot;

public interface IConfigureContainerContext<TContainerBuilder>
{
    TContainerBuilder ContainerBuilder { get; }

    /// <summary>
    /// Calls the action for every scanned type.
    /// </summary>
    void EachType(Action<Type> action);
}
