/*
 * Factory rule for transient products. It accepts any class implementing
 * ITransientDependencyFactory<> with any type argument, and every resolve resolves the factory and
 * calls Create again, giving a new product.
 */
using System;
using System.Linq;
using Autofac.Builder;

namespace Moonlit.DependencyInjection.Autofac.TypeRegisters;

public class TransientDependencyFactoryRegister : DependencyFactoryRegisterBase
{
    protected override bool ShouldRegister(Type factoryType)
    {
        return 
            factoryType
                .GetInterfaces()
                .Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(ITransientDependencyFactory<>));
    }

    protected override void OnRegisterType(IRegistrationBuilder<object, SimpleActivatorData, SingleRegistrationStyle> registrationBuilder)
    {
        registrationBuilder.InstancePerDependency();
    }
}
