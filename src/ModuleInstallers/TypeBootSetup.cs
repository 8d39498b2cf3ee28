/*
 * Connects Autofac to the boot process. Setup installs the Moonlit service provider factory.
 * ConfigureContainerBuilder passes each type the context yields to both the Autofac register and
 * the type alias table.
 */
using Autofac;
using Moonlit.Boot;

namespace Moonlit.DependencyInjection.Autofac.ModuleInstallers;

public class TypeBootSetup : IBootSetup, IBootContainerSetup<ContainerBuilder>
{
    public void ConfigureContainerBuilder(IConfigureContainerContext<ContainerBuilder> context)
    {
        var typeAlias = (DefaultTypeAlias)TypeAlias.Instance;
        var register = new AutofacTypeRegister(context.ContainerBuilder);
        context.EachType(type =>
        {
            register.Register(type);
            typeAlias.Register(type);
        });
    }

    public void Setup(IBootSetupContext context)
    {
        context.Host.UseServiceProviderFactory(new MoonlitAutofacServiceProviderFactory());
    }
}
