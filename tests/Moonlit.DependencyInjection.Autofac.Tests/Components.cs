using System;
using Moonlit.Boot;
using Moonlit.DependencyInjection;

namespace Moonlit.DependencyInjection.Autofac.Tests;

// Types scanned when the tests boot a host over this assembly.

public class RecordingBootSetup : IBootSetup
{
    public static bool SetupCalled;

    public void Setup(IBootSetupContext context) => SetupCalled = true;
}

public interface IClock { }
public class Clock : IClock, ISingletonDependency { }

public interface IUnitOfWork { }
public class UnitOfWork : IUnitOfWork, IScopedDependency { }

public interface ICommand { }
public class Command : ICommand, ITransientDependency { }

public interface IRepository<T> { }
public class Repository<T> : IRepository<T>, ITransientDependency { }
// Its interface is closed, so the open generic registration cannot serve it and must still build.
public class IntRepository<T> : IRepository<int>, ITransientDependency { }

public interface IGreeting { string Text { get; } }
public class BootGreeting : IGreeting, ISingletonDependency { public string Text => "boot"; }
public class ActionGreeting : IGreeting { public string Text => "action"; }

public interface IWidget { }
public class Widget : IWidget { }
public class Gadget : IWidget { }
public class Gizmo : IWidget { }

public class WidgetFactory : ISingletonDependencyFactory<Widget>, ISingletonDependency
{
    public Widget Create() => new();
}

public class GadgetFactory : IScopedDependencyFactory<Gadget>, ISingletonDependency
{
    public Gadget Create() => new();
}

public class GizmoFactory : ITransientDependencyFactory<Gizmo>, ISingletonDependency
{
    public Gizmo Create() => new();
}

public class Orphan { }

// No marker on the factory itself, so the container cannot resolve it to call Create.
public class OrphanFactory : ISingletonDependencyFactory<Orphan>
{
    public Orphan Create() => new();
}

public abstract class AbstractPlain { }
public class Plain { }
