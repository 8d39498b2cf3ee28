/*
 * Boots a generic host through UseMoonlit over this assembly and the assembly holding
 * TypeBootSetup. It then resolves one service of each kind from a scope and prints it. Clock, Cart
 * and Mailer are found by their lifetime markers, and Greeting is built by GreetingFactory.Create.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Moonlit.Boot;
using Moonlit.DependencyInjection;
using Moonlit.DependencyInjection.Autofac.ModuleInstallers;

using var host = Host.CreateDefaultBuilder(args)
    .UseMoonlit(typeof(Program).Assembly, typeof(TypeBootSetup).Assembly)
    .Build();

using var scope = host.Services.CreateScope();
var services = scope.ServiceProvider;
Console.WriteLine($"singleton: {services.GetRequiredService<IClock>()}");
Console.WriteLine($"scoped: {services.GetRequiredService<ICart>()}");
Console.WriteLine($"transient: {services.GetRequiredService<IMailer>()}");
Console.WriteLine($"factory: {services.GetRequiredService<Greeting>().Text}");

public interface IClock { }
public class Clock : IClock, ISingletonDependency { }

public interface ICart { }
public class Cart : ICart, IScopedDependency { }

public interface IMailer { }
public class Mailer : IMailer, ITransientDependency { }

public record Greeting(string Text);

/// <summary>
/// The factory needs its own singleton marker so the container can resolve it to call Create; the
/// transient factory interface sets Greeting's lifetime.
/// </summary>
public class GreetingFactory : ITransientDependencyFactory<Greeting>, ISingletonDependency
{
    public Greeting Create() => new("Hello from GreetingFactory");
}
