/*
 * Base for registration rules. It holds the builder set by Init, and Builder hands that builder
 * back unchecked, so Init must precede Register.
 */
using System;
using Autofac;

namespace Moonlit.DependencyInjection.Autofac.TypeRegisters;

public abstract class AutofacTypeRegisterBase
{
    private ContainerBuilder? _containerBuilder;

    public abstract void Register(Type type);

    internal void Init(ContainerBuilder containerBuilder)
    {
        _containerBuilder = containerBuilder;
    }

    protected ContainerBuilder Builder => _containerBuilder!;
}
