/*
 * Wraps a caller's delegate as a rule. Every offered type is passed, together with the shared
 * builder, to the delegate, which does its own filtering.
 */
using System;
using Autofac;

namespace Moonlit.DependencyInjection.Autofac.TypeRegisters;

public class DelegateTypeRegister : AutofacTypeRegisterBase
{
    readonly Action<ContainerBuilder, Type> _delegateHandler;
    
    public DelegateTypeRegister(Action<ContainerBuilder, Type> delegateHandler)
    {
        _delegateHandler = delegateHandler;
    }

    public override void Register(Type type)
    {
        _delegateHandler.Invoke(Builder, type);
    }
}
