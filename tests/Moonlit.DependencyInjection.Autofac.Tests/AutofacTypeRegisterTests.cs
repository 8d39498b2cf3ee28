/*
 * Checks that AutofacTypeRegister applies an added rule and passes only concrete classes to its
 * handlers. Of a plain class, an abstract class and an interface, only the plain class is
 * registered as a singleton and reported to the handler.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Moonlit.DependencyInjection.Autofac.TypeRegisters;
using Xunit;

namespace Moonlit.DependencyInjection.Autofac.Tests;

public class AutofacTypeRegisterTests
{
    [Fact]
    public void AddedRuleRegisters_AndHandlerSeesOnlyConcreteClasses()
    {
        var builder = new ContainerBuilder();
        var register = new AutofacTypeRegister(builder);
        register.AddRule(new SingletonTypeRegister(t => t == typeof(Plain)));
        var seen = new List<Type>();
        register.AddHandler((_, type) => seen.Add(type));

        foreach (var type in new[] { typeof(Plain), typeof(AbstractPlain), typeof(IClock) })
        {
            register.Register(type);
        }

        using var container = builder.Build();
        // The same instance from two resolves shows the singleton rule took effect.
        Assert.Same(container.Resolve<Plain>(), container.Resolve<Plain>());
        Assert.Equal(new[] { typeof(Plain) }, seen);
    }
}
