namespace Quaterio.Shared.Model
{
    /// <summary>Result of the web API's Setup call; the app reads none of its content.</summary>
    public class Setup
    {
    }
}
