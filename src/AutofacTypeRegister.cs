/*
 * Registers scanned types with Autofac by passing each one through an ordered list of rules that
 * all share one ContainerBuilder. The constructor installs six rules, then callers may append more
 * rules or delegate handlers. Register drops interfaces, structs and abstract classes. It then
 * offers each remaining type to every rule in list order, and each rule applies its own test to
 * decide whether to act.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Moonlit.DependencyInjection.Autofac.TypeRegisters;

namespace Moonlit.DependencyInjection.Autofac;

public class AutofacTypeRegister : ITypeRegister
{
    private readonly ContainerBuilder _containerBuilder;
    private readonly IList<AutofacTypeRegisterBase> _registers = new List<AutofacTypeRegisterBase>();

    public AutofacTypeRegister(ContainerBuilder containerBuilder)
    {
        _containerBuilder = containerBuilder;
        AddRule(new SingletonTypeRegister(t => typeof(ISingletonDependency).IsAssignableFrom(t)));
        AddRule(new ScopedTypeRegister(t => typeof(IScopedDependency).IsAssignableFrom(t)));
        AddRule(new TransientTypeRegister(t => typeof(ITransientDependency).IsAssignableFrom(t)));
        AddRule(new SingletonDependencyFactoryRegister());
        AddRule(new TransientDependencyFactoryRegister());
        AddRule(new ScopedDependencyFactoryRegister());
    }

    public void AddRule(AutofacTypeRegisterBase typeRegister)
    {
        // Init runs before the rule is stored, so any later Register call on the rule sees the
        // shared builder rather than null.
        typeRegister.Init(_containerBuilder);
        _registers.Add(typeRegister);
    }

    public void AddHandler(Action<ContainerBuilder, Type> register)
    {
        var typeRegister = new DelegateTypeRegister(register);
        typeRegister.Init(_containerBuilder);
        _registers.Add(typeRegister);
    }

    public void Register(Type type)
    {
        if (ShouldRegister(type)) RegisterTypeInternal(type);
    }

    bool ShouldRegister(Type type) => type.IsClass && !type.IsAbstract;

    void RegisterTypeInternal(Type type)
    {
        if (!ShouldRegister(type)) return;
        // A type matched by several rules gets one registration per match, in list order.
        foreach (var typeRegister in _registers)
        {
            typeRegister.Register(type);
        }
    }
}
