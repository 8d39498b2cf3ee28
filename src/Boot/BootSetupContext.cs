/*
 * Carries the host builder that UseMoonlit hands to each boot setup's Setup call.
 */
using Microsoft.Extensions.Hosting;

namespace Moonlit.Boot;

public class BootSetupContext : IBootSetupContext
{
    public BootSetupContext(IHostBuilder host)
    {
        Host = host;
    }

    public IHostBuilder Host { get; }
}
