/*
 * Shared registration logic for the marker-interface rules. Once the subclass predicate accepts a
 * type, open generic definitions go through RegisterGeneric and closed types through RegisterType.
 * Both forms are registered as themselves. Each registration builder then goes to the matching
 * subclass hook, which sets its lifetime.
 */
using System;
using System.Linq;
using Autofac;
using Autofac.Builder;

namespace Moonlit.DependencyInjection.Autofac.TypeRegisters;

public abstract class TypeRegisterBase : AutofacTypeRegisterBase
{
    protected abstract bool ShouldRegister(Type type);
    protected abstract void OnGenericRegisterType(IRegistrationBuilder<object, ReflectionActivatorData, DynamicRegistrationStyle> registrationBuilder);
    protected abstract void OnRegisterType(IRegistrationBuilder<object, ConcreteReflectionActivatorData, SingleRegistrationStyle> registrationBuilder);
    public override void Register(Type type)
    {
        var builder = Builder;
        if (!ShouldRegister(type)) return;
        if (type.IsGenericTypeDefinition)
        {
            var register = builder.RegisterGeneric(type)
                .AsSelf();
            // Only generic interfaces are added, as their definitions, because an open generic
            // component can serve only open generic services.
            foreach (var interfaceType in type.GetInterfaces().Where(x=>x.IsGenericType))
            {
                register = register.As(interfaceType.GetGenericTypeDefinition());
            }

            OnGenericRegisterType(register);
        }
        else
        {
            // AsImplementedInterfaces exposes the class under its interfaces, marker ones
            // included. For example, a Cache implementing ICache and ISingletonDependency resolves
            // as Cache, ICache and ISingletonDependency.
            var register = builder.RegisterType(type)
                .AsSelf()
                .AsImplementedInterfaces();
            
            OnRegisterType(register);
        }
    }
}
