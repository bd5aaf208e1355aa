using Quaterio.Shared.Services;

namespace Quaterio.Droid.Services
{
    /// <summary>
    /// Registered for the platform; IClipboardService has no member yet.
    /// </summary>
    public class ClipboardService : IClipboardService
    {
    }
}
