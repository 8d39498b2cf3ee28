/*
 * Factory rule for scoped products. It accepts any class implementing IScopedDependencyFactory<>
 * with any type argument, and each lifetime scope keeps the one product made by the first resolve
 * within it.
 */
using System;
using System.Linq;
using Autofac.Builder;

namespace Moonlit.DependencyInjection.Autofac.TypeRegisters;

public class ScopedDependencyFactoryRegister : DependencyFactoryRegisterBase
{
    protected override bool ShouldRegister(Type factoryType)
    {
        return 
            factoryType
                .GetInterfaces()
                .Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IScopedDependencyFactory<>));
    }

    protected override void OnRegisterType(IRegistrationBuilder<object, SimpleActivatorData, SingleRegistrationStyle> registrationBuilder)
    {
        registrationBuilder.InstancePerLifetimeScope();
    }
}
