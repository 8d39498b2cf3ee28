/*
 * Registers the products of factory classes. For an accepted type implementing
 * IDependencyFactory<T>, it adds a delegate registration that resolves the factory from the
 * container and calls the factory's parameterless Create method. The product is exposed as T and
 * as T's interfaces. Each subclass picks the accepted factory interface and the lifetime.
 */
using System;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;

namespace Moonlit.DependencyInjection.Autofac.TypeRegisters;

public abstract class DependencyFactoryRegisterBase : AutofacTypeRegisterBase
{
    protected abstract bool ShouldRegister(Type type);
    
    public override void Register(Type factoryType)
    {
        var builder = Builder;
        
        if (!ShouldRegister(factoryType)) return;
        
        var register = builder.Register(CreateFactoryMethod(factoryType));
        var targetType = GetTargetType(factoryType);
        // The product is also exposed as every interface of the target type; AsImplementedInterfaces
        // would read the delegate's limit type, object, and add none.
        register = register.As(targetType).As(targetType.GetInterfaces());
        OnRegisterType(register);
    }

    protected abstract void OnRegisterType(IRegistrationBuilder<object, SimpleActivatorData, SingleRegistrationStyle> registrationBuilder);
    
    protected virtual Func<IComponentContext, object> CreateFactoryMethod(Type factoryType)
    {
        var factoryInterface = GetFactoryInterface(factoryType);
        // Create is looked up on the interface, not the class, so an explicit interface
        // implementation is still found and invoked.
        var createMethod = factoryInterface.GetMethod("Create")!;
        return ctx =>
        {
            // The factory is resolved on every product creation, so resolving the product fails if
            // the factory type itself has no registration.
            var factory = ctx.Resolve(factoryType);

            return createMethod.Invoke(factory, null)!;
        };
    }

    protected virtual Type GetTargetType(Type factoryType)
    {
        // Example: for a factory implementing IDependencyFactory<Clock>, the first generic
        // argument, Clock, is the target type.
        return GetFactoryInterface(factoryType).GetGenericArguments()[0];
    }

    protected static Type GetFactoryInterface(Type factoryType) => factoryType.GetInterfaces()
        .FirstOrDefault(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IDependencyFactory<>))!;
}
