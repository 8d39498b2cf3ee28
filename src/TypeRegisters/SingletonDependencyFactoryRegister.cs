/*
 * Factory rule for singleton products. It accepts any class implementing
 * ISingletonDependencyFactory<> with any type argument, and the whole container shares one
 * product, made by the first resolve.
 */
using System;
using System.Linq;
using Autofac.Builder;

namespace Moonlit.DependencyInjection.Autofac.TypeRegisters;

public class SingletonDependencyFactoryRegister : DependencyFactoryRegisterBase
{
    protected override bool ShouldRegister(Type factoryType)
    {
        return
            factoryType
                .GetInterfaces()
                .Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(ISingletonDependencyFactory<>));
    }

    protected override void OnRegisterType(IRegistrationBuilder<object, SimpleActivatorData, SingleRegistrationStyle> registrationBuilder)
    {
        registrationBuilder.SingleInstance();
    }
}
