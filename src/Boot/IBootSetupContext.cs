/*
 * Gives boot setups the host builder they may configure.
 */
using Microsoft.Extensions.Hosting;

namespace Moonlit.Boot;

public interface IBootSetupContext
{
    IHostBuilder Host { get; }
}
