namespace Moonlit.Boot;

/// <summary>
/// A setup found among the scanned types; UseMoonlit creates it and calls Setup once.
/// </summary>
public interface IBootSetup
{
    void Setup(IBootSetupContext context);
}
