/*
 * Rule that gives one instance per lifetime scope to types its predicate accepts;
 * AutofacTypeRegister passes a test for IScopedDependency. Open generic and closed registrations
 * get the same InstancePerLifetimeScope lifetime through the two hooks that TypeRegisterBase
 * calls.
 */
using System;
using Autofac.Builder;

namespace Moonlit.DependencyInjection.Autofac.TypeRegisters;

public class ScopedTypeRegister : TypeRegisterBase
{
    private readonly Func<Type, bool> _shouldRegister;
    
    public ScopedTypeRegister(Func<Type, bool> shouldRegister)
    {
        _shouldRegister = shouldRegister;
    }

    protected override bool ShouldRegister(Type type)
    {
        return _shouldRegister(type);
    }

    protected override void OnGenericRegisterType(IRegistrationBuilder<object, ReflectionActivatorData, DynamicRegistrationStyle> registrationBuilder)
    {
        registrationBuilder.InstancePerLifetimeScope();
    }

    protected override void OnRegisterType(IRegistrationBuilder<object, ConcreteReflectionActivatorData, SingleRegistrationStyle> registrationBuilder)
    {
        registrationBuilder.InstancePerLifetimeScope();
    }
}
