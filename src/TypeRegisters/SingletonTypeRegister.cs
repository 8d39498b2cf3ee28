/*
 * Rule that gives a single container-wide instance to types its predicate accepts;
 * AutofacTypeRegister passes a test for ISingletonDependency. Open generic and closed
 * registrations both receive SingleInstance through the two hooks that TypeRegisterBase calls.
 */
using System;
using Autofac.Builder;

namespace Moonlit.DependencyInjection.Autofac.TypeRegisters;

public class SingletonTypeRegister : TypeRegisterBase
{
    private readonly Func<Type, bool> _shouldRegister;
    
    public SingletonTypeRegister(Func<Type, bool> shouldRegister)
    {
        _shouldRegister = shouldRegister;
    }

    protected override bool ShouldRegister(Type type)
    {
        return _shouldRegister(type);
    }

    protected override void OnGenericRegisterType(IRegistrationBuilder<object, ReflectionActivatorData, DynamicRegistrationStyle> registrationBuilder)
    {
        registrationBuilder.SingleInstance();
    }

    protected override void OnRegisterType(IRegistrationBuilder<object, ConcreteReflectionActivatorData, SingleRegistrationStyle> registrationBuilder)
    {
        registrationBuilder.SingleInstance();
    }
}
